/*
 * Converts a platform point to IxsatoPoint, which is 2D when HasUndifinedZ is set.
 */
using Ixsato.Quadri.TaskConnector.Geometry;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.Extensions
{
    public static class NDAPI_PointExtension
    {
        public static IxsatoPoint ToPoint(this NDAPI_Point point) => new IxsatoPoint(point.X, point.Y, point.Z, !point.HasUndifinedZ);
    }
}
