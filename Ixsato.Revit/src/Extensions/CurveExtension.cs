/*
 * Extension methods on Revit curves for bounds, end points, splitting and comparison. BoundingBox
 * and TessellateToLine both work from the curve's tessellated points, so curved shapes are
 * approximated by those samples. Cut splits a curve at raw or normalized parameters by cloning it
 * and bounding each clone to one interval. IsEqualTo combines an intersection test with an
 * end-point match.
 */
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions;

public static class CurveExtension
{
    /// <summary>
    /// Builds an axis-aligned box with an identity transform over the tessellated points; if
    /// tessellation yields no points the box stays collapsed at the origin.
    /// </summary>
    public static BoundingBoxXYZ BoundingBox(this Curve curve)
    {
        var isFirst = false;
        var ret = new BoundingBoxXYZ();
        ret.Transform = Transform.Identity;
        ret.Min = XYZ.Zero;
        ret.Max = XYZ.Zero;

        foreach (var point in curve.Tessellate())
        {
            // The first point seeds both corners, so later comparisons are made against real data
            // rather than the origin.
            if (isFirst == false)
            {
                ret.Min = point;
                ret.Max = point;
                isFirst = true;
            }

            // Each axis is widened on its own, changing just that coordinate of the corner.
            if (point.X < ret.Min.X) ret.Min = ret.Min.Modify(point.X);
            if (point.Y < ret.Min.Y) ret.Min = ret.Min.Modify(y: point.Y);
            if (point.Z < ret.Min.Z) ret.Min = ret.Min.Modify(z: point.Z);

            if (ret.Max.X < point.X) ret.Max = ret.Max.Modify(point.X);
            if (ret.Max.Y < point.Y) ret.Max = ret.Max.Modify(y: point.Y);
            if (ret.Max.Z < point.Z) ret.Max = ret.Max.Modify(z: point.Z);
        }

        return ret;
    }

    public static IEnumerable<XYZ> GetExtremities(this Curve curve)
    {
        yield return curve.GetEndPoint(0);
        yield return curve.GetEndPoint(1);
    }

    public static XYZ GetExtremity(this Curve curve, CurveExtremity curveExtremity)
    {
        return curve.GetEndPoint((int)curveExtremity);
    }

    public static IEnumerable<Curve> Cut(this Curve curve, double parameter, bool normalized = false)
    {
        return curve.Cut(new[] { parameter }, normalized);
    }

    /// <summary>
    /// Example: a normalized cut at 0.5 on a curve with a raw range of 0 to 10 gives the parameters
    /// 0, 5 and 10, which yield the pieces 0–5 and 5–10.
    /// </summary>
    public static IEnumerable<Curve> Cut(this Curve curve, IEnumerable<double> parameterCollection,
        bool normalized = false)
    {
        var parameterArr = parameterCollection.ToArray();
        if (normalized)
            parameterArr = parameterArr.Select(p => curve.ComputeRawParameter(p)).ToArray();

        // Adding both ends, then sorting and removing duplicates, means a cut at an end or a
        // repeated value adds no zero-length piece.
        parameterArr = parameterArr
            .Append(curve.ComputeRawParameter(0d))
            .Append(curve.ComputeRawParameter(1d))
            .OrderBy(d => d)
            .Distinct()
            .ToArray();

        for (var iParam = 0; iParam < parameterArr.Length - 1; iParam++)
        {
            var startParam = parameterArr[iParam];
            var endParam = parameterArr[iParam + 1];
            var clone = curve.Clone();
            clone.MakeBound(startParam, endParam);
            yield return clone;
        }
    }

    public static IEnumerable<Line> TessellateToLine(this Curve curve)
    {
        var points = curve.Tessellate();
        // n points give n−1 segments; fewer than two points yield nothing.
        for (var iPoint = 0; iPoint < points.Count - 1; iPoint++) yield return Line.CreateBound(points[iPoint], points[iPoint + 1]);
    }

    public static bool IsEqualTo(this Curve left, Curve right)
    {
        if (left.Intersect(right, CurveIntersectResultOption.Simple).Result != SetComparisonResult.Equal)
            return false;

        // Two unbound lines that already compare Equal count as equal, while a bound line paired
        // with an unbound one never does.
        if (left is Line leftLine && right is Line rightLine)
            if (leftLine.IsBound == false && rightLine.IsBound == false)
                return true;
            else if (leftLine.IsBound == false || rightLine.IsBound == false)
                return false;

        // Every end point of left must match some end point of right, in either order.
        if (left.GetExtremities().All(lp => right.GetExtremities().Any(rp => lp.IsEqualTo(rp))) == false)
            return false;

        return true;
    }
}
