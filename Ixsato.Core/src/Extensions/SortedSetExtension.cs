/*
 * Wraps a SortedSet in a ReadOnlySortedSetWrapper so callers receive it through the
 * IReadOnlySortedSet interface.
 */
namespace Ixsato.Core.Extensions;

using System.Collections.Generic;
using Ixsato.Core.Collections.Generic;

public static class SortedSetExtension
{
	#region Public Methods and Operators

	public static IReadOnlySortedSet<T> AsReadOnly<T>(this SortedSet<T> collection)
	{
		return new ReadOnlySortedSetWrapper<T>(collection);
	}

	#endregion
}
