/*
 * Chooses which floor elevation is meant: bottom, top or sketch plane.
 */
namespace Ixsato.Revit.DB
{
    public enum FloorElevationType
    {
        BottomElevation,
        TopElevation,
        SketchPlaneElevation
    }
}
