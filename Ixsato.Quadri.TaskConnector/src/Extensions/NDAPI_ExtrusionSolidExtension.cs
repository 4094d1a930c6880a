/*
 * Tessellates an extrusion solid into an IxsatoTriangleSet. The chord height comes from the radius
 * of a circular outer ring on one of the solid's bounded-surface shells.
 */
using System;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Ixsato.Quadri.TaskConnector.Helpers;
using Novapoint.Service.TaskConnector;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.Extensions {
    public static class NDAPI_ExtrusionSolidExtension {
        /// <summary>
        /// 1 - cos(π/4) ≈ 0.2929 is the sagitta of a quarter-circle chord on a unit circle.
        /// </summary>
        private static double COS_PI_4 = 1 - Math.Cos(Math.PI / 4);
        public static IxsatoTriangleSet ToIxsatoTriangleSet(this NDAPI_ExtrusionSolid extrusionSolid, double coef) {
            // First throws InvalidOperationException when no shell is a bounded surface with a
            // circle as its outer ring; only the first such circle is used.
            var circle = extrusionSolid.Shells.OfType<NDAPI_BoundedSurface>().Select(s => s.OuterRing).OfType<NDAPI_Circle>().First();
            // Example: radius 2 and coef 1.0004, which rounds to 1.0, give 2 × 0.2929 × 1.0 ≈
            // 0.586 as the chorHeight passed to Tesselate.
            return GeometryConversionHelper.Triangulate(Triangulate(extrusionSolid, circle.Radius * COS_PI_4 * Math.Round(coef, 3)));
        }

        public static Cyvovo.Novapoint.Service.TriangleSet Triangulate(this NDAPI_ExtrusionSolid extrusionSolid,
            double chorHeight) {
            return GeometryHelper.Tesselate(extrusionSolid, true, chorHeight);
        }
    }
}
