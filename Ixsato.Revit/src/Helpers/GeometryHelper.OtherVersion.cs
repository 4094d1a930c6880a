using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Ixsato.Revit.Extensions;

namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// Helper class for Geometry.
    /// </summary>
    public static class GeometryHelper
    {
        /// <summary>
        /// Create a solid cylinder from a line and a radius.
        /// </summary>
        /// <param name="line">The line the cylinder should be created on.</param>
        /// <param name="radius">The radius of the cylinder.</param>
        /// <returns></returns>
        public static Solid CreateCylinder(
            Line line,
            double radius)
        {
            // An unbound line has no length or end points to extrude along, so it is rejected up
            // front.
            if (!line.IsBound)
            {
                throw new System.ArgumentException(
                    nameof(line));
            }

            // The X axis is aligned with the line direction and then turned a quarter turn about
            // Y, so the BasisX and BasisY used for the arcs are meant to span the plane
            // perpendicular to the line.
            var transform = Transform.Identity;
            transform = transform.Align_XVec(line.Direction);
            transform *= Transform.CreateRotation(
                XYZ.BasisY,
                System.Math.PI * 0.5);

            // The circle is built from two half arcs because a curve loop here is formed from the
            // two open arcs, joined end to start at angles 0 and pi.
            var halfCircleA = Arc.Create(
                line.Origin,
                radius,
                0,
                System.Math.PI,
                transform.BasisX,
                transform.BasisY);

            var halfCircleB = Arc.Create(
                line.Origin,
                radius,
                System.Math.PI,
                2 * System.Math.PI,
                transform.BasisX,
                transform.BasisY);

            var curveLoop = CurveLoop.Create(
                new List<Curve>
                {
                    halfCircleA,
                    halfCircleB
                });

            var profiles = new List<CurveLoop>
            {
                curveLoop
            };
            // The direction is the vector from start to end, and the distance is the line length,
            // so the extrusion covers exactly the bound segment.
            var directedExtrusion
                = line.GetEndPoint(1) - line.GetEndPoint(0);
            var distanceExtrusion = line.Length;

            var cylinder = GeometryCreationUtilities
                .CreateExtrusionGeometry(
                    profiles,
                    directedExtrusion,
                    distanceExtrusion);

            return cylinder;
        }

        /// <summary>
        /// A solid union of the collection of solids.
        /// </summary>
        /// <param name="solids"></param>
        /// <returns></returns>
        public static Solid Union(
            IEnumerable<Solid> solids)
        {
            // Both a null and an empty sequence return null rather than an empty solid.
            if (solids == null)
            {
                return default;
            }
            if (!solids.Any())
            {
                return default;
            }
            // The first solid is the seed; each further solid is merged into the running result in
            // enumeration order.
            var unionSolid = solids.First();
            // Count and ElementAt re-enumerate the sequence on each pass, so a lazily built
            // sequence is evaluated again on every step.
            for (var i = 1;
                 i < solids.Count();
                 i++)
            {
                unionSolid
                    = BooleanOperationsUtils
                        .ExecuteBooleanOperation(
                            unionSolid,
                            solids.ElementAt(i),
                            BooleanOperationsType.Union);
            }
            return unionSolid;
        }


        /// <summary>
        /// Returns the <see cref="ElementId"/> of the first intersected <see cref="Element"/> element by the acting <see cref="Line"/> that is closest to the origin point.
        /// </summary>
        /// <param name="document"><see cref="Document"/> that holds the elements.</param>
        /// <param name="origin">Insertion point of the ray.</param>
        /// <param name="direction">Direction of the line back from the insertion point.</param>
        /// <param name="maxLength">The maximum length of the line used when checking for ElementIds.</param>
        /// <param name="elementIds">The pre-selection of <see cref="ElementId"/>.</param>
        /// <returns>The <see cref="ElementId"/> of the intersected ray element that is nearest to the origin point or <see cref="ElementId.InvalidElementId"/>.</returns>
        public static ElementId RayTracing(
            Document document,
            XYZ origin,
            XYZ direction,
            double maxLength,
            IEnumerable<ElementId> elementIds)
        {
            // An empty pre-selection returns the invalid id before any geometry is read.
            if (!elementIds.Any())
            {
                return ElementId.InvalidElementId;
            }

            var solidCurveIntersectionOptions
                = new SolidCurveIntersectionOptions();

            var viewOption = new Options
            {
                DetailLevel = ViewDetailLevel.Fine
            };
            // The ray is a bound segment from origin to origin plus direction times maxLength;
            // with a unit direction and maxLength 10 it ends 10 units away.
            var rayLine = Line.CreateBound(
                origin,
                origin + direction * maxLength);

            // Each element is ranked by the closest end point of any segment where the ray passes
            // through its solids, so the element whose entry point is nearest to the origin comes
            // first.
            return new FilteredElementCollector(
                        document,
                        elementIds.ToList())
                    .WhereElementIsNotElementType()
                    .Select(
                        e => new
                        {
                            element = e,
                            cutLines =
                                e.get_Geometry(viewOption)
                                    .GetSolids()
                                    .SelectMany(
                                        s =>
                                            s.IntersectWithCurve(
                                                rayLine,
                                                solidCurveIntersectionOptions))
                                    .SelectMany(c => c.GetExtremities())
                        }
                    )
                    .Where(
                        at => at.cutLines.Any())
                    .OrderBy(
                        at => at.cutLines.Min(
                            xyz => xyz.DistanceTo(origin)))
                    .Select(at => at.element.Id)
                    .DefaultIfEmpty(ElementId.InvalidElementId)
                    .FirstOrDefault();
        }
    }
}
