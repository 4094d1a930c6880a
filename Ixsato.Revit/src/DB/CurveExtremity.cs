/*
 * Names the two ends of a curve, Start and End.
 */
namespace Ixsato.Revit.DB
{
    public enum CurveExtremity
    {
        Start,
        End
    }
}
