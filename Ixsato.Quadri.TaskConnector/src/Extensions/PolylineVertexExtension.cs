/*
 * Copies a polyline vertex's X, Y and Z into a new IxsatoPoint, passing true as the fourth
 * constructor argument.
 */
using Ixsato.Quadri.TaskConnector.Geometry;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class PolylineVertexExtension
    {
        public static IxsatoPoint ToPoint(this PolylineVertex polylineVertex)
        {
            return new IxsatoPoint(polylineVertex.X, polylineVertex.Y, polylineVertex.Z, true);
        }
    }
}
