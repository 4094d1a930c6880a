/*
 * Extension methods for Revit CurveLoop that address curves and corners by index, reorder,
 * reverse, cut and offset loops, and answer geometric questions such as point containment,
 * simplicity and the angle between neighbours. Index handling is shared: NormalizeIndex wraps
 * indices modulo the curve count in closed loops and leaves them unchanged in open ones, and most
 * index-based methods call it or GetCurveAtIndex before touching a curve. Methods that build a
 * loop return a new CurveLoop, except Append, which adds to the loop it is given. Several
 * operations require a closed or planar loop and throw InvalidOperationException or
 * ArgumentException otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Core.Extensions;
using Ixsato.Core.Helpers;
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions; 

public static class CurveLoopExtension
{
    #region Public Methods and Operators

    /// <summary>
    /// Appends each curve in order through CurveLoop.Append, so every curve must continue from the
    /// end of the one before it.
    /// </summary>
    public static void Append(this CurveLoop curveLoop, IEnumerable<Curve> Curves)
    {
        foreach (var curve in Curves)
        {
            curveLoop.Append(curve);
        }
    }

    /// <summary>
    /// Rebuilds the loop so that consecutive lines which touch end to start and are parallel become
    /// one line; e.g. (0,0)-(1,0) followed by (1,0)-(3,0) becomes (0,0)-(3,0). Because the merged
    /// line becomes the new last entry, a run of three such lines collapses into one. Only
    /// neighbours in sequence are compared, so the last and first curves are never merged.
    /// </summary>
    public static CurveLoop CheckAndCorrect(this CurveLoop curveLoop)
    {
        var curves = new List<Curve>();

        // currentCurve is the last curve already kept, which may be a merged line rather than the
        // loop's previous curve.
        for (var i = 0; i < curveLoop.Count(); i++)
        {
            var currentCurve = curves.LastOrDefault();
            var nextCurve = curveLoop.ElementAtOrDefault(i);

            if (currentCurve != null)
            {
                if (currentCurve is Line currentLine)
                {
                    if (nextCurve is Line nextLine)
                    {
                        //check is end Point is equal to startPoint
                        if (currentLine.GetEndPoint(1).IsEqualTo(nextLine.GetEndPoint(0)))
                        {
                            //check is same drection
                            if (currentLine.Direction.IsParallel(nextLine.Direction))
                            {
                                // remove last element
                                curves.RemoveAt(curves.Count - 1);
                                // changed current line
                                curves.Add(Line.CreateBound(currentLine.GetEndPoint(0), nextLine.GetEndPoint(1)));

                                // done for this loop
                                continue;
                            }
                        }
                    }
                }
            }

            // Reached when there is nothing to merge: the first curve, a non-line, a gap between
            // endpoints, or a change of direction.
            curves.Add(nextCurve);
        }

        return CurveLoop.Create(curves);
    }

    /// <summary>
    /// Returns how many curves lie from startIndex to endIndex inclusive, walking forward. In a
    /// closed loop of 5 curves, start 3 and end 1 gives 5 - 3 + 1 + 1 = 4 (curves 3, 4, 0, 1);
    /// start 1 and end 3 gives 3.
    /// </summary>
    public static int CountCurveBetween(this CurveLoop curveLoop, int startIndex, int endIndex)
    {
        startIndex = curveLoop.NormalizeIndex(startIndex);
        endIndex = curveLoop.NormalizeIndex(endIndex);

        if (startIndex >= curveLoop.Count())
            throw new IndexOutOfRangeException(nameof(startIndex));

        if (endIndex >= curveLoop.Count())
            throw new IndexOutOfRangeException(nameof(endIndex));

        // Forward order needs no wrap and works for open and closed loops alike.
        if (startIndex <= endIndex)
        {
            return endIndex - startIndex + 1;
        }

        // startIndex > endIndex

        if (curveLoop.IsOpen()) throw new ArgumentException();

        // Wrapping past the last curve is only possible in a closed loop, hence the open-loop
        // check above.
        return curveLoop.Count() - startIndex + endIndex + 1;
    }

    public static CurveLoop CreateCopy(this CurveLoop curveLoop)
    {
        return CurveLoop.CreateViaCopy(curveLoop);
    }

    /// <summary>
    /// Transform changes a CurveLoop in place, so the copy keeps the caller's loop untouched.
    /// </summary>
    public static CurveLoop CreateTransform(this CurveLoop curveLoop, Transform transform)
    {
        curveLoop = curveLoop.CreateCopy();
        curveLoop.Transform(transform);

        return curveLoop;
    }

    /// <summary>
    /// Create new curveLoop from loop cut with deletedCurveIndexCollection
    /// </summary>
    public static IEnumerable<CurveLoop> Cut(this CurveLoop curveLoop, IEnumerable<int> deletedCurveIndexCollection)
    {
        // With nothing to delete the whole loop comes back as one copy; the loop below then does
        // not run.
        if (!deletedCurveIndexCollection.Any())
        {
            yield return curveLoop.CreateCopy();
        }

        // Indices are sorted so that consecutive entries bound the kept pieces.
        deletedCurveIndexCollection = deletedCurveIndexCollection.OrderBy(i => i).ToList();

        for (var i = 0; i < deletedCurveIndexCollection.Count(); i++)
        {
            // Example, closed loop of 6 curves, deleting {1, 4}: this first yields curves 5 and 0,
            // the piece that wraps around the end; the pass for index 1 then yields curves 2 and
            // 3, and the pass for index 4 stops at the break below, since its following piece is
            // the wrapped one already returned.
            if (i == 0 && !curveLoop.IsOpen())
            {
                // Curve (last, end] and [0,first)
                yield return CurveLoop.Create(
                    curveLoop.Skip(deletedCurveIndexCollection.Last() + 1).Concat(curveLoop.Take(deletedCurveIndexCollection.First())).ToList()
                );
            }

            if (i == deletedCurveIndexCollection.Count() - 1 && !curveLoop.IsOpen())
            {
                break;
            }

            var startIndex = 0;

            // Example, open loop of 6 curves, deleting {1, 4}: yields curve 0 here, then curves 2
            // and 3, then on the last pass curve 5, counted up to the end of the loop.
            if (i == 0 && curveLoop.IsOpen())
            {
                // Curve [0,first)
                var endIndex = deletedCurveIndexCollection.ElementAt(i);
                yield return CurveLoop.Create(curveLoop.Take(endIndex).ToList());
            }

            // Curve (current, next)
            startIndex = deletedCurveIndexCollection.ElementAt(i) + 1;
            var count = (i < deletedCurveIndexCollection.Count() - 1 ? deletedCurveIndexCollection.ElementAt(i + 1) : curveLoop.Count()) - startIndex;
            yield return CurveLoop.Create(curveLoop.Skip(startIndex).Take(count).ToList());
        }
    }

    /// <summary>
    /// In a closed loop index+1 wraps through GetCurveAtIndex, so the last index measures the
    /// corner back to curve 0.
    /// </summary>
    public static double GetAngleAtIndex(this CurveLoop curveLoop, XYZ normal, int index)
    {
        index = curveLoop.NormalizeIndex(index);

        if (curveLoop.IsOpen())
        {
            if (index < 0 || curveLoop.NumberOfCurves() - 1 <= index)
            {
                throw new InvalidOperationException("invalid Index");
            }
        }

        // Angle between the reversed end tangent of curve index and the start tangent of curve
        // index+1, measured about the given normal. In an open loop index must lie in 0..count-2,
        // since index+1 is not wrapped.
        return
            curveLoop.GetCurveAtIndex(index).ComputeDerivatives(1, true).BasisX.Negate().AngleOnPlaneTo(
                curveLoop.GetCurveAtIndex(index + 1).ComputeDerivatives(0, true).BasisX, normal);
    }

    public static BoundingBoxXYZ GetBoundingBox(this CurveLoop curveLoop)
    {
        // Combines the bounding box of each curve with Merge into one box around the whole loop.
        return curveLoop.Select(c => c.BoundingBox()).Merge();
    }

    /// <summary>
    /// Corner i is the start of curve i. An open loop has one more corner than curves: with 3
    /// curves, corner 3 is the end point of curve 2.
    /// </summary>
    public static XYZ GetCorner(this CurveLoop curveLoop, int cornerIndex)
    {
        if (!curveLoop.IsOpen())
        {
            return curveLoop.GetCurveAtIndex(cornerIndex).GetEndPoint(0);
        }

        if (curveLoop.NumberOfCorner() - 1 != cornerIndex)
        {
            return curveLoop.GetCurveAtIndex(cornerIndex).GetEndPoint(0);
        }

        return curveLoop.GetCurveAtIndex(curveLoop.NumberOfCurves() - 1).GetEndPoint(1);
    }

    public static IEnumerable<XYZ> GetCorners(this CurveLoop curveLoop)
    {
        for (var iCorner = 0; iCorner < curveLoop.NumberOfCorner(); iCorner++)
        {
            yield return curveLoop.GetCorner(iCorner);
        }
    }

    /// <summary>
    /// Indices wrap only in closed loops; in an open loop an index outside 0..count-1 reaches
    /// ElementAt unchanged.
    /// </summary>
    public static Curve GetCurveAtIndex(this CurveLoop curveLoop, int index)
    {
        index = curveLoop.NormalizeIndex(index);
        return curveLoop.ElementAt(index);
    }

    public static T GetCurveAtIndex<T>(this CurveLoop curveLoop, int index) where T : Curve
    {
        // A plain cast, so a curve of another type throws InvalidCastException.
        return (T)curveLoop.GetCurveAtIndex(index);
    }

    /// <summary>
    /// Get direction from external at specified parameter projected over plane (normalized)
    /// </summary>
    public static XYZ GetExteriorDirectionAtIndex(this CurveLoop curveLoop, int index, double parameter = 0.5, bool normalized = true)
    {
        // The plane normal and the winding sense are both needed to tell outside from inside.
        if (!curveLoop.HasPlane()) throw new InvalidOperationException("CurveLoop is not in plane");
        if (curveLoop.IsOpen()) throw new InvalidOperationException("CurveLoop is open");

        var direction = curveLoop.GetCurveAtIndex(index).ComputeDerivatives(parameter, normalized).BasisX;
        var normal = curveLoop.GetPlane().Normal;

        // Tangent crossed with the normal points to the right of travel; for a loop
        // counterclockwise about the normal the interior lies on the left, so this points outward,
        // and the sign flip keeps it outward for clockwise loops.
        return direction.CrossProduct(
            (curveLoop.IsCounterclockwise(normal) ? 1 : -1) * normal
        ).Normalize();
    }

    public static XYZ GetExtremity(this CurveLoop curveLoop, CurveExtremity curveExtremity)
    {
        switch (curveExtremity)
        {
            case DB.CurveExtremity.Start:
            {
                // Start is the first curve's start point and End is the last curve's end point;
                // any other value reaches the throw below.
                return curveLoop.First().GetEndPoint(0);
            }

            case DB.CurveExtremity.End:
            {
                return curveLoop.Last().GetEndPoint(1);
            }
        }

        throw new NotImplementedException();
    }

    public static XYZ GetInteriorDirectionAtIndex(this CurveLoop curveLoop, int index, double parameter = 0.5, bool normalized = true)
    {
        // The exact opposite of the exterior direction, with the same planar and closed-loop
        // requirements.
        return -curveLoop.GetExteriorDirectionAtIndex(index, parameter, normalized);
    }

    /// <summary>
    /// Points are numbered like corners: in a closed loop point i is the start of curve i, and in
    /// an open loop of 3 curves index 3 gives the end point of curve 2.
    /// </summary>
    public static XYZ GetPointAtIndex(this CurveLoop curveLoop, int index)
    {
        index = curveLoop.NormalizeIndex(index);

        var point = 0;

        if (curveLoop.IsOpen() && index >= curveLoop.NumberOfCurves())
        {
            index--;
            point = 1;
        }

        return curveLoop.GetCurveAtIndex(index).GetEndPoint(point);
    }

    /// <summary>
    /// Rotates the order without changing curves: 5 curves starting at 3 give 3, 4, 0, 1, 2. The
    /// index wraps once, so startIndex is expected in 0..count-1.
    /// </summary>
    public static CurveLoop GetReordered(this CurveLoop curveLoop, int startIndex)
    {
        var newCurveLoop = new CurveLoop();
        
        var curveArray = curveLoop.ToList();
        for (var i = 0; i < curveArray.Count; i++)
        {
            var index = startIndex + i < curveArray.Count() ? startIndex + i : startIndex + i - curveArray.Count();
            newCurveLoop.Append(curveArray[index]);
        }

        return newCurveLoop;
    }
    
    /// <summary>
    /// Walks the curves backwards and reverses each one, so every curve still ends where the next
    /// begins; lines go through LineExtension.CreateReversed, other curves through
    /// Curve.CreateReversed.
    /// </summary>
    public static CurveLoop GetReversed(this CurveLoop curveLoop)
    {
        var newCurveLoop = new CurveLoop();

        for (var i = curveLoop.Count() - 1; i >= 0; i--)
        {
            var curve = curveLoop.ElementAt(i);
            if (curve is Line line)
            {
                newCurveLoop.Append(LineExtension.CreateReversed(line));
            }
            else
            {
                newCurveLoop.Append(curve.CreateReversed());
            }
        }

        return newCurveLoop;
    }

    public static bool IsInside(this CurveLoop curveLoop, XYZ point, bool projectToPlane = true)
    {
        // Works on a copy so the caller's loop is not affected.
        curveLoop = CurveLoop.CreateViaCopy(curveLoop);

        if (!curveLoop.HasPlane()) throw new InvalidOperationException("curveLoop is not defined in a plane");
        if (curveLoop.IsOpen()) throw new InvalidOperationException("CurveLoop is open");

        var plane = curveLoop.GetPlane();
        // Projects the point onto the loop's plane; distance records how far off the plane it was.
        plane.Project(point, out point, out var distance);

        // With projection disabled, a point off the plane counts as outside.
        if (!projectToPlane && !distance.IsEqualTo(0))
        {
            return false;
        }

        // on curve
        if (curveLoop.Cast<Curve>().Any(c => c.Project(point).Distance.IsEqualTo(0)))
            return true;

        // Casts a ray in the plane whose direction mixes XVec and YVec with random weights between
        // 0.25 and 0.75, so it never runs along either basis axis.
        var direction = (RandomHelper.NextDouble(.25d, .75d) * plane.XVec + RandomHelper.NextDouble(.25d, .75d) * plane.YVec).Normalize();
        var rayLine = Line.CreateUnbound(point, direction);

        // Even-odd rule: crossings at or ahead of the point are counted, and an odd count means
        // inside, e.g. one edge hit from inside a square.
        return curveLoop.Cast<Curve>()
            .SelectMany(c => c.Intersect(rayLine, CurveIntersectResultOption.Detailed)?.GetOverlaps())
            .Select(ir => rayLine.Project(ir.Point).Parameter)
            .Where(p => p > 0 || p.IsEqualTo(0))
            .Count() % 2 == 1;
    }

    /// <summary>
    /// Is Quadrilateral  (Convex or concave)
    /// </summary>
    public static bool IsQuadrilateral(this CurveLoop curveLoop)
    {
        // Returns false for any loop that is not a simple closed planar shape.
        if (!IsSimple2dShape(curveLoop))
        {
            // Returns false before the curve count is checked.
            return false;
        }

        if (curveLoop.Count() != 4)
        {
            return false;
        }

        // Four straight edges are required; arcs or splines make the shape not a quadrilateral.
        if (!curveLoop.All(c => c is Line))
        {
            return false;
        }

        return true;
    }

    public static bool IsSimple2dShape(this CurveLoop curveLoop)
    {
        // is open
        if (curveLoop.IsOpen())
        {
            return false;
        }

        // not in plane
        if (!curveLoop.HasPlane())
        {
            return false;
        }
        
        // Splines are replaced by tessellated lines so the intersection tests below run on simpler
        // curves; other curves are kept as they are.
        curveLoop = CurveLoop
            .Create(curveLoop
                .SelectMany<Curve, Curve>(c =>
                {
                    if (c is NurbSpline or HermiteSpline)
                    {
                        return c.TessellateToLine();
                    }

                    return new[] { c };
                })
                .ToArray());

        for (var i = 0; i < curveLoop.Count(); i++)
        {
            for (var j = 0; j < curveLoop.Count(); j++)
            {
                // A curve is not tested against itself or its two neighbours, which legitimately
                // share an end point with it.
                if (i == curveLoop.NormalizeIndex(j - 1) || i == curveLoop.NormalizeIndex(j) || i == curveLoop.NormalizeIndex(j + 1))
                {
                    continue;
                }

                var ci = curveLoop.ElementAt(i);
                var cj = curveLoop.ElementAt(j);

                // Any crossing
                if (ci.Intersect(cj, CurveIntersectResultOption.Simple).Result == SetComparisonResult.Overlap)
                {
                    return false;
                }

                // Have overlap
                var result = ci.Intersect(cj, CurveIntersectResultOption.Simple).Result;
                // Also rejects results with neither the Disjoint nor the Overlap flag, such as
                // Subset, Superset or Equal, which come from curves sharing a stretch.
                if (!(result.HasFlag(SetComparisonResult.Disjoint) || result.HasFlag(SetComparisonResult.Overlap)))
                {
                    return false;
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Normalize index (if loop not open)
    /// </summary>
    public static int NormalizeIndex(this CurveLoop curveLoop, int index)
    {
        if (curveLoop.IsOpen()) return index;

        // Example with 4 curves: 5 becomes 1, and -1 becomes -1 from the remainder, then 3 after
        // adding the count.
        index %= curveLoop.Count();

        if (index < 0)
        {
            index += curveLoop.Count();
        }

        return index;
    }

    /// <summary>
    /// Corner could be merge if the angle is 180°
    /// </summary>
    public static int NumberOfCorner(this CurveLoop curveLoop)
    {
        if (curveLoop.NumberOfCurves() == 0) return 0;

        // A closed loop has as many corners as curves; an open loop gets one more for its final
        // end point.
        return curveLoop.Count() + (curveLoop.IsOpen() ? 1 : 0);
    }

    public static CurveLoop SubCurveLoop(this CurveLoop curveLoop, int startIndex, int count)
    {
        var newCurveLoop = new CurveLoop();

        // Indices wrap in a closed loop, so 4 curves with startIndex 3 and count 2 give curves 3
        // and 0.
        for (var i = startIndex; i < startIndex + count; i++)
        {
            newCurveLoop.Append(curveLoop.ElementAt(curveLoop.NormalizeIndex(i)));
        }

        return newCurveLoop;
    }

    public static CurveLoop TessellateToLine(this CurveLoop curveLoop)
    {
        // Every curve, line or not, is replaced by its tessellated lines.
        return CurveLoop.Create(curveLoop.SelectMany(c => c.TessellateToLine()).Cast<Curve>().ToList());
    }

    public static CurveArray ToCurveArray(this CurveLoop curveLoop)
    {
        var curveArray = new CurveArray();
        foreach (var curve in curveLoop)
        {
            curveArray.Append(curve);
        }

        return curveArray;
    }

    /// <summary>
    /// Moves each line along its own direction by its own distance, then joins the moved lines at
    /// their pairwise intersections. Cast&lt;Line&gt; throws InvalidCastException if the loop holds
    /// any other curve type.
    /// </summary>
    public static bool TryCreateOffset(this CurveLoop curveLoop, XYZ[] offsetDirectionArr, double[] offsetArr, out CurveLoop offsetCurveLoop)
    {
        var lineArr = curveLoop.Cast<Line>().ToArray();
        var offsetLineArr = new Line[lineArr.Length];
        var intersectionPointArr = new XYZ[lineArr.Length];

        if (lineArr.Length != offsetArr.Length)
        {
            throw new ArgumentException("Invalid offsetArr Length");
        }

        if (curveLoop.IsOpen())
        {
            throw new ArgumentException("Invalid curveLoop, CurveLoop is open");
        }

        for (var i = 0; i < lineArr.Length; i++)
        {
            offsetLineArr[i] =
                lineArr[i].CreateTransformed(
                        Transform.CreateTranslation(offsetDirectionArr[i].Normalize() * offsetArr[i])) as
                    Line;
            // Unbound lines let neighbouring offsets meet even where the moved segments no longer
            // reach each other.
            offsetLineArr[i].MakeUnbound();
        }

        for (var i = 0; i < lineArr.Length; i++)
        {
            var i1 = i == 0 ? lineArr.Length - 1 : i - 1;
            var i2 = i;

            // intersectionPointArr[i] is where offset line i-1 meets offset line i, which becomes
            // the start of the new line i; index 0 pairs with the last line.
            var intersectionResult = offsetLineArr[i1].Intersect(offsetLineArr[i2], CurveIntersectResultOption.Detailed);
            // Parallel neighbours never meet at one point, so no offset loop can be built.
            if (intersectionResult.Result != SetComparisonResult.Overlap)
            {
                // No intersection
                offsetCurveLoop = null;
                return false;
            }

            intersectionPointArr[i] = intersectionResult?.GetOverlaps()?.First()?.Point;
        }

        offsetCurveLoop = new CurveLoop();
        for (var i = 0; i < lineArr.Length; i++)
        {
            var startIndex = i;
            var endIndex = i == lineArr.Length - 1 ? 0 : i + 1;

            var offsetLine = Line.CreateBound(intersectionPointArr[startIndex], intersectionPointArr[endIndex]);
            // A rebuilt line pointing any other way than its source means the offset flipped that
            // segment, as when a short edge is pushed past its neighbours, so the whole offset
            // fails.
            if (!offsetLine.Direction.IsEqualTo(lineArr[i].Direction))
            {
                offsetCurveLoop = null;
                return false;
            }

            offsetCurveLoop.Append(offsetLine);
        }

        return true;
    }

    #endregion
}
