/*
 * Builds an IxsatoTriangleSet from a TIN surface. GeometryConversionHelper triangulates the
 * surface's index and vertex arrays into points, which are collected into a list before
 * GetTriangleSet assembles the set.
 */
using Ixsato.Quadri.TaskConnector.Helpers;
using System.Linq;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class NDAPI_TinSurfaceExtension
    {
        public static Ixsato.Quadri.TaskConnector.Geometry.IxsatoTriangleSet ToIxsatoTriangleSet(this NDAPI_TinSurface tinSurface)
        {
            var points = GeometryConversionHelper.Triangulate(tinSurface.Indexes, tinSurface.Vertexes).ToList();
            return GeometryConversionHelper.GetTriangleSet(points);
        }
    }
}
