/*
 * Attribute exposing a read-only target type, RedirectTo, for redirection.
 */
namespace Ixsato.Common.DependencyInjection
{
	using System;

	class RedirectToAttribute : Attribute
	{
		public Type RedirectTo { get; }
	}
}
