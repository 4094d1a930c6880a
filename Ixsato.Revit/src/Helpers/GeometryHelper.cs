using System.Linq;
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers;

public static class GeometryHelper
{
    /// <summary>
    /// Builds a round solid of the given radius swept along a bound line; an unbound line has no
    /// length to extrude and is rejected.
    /// </summary>
    public static Solid CreateCylinder(Line line, double radius)
    {
        if (!line.IsBound)
        {
            throw new ArgumentException(nameof(line));
        }

        // The two half arcs below are drawn in the plane spanned by this transform's BasisX and
        // BasisY, so that plane must be set from the line direction before the arcs are made.
        Transform alignZtoLineDir = Transform.Identity.Align_XVec(line.Direction);
        alignZtoLineDir *= Transform.CreateRotation(XYZ.BasisY, Math.PI / 2);

        // A closed loop from one full circle is split into two half arcs, each covering pi
        // radians.
        Arc arc1 = Arc.Create(line.Origin, radius, 0, Math.PI, alignZtoLineDir.BasisX, alignZtoLineDir.BasisY);
        Arc arc2 = Arc.Create(line.Origin, radius, Math.PI, 2 * Math.PI, alignZtoLineDir.BasisX, alignZtoLineDir.BasisY);

        // The extrusion direction is the vector from start to end and the distance is the line
        // length, so the solid spans exactly the line.
        return GeometryCreationUtilities.CreateExtrusionGeometry(new[] { CurveLoop.Create(new List<Curve> { arc1, arc2 }) },
                                                                  line.GetEndPoint(1) - line.GetEndPoint(0), line.Length);
    }

    /// <summary>
    /// Folds the solids into one by successive boolean unions; returns null for a null or empty
    /// sequence.
    /// </summary>
    public static Solid? Union(IEnumerable<Solid?>? solids)
    {
        if (solids is null)
        {
            return null;
        }

        if (!solids.Any())
        {
            return null;
        }

        // The first solid seeds the result, so a single-element input is returned as is.
        Solid? result = solids.First();
        // Count and ElementAt re-enumerate the source on each pass, so a lazy sequence is
        // evaluated many times.
        for (int i = 1; i < solids.Count(); i++)
        {
            result = BooleanOperationsUtils.ExecuteBooleanOperation(result, solids.ElementAt(i), BooleanOperationsType.Union);
        }

        return result;
    }

    /// <summary>
    ///     <para>
    ///         Find the closest <see cref="Element" /> between the <paramref name="origin" /> and the
    ///         <paramref name="direction" /> multiplied by the <paramref name="maxLength" />.
    ///     </para>
    ///     <para>
    ///         Search among the list of <see cref="ElementId" /> given in parameter.
    ///     </para>
    ///     <para>The result if !=null when the <see cref="Element" /> is 'visible'.</para>
    /// </summary>
    /// <param name="document"></param>
    /// <param name="origin"></param>
    /// <param name="direction"></param>
    /// <param name="maxLength"></param>
    /// <param name="elementIds"></param>
    /// <returns>the first <see cref="ElementId" /> or <see cref="ElementId.InvalidElementId" /> </returns>
    public static ElementId RayTracing(Document document, XYZ origin, XYZ direction, double maxLength,
                                        IEnumerable<ElementId> elementIds)
    {
        // Distances are measured from this point, so the nearest hit is the one whose closest
        // intersection point is nearest the origin.
        XYZ rayOrigin = origin;

        // An empty id list would make the collector search nothing, so it returns the invalid id
        // early.
        if (!elementIds.Any())
        {
            return ElementId.InvalidElementId;
        }

        SolidCurveIntersectionOptions? solidCurveIntersectionOptions = new();
        // Fine detail level gives the fullest geometry for the ray test.
        Options? viewOption = new()
        { DetailLevel = ViewDetailLevel.Fine };
        // The ray is a bound segment of length maxLength, so elements beyond it are never hit.
        Line? rayLine = Line.CreateBound(rayOrigin, rayOrigin + direction * maxLength);

        ElementId? closestElementId = new FilteredElementCollector(document, elementIds.ToList())
                                     .WhereElementIsNotElementType()
                                     .Select(e => new
                                     {
                                         ElementId = e.Id,
                                         Result = e.get_Geometry(viewOption)
                                                   .GetSolids()
                                                   .SelectMany(s => s.IntersectWithCurve(rayLine,
                                                                            solidCurveIntersectionOptions))
                                                   .SelectMany(c => c.GetExtremities())
                                     })
                                     .Where(at => at.Result.Any())
                                     // OrderBy uses an internal stable sorting algorithm. That means that, all "equal" elements
                                     // in an Enumerable will remain in the same order as in the source (IEnumerable on which OrderBy is executed)
                                     .OrderBy(at => at.Result.Min(xyz => xyz.DistanceTo(rayOrigin))).Select(at => at.ElementId)
                                     .DefaultIfEmpty(ElementId.InvalidElementId)
                                     .FirstOrDefault();

        // InvalidElementId when no listed element's solids meet the ray.
        return closestElementId;
    }
}
