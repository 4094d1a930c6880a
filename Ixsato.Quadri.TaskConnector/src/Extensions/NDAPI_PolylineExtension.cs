/*
 * Converts a Novapoint polyline into an IxsatoPolyline. Each vertex is mapped through
 * PolylineVertexExtension.ToPoint in order, and false is passed as the second constructor
 * argument.
 */
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Ixsato.Quadri.TaskConnector.Helpers;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class NDAPI_PolylineExtension
    {
        public static IxsatoPolyline ToIxsatoPolyline(this NDAPI_Polyline polyline)
        {
            return new IxsatoPolyline(polyline.Vertices.Select(v => v.ToPoint()), false);
        }
    }
}
