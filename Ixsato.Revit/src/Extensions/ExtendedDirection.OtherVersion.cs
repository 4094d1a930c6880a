/*
 * Bit flags for the ends of something; Both combines Begin and End, giving 3.
 */
namespace Ixsato.Revit.Extensions
{
    [System.Flags]
    public enum ExtendedDirection
    {
        Begin = 0x1,
        End = 0x2,
        Both = End | Begin
    }
}
