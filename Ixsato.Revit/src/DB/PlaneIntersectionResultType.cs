/*
 * Outcomes of a plane intersection: none, Coplanar, Coincicent, a Line or a Point.
 */
namespace Ixsato.Revit.DB
{
    public enum PlaneIntersectionResultType
    {
        None,
        Coplanar,
        Coincicent,
        Line,
        Point
    }
}
