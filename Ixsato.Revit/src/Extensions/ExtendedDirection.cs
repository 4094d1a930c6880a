/*
 * Flags for which end to extend; Both sets the Begin and End bits together.
 */
using System;

namespace Ixsato.Revit.Extensions
{
    [Flags]
    public enum ExtendedDirection
    {
        Begin = 1 << 0,
        End = 1 << 1,
        Both = Begin | End
    }
}
