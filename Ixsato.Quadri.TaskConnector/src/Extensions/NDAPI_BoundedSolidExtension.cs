/*
 * Converts a bounded solid into a multi-surface with one entry per boundary.
 */
using Ixsato.Quadri.TaskConnector.Geometry;
using System.Linq;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class NDAPI_BoundedSolidExtension
    {
        public static IxsatoMultiSurface ToIxsatoMultiSurface(this NDAPI_BoundedSolid surfaces)
        {
            // The as cast gives null for any boundary whose conversion is not a triangle set.
            return new IxsatoMultiSurface(surfaces.Boundaries.Select(s => (GeometryExtension.GetConverted(s) as IxsatoTriangleSet)));
        }
    }
}
