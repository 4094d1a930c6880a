/*
 * Geometry kind codes spaced by 1000, with Invalid at -1 rather than at the default zero.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public enum GeometryType
    {
        Invalid = -1,
        Point = 1000,
        Triangle = 2000,
        Face = 3000,
        Polyline = 4000,
        Set = 5000,
        MultiSet = 6000,
    }
}
