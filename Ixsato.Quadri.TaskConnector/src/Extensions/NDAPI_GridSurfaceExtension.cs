/*
 * Converts a Novapoint grid surface to an IxsatoTriangleSet by delegating to
 * GeometryConversionHelper.GeometryGrid.
 */
using Ixsato.Quadri.TaskConnector.Helpers;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions {
    public static class NDAPI_GridSurfaceExtension {
        public static Geometry.IxsatoTriangleSet ToIxsatoTriangleSet(this NDAPI_GridSurface gridSurface) {
            return GeometryConversionHelper.GeometryGrid(gridSurface);
        }
    }
}
