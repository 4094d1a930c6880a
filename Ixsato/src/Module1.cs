/*
 * Provides an internal Initialize method whose body returns at once and does nothing.
 */
using Ixsato;
using System.Windows;

internal class Module1
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static void Initialize()
    {
        return;
    }
}
