/*
 * Turns a bounded surface into an IxsatoTriangleSet in two steps: the Novapoint GeometryHelper
 * triangulates it into a TriangleSet, which GeometryConversionHelper.Triangulate then converts.
 */
using Ixsato.Quadri.TaskConnector.Geometry;
using Ixsato.Quadri.TaskConnector.Helpers;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    using Cyvovo.Novapoint.Service.Geometry;

    public static class NDAPI_BoundedSurfaceExtension
    {
        public static IxsatoTriangleSet ToIxsatoTriangleSet(this NDAPI_BoundedSurface surface)
        {
            return GeometryConversionHelper.Triangulate(surface.Triangulate());
        }

        public static Cyvovo.Novapoint.Service.TriangleSet Triangulate(this NDAPI_BoundedSurface surface)
        {
            return Novapoint.Service.TaskConnector.GeometryHelper.Triangulate(surface);
        }
    }
}
