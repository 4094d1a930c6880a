/*
 * Length check that treats a null array as length zero.
 */
namespace Ixsato.Internal
{
	using System; 

	static class ArrayExtension
	{
		internal static bool CanHandle(
			this Array array , 
			int length)
		{
			// True only if Length is strictly greater: a 3-element array gives true for 2, false
			// for 3.
			return (array?.Length ?? 0) > length;
		}
	}
}
