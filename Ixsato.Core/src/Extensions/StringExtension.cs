/*
 * String helpers for argument checks and substring tests with a chosen comparison.
 */
namespace Ixsato.Core.Extensions;

using System;
using System.Diagnostics;
using System.Linq;

public static class StringExtension
{
	#region Public Methods and Operators

	[DebuggerStepThrough]
	public static void ThrowIfNullOrWhitespace(this string? value, string parameterName)
	{
		if (string.IsNullOrWhiteSpace(value))
			throw new ArgumentNullException(parameterName);
	}

	/// <summary>
	/// Defaults to culture-sensitive CurrentCulture comparison; an empty targets array returns
	/// false.
	/// </summary>
	public static bool ContainsAny(this string source, params string[] targets)
	{
		return source.ContainsAny(StringComparison.CurrentCulture, targets);
	}

	public static bool ContainsAny(this string source, StringComparison stringComparison, params string[] targets)
	{
		return targets.Any(t => Contains(source, t, stringComparison));
	}

	public static bool Contains(this string source, string target, StringComparison stringComparison)
	{
		return source.IndexOf(target, stringComparison) >= 0;
	}

	#endregion
}
