/*
 * Converts a Novapoint geometry into the matching Ixsato geometry by choosing a converter from its
 * runtime type.
 */
using Ixsato.Quadri.Extensions;
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions
{
    public static class GeometryExtension
    {
        public static IxsatoGeometryBase GetConverted(this Cyvovo.Novapoint.Service.Geometry.Geometry geometry, double coef = .01)
        {
            // The first matching case wins; any other type, and a null geometry, falls through to
            // null, so callers must handle a null result. Only extrusion solids use coef, and a
            // design curve is converted through its ComputedCurve.
            switch (geometry)
            {
                case NDAPI_BoundedSolid nDAPI_BoundedSolid: return nDAPI_BoundedSolid.ToIxsatoMultiSurface();
                case NDAPI_BoundedSurface nDAPI_BoundedSurface: return nDAPI_BoundedSurface.ToIxsatoTriangleSet();
                case NDAPI_ExtrusionSolid nDAPI_ExtrusionSolid: return nDAPI_ExtrusionSolid.ToIxsatoTriangleSet(coef);
                case NDAPI_TinSurface nDAPI_TinSurface: return nDAPI_TinSurface.ToIxsatoTriangleSet();
                case NDAPI_GridSurface nDAPI_GridSurface: return nDAPI_GridSurface.ToIxsatoTriangleSet();
                case NDAPI_DesignCurve nDAPI_DesignCurve: return nDAPI_DesignCurve.ComputedCurve.ToIxsatoPolyline();
                case NDAPI_Polyline nDAPI_Polyline: return nDAPI_Polyline.ToIxsatoPolyline();
                case NDAPI_Point nDAPI_Point: return nDAPI_Point.ToPoint();
            }
            return null;
        }
    }
}
