using Ixsato.Core.Extensions;
using Ixsato.Core.Helpers;
using Ixsato.Revit.DB;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    /// <summary>
    /// Extension helpers over Revit CurveLoop. Indices wrap on closed loops through NormalizeIndex,
    /// while on open loops they are used as given.
    /// </summary>
    public static class CurveLoopExtension
    {
        public static void Append(this CurveLoop curveLoop, IEnumerable<Curve> Curves)
        {
            foreach (var curve in Curves)
            {
                curveLoop.Append(curve);
            }
        }

        /// <summary>
        /// Merges each pair of consecutive lines that touch end to start and run parallel into one
        /// line. Only the previous output curve is compared, so a run of three or more collinear
        /// lines folds into one. The last curve is never merged with the first.
        /// </summary>
        public static CurveLoop CheckAndCorrect(this CurveLoop curveLoop)
        {
            var curveLoop3 = new List<Curve>();
            for (var i = 0; i < curveLoop.Count(); i++)
            {
                var curve1 = curveLoop3.LastOrDefault();
                var curve2 = curveLoop.ElementAtOrDefault(i);
                if (curve1 != null)
                {
                    if (curve1 is Line line1)
                    {
                        if (curve2 is Line line2)
                        {
                            if (line1.GetEndPoint(1).IsEqualTo(line2.GetEndPoint(0)) && line1.Direction.IsParallel(line2.Direction))
                            {
                                // The earlier line is replaced, so the merged line keeps the first
                                // start point and takes the second end point.
                                curveLoop3.RemoveAt(curveLoop3.Count - 1);
                                curveLoop3.Add(Line.CreateBound(line1.GetEndPoint(0), line2.GetEndPoint(1)));
                                continue;
                            }
                        }
                    }
                }
                curveLoop3.Add(curve2);
            }
            return CurveLoop.Create(curveLoop3);
        }

        /// <summary>
        /// Count curve(s) between start and end curve. Start and end included.
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <returns></returns>
        public static int CountCurveBetween(this CurveLoop curveLoop, int startIndex, int endIndex)
        {
            // On a closed loop, -1 becomes Count-1. On an open loop a negative index passes
            // through unchanged.
            startIndex = curveLoop.NormalizeIndex(startIndex);
            endIndex = curveLoop.NormalizeIndex(endIndex);
            if (startIndex >= curveLoop.Count())
                throw new IndexOutOfRangeException(nameof(startIndex));
            if (endIndex >= curveLoop.Count())
                throw new IndexOutOfRangeException(nameof(endIndex));
            if (startIndex <= endIndex)
                return endIndex - startIndex + 1;
            // A wrap-around range (start after end) only makes sense on a closed loop.
            if (curveLoop.IsOpen())
                throw new ArgumentException();
            // Example: on a closed loop of 5 with start 3 and end 1, the curves are 3, 4, 0, 1,
            // which gives 5 - 3 + 1 + 1 = 4.
            return curveLoop.Count() - startIndex + endIndex + 1;
        }

        /// <summary>
        /// Create a Copy of CurveLoop without reference
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static CurveLoop CreateCopy(this CurveLoop curveLoop)
        {
            return CurveLoop.CreateViaCopy(curveLoop);
        }

        /// <summary>
        /// Create a Transform of CurveLoop
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static CurveLoop CreateTransform(this CurveLoop curveLoop, Transform transform)
        {
            // The input loop is copied first so the caller's loop is left unmoved.
            curveLoop = curveLoop.CreateCopy();
            curveLoop.Transform(transform);
            return curveLoop;
        }

        /// <summary>
        /// Create curveloop from a cut on some curveLoop in place of wall
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="deletedCurveIndexCollection"></param>
        /// <returns>CurveLoop in place of deleted curve</returns>
        public static IEnumerable<CurveLoop> Cut(this CurveLoop curveLoop, IEnumerable<int> deletedCurveIndexCollection)
        {
            // Count == 0, return copy of curveLoop
            if (!deletedCurveIndexCollection.Any())
            {
                yield return curveLoop.CreateCopy();
            }
            else
            {
                // The indices are sorted ascending because the slicing below assumes increasing
                // positions.
                deletedCurveIndexCollection = deletedCurveIndexCollection.OrderBy(i => i).ToList();
                for (int iDeleted = 0; iDeleted < deletedCurveIndexCollection.Count(); iDeleted++)
                {
                    // First iteration, and CurveLoop is Closed
                    if ((iDeleted == 0) && !curveLoop.IsOpen())
                    {
                        // On a closed loop, the piece after the last deleted curve wraps around
                        // and joins the piece before the first deleted curve into one loop. For
                        // example, on 6 curves deleting 1 and 4 gives curves 5 and 0.
                        yield return CurveLoop.Create(curveLoop.Skip(deletedCurveIndexCollection.Last() + 1).Concat(curveLoop.Take(deletedCurveIndexCollection.First())).ToList());
                        if (deletedCurveIndexCollection.Count() > 1)
                        {
                            var firstIndex = deletedCurveIndexCollection.First() + 1;
                            // With indices 1 and 4, this yields curves 2 and 3, which lie between
                            // the first two deleted curves.
                            yield return CurveLoop.Create(curveLoop.Skip(firstIndex).Take(deletedCurveIndexCollection.ElementAt(1) - firstIndex).ToList());
                        }
                    }
                    // Last iteration, and CurveLoop is Closed
                    else if ((iDeleted == deletedCurveIndexCollection.Count() - 1) && !curveLoop.IsOpen())
                    {
                        // curve between Last deleted and first of deletedIndex have been added on start
                    }
                    else
                    {
                        // First iteration
                        if (iDeleted == 0)
                        {
                            var deletedWallIndex = deletedCurveIndexCollection.ElementAt(iDeleted);
                            yield return CurveLoop.Create(curveLoop.Take(deletedWallIndex).ToList());
                        }

                        // This yields the curves that follow this deleted index, up to the next
                        // deleted index or, on an open loop, up to the end. Adjacent deleted
                        // indices produce an empty list here.
                        var currentIndex = deletedCurveIndexCollection.ElementAt(iDeleted) + 1;
                        var count = iDeleted + 1 < deletedCurveIndexCollection.Count()
                            ? deletedCurveIndexCollection.ElementAt(iDeleted + 1) - currentIndex
                            : curveLoop.Count() - currentIndex;
                        yield return CurveLoop.Create(curveLoop.Skip(currentIndex).Take(count).ToList());
                    }
                }
            }
        }

        /// <summary>
        /// Return angle, in radian, at Index
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double GetAngleAtIndex(this CurveLoop curveLoop, XYZ normal, int index)
        {
            // On an open loop, only interior joints have an angle, so a negative index and any
            // index at or past the last curve are rejected.
            index = NormalizeIndex(curveLoop, index);

            if (curveLoop.IsOpen())
            {
                if (index < 0 || curveLoop.NumberOfCurves() - 1 <= index)
                {
                    throw new InvalidOperationException("invalid Index");
                }
            }
            // The angle is measured at the junction between the end of this curve and the start of
            // the next one. The reversed end tangent is turned onto the next start tangent about
            // the normal.
            var derivativesCurentCurve = curveLoop.GetCurveAtIndex(index).ComputeDerivatives(1, true);
            var derivativesNextCurve = curveLoop.GetCurveAtIndex(index + 1).ComputeDerivatives(0, true);
            return derivativesCurentCurve.BasisX.Negate().AngleOnPlaneTo(derivativesNextCurve.BasisX, normal);
        }

        /// <summary>
        /// Return rectangle that includes all points in CurveLoop
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static BoundingBoxXYZ GetBoundingBox(this CurveLoop curveLoop)
        {
            // Each curve's box is merged into one box covering the whole loop.
            return curveLoop.Select(c => c.BoundingBox()).Merge();
        }

        /// <summary>
        /// Return points of curve at corner index
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="cornerIndex"></param>
        /// <returns></returns>
        public static XYZ GetCorner(this CurveLoop curveLoop, int cornerIndex)
        {
            if (curveLoop.IsOpen())
            {
                // An open loop has one more corner than it has curves, and that last corner is the
                // end point of the final curve.
                if (curveLoop.NumberOfCorner() - 1 == cornerIndex)
                    return curveLoop.GetCurveAtIndex(curveLoop.NumberOfCurves() - 1).GetEndPoint(1);
            }
            return curveLoop.GetCurveAtIndex(cornerIndex).GetEndPoint(0);
        }

        /// <summary>
        /// Return points for all corners
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static IEnumerable<XYZ> GetCorners(this CurveLoop curveLoop)
        {
            int NumberOfCorner = curveLoop.NumberOfCorner();
            for (int iCorner = 0; iCorner < NumberOfCorner; iCorner++)
            {
                yield return curveLoop.GetCorner(iCorner);
            }
        }

        /// <summary>
        /// Return curve at index. If index is negative, count from end
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static Curve GetCurveAtIndex(this CurveLoop curveLoop, int index)
        {
            index = NormalizeIndex(curveLoop, index);
            return curveLoop.ElementAt(index);
        }

        /// <summary>
        /// Return curve at index. If index is negative, count from end
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static T GetCurveAtIndex<T>(this CurveLoop curveLoop, int index) where T : Curve
        {
            return (T)curveLoop.GetCurveAtIndex(index);
        }

        /// <summary>
        /// Return direction in wich is oriented the curve at index
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <param name="parameter"></param>
        /// <param name="normalized"></param>
        /// <returns></returns>
        public static XYZ GetExteriorDirectionAtIndex(this CurveLoop curveLoop, int index, double parameter = 0.5, bool normalized = true)
        {
            // Both a plane and closure are required, because winding order decides which side
            // counts as the exterior.
            if (!curveLoop.HasPlane())
            {
                throw new InvalidOperationException("CurveLoop is not in plane");
            }
            if (curveLoop.IsOpen())
            {
                throw new InvalidOperationException("CurveLoop is open");
            }
            XYZ curveDirection = curveLoop.GetCurveAtIndex(index).ComputeDerivatives(parameter, normalized).BasisX;
            XYZ planNormal = curveLoop.GetPlane().Normal;
            // The tangent is crossed with the normal, whose sign is flipped for clockwise loops,
            // so the result points away from the enclosed area whatever the winding. The result is
            // always normalized, whatever value `normalized` has.
            return curveDirection.CrossProduct((curveLoop.IsCounterclockwise(planNormal) ? 1 : -1) * planNormal).Normalize();
        }

        /// <summary>
        /// Return point of extremity of curveLoop
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="curveExtremity"></param>
        /// <returns></returns>
        public static XYZ GetExtremity(this CurveLoop curveLoop, CurveExtremity curveExtremity)
        {
            switch (curveExtremity)
            {
                case CurveExtremity.Start:
                    // This throws on an empty loop, because First and Last need at least one
                    // curve.
                    return curveLoop.First().GetEndPoint(0);

                case CurveExtremity.End:
                    return curveLoop.Last().GetEndPoint(1);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Return direction from exterior to interior
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <param name="parameter"></param>
        /// <param name="normalized"></param>
        /// <returns></returns>
        public static XYZ GetInteriorDirectionAtIndex(this CurveLoop curveLoop, int index, double parameter = 0.5, bool normalized = true)
        {
            return curveLoop.GetExteriorDirectionAtIndex(index, parameter, normalized).Negate();
        }

        /// <summary>
        /// Get Point of curve at extremity with index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public static XYZ GetPointAtIndex(this CurveLoop curveLoop, int index)
        {
            index = NormalizeIndex(curveLoop, index);
            int extremity = 0;
            // On an open loop, index Count addresses the end point of the last curve. Any larger
            // index is not clamped.
            if (curveLoop.IsOpen() && index >= curveLoop.NumberOfCurves())
            {
                index--;
                extremity = 1;
            }
            return curveLoop.GetCurveAtIndex(index).GetEndPoint(extremity);
        }

        /// <summary>
        /// Create new Curve loop, with the same orientation, but reorder curves
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="startIndex"></param>
        /// <returns></returns>
        public static CurveLoop GetReordered(this CurveLoop curveLoop, int startIndex)
        {
            CurveLoop reordered = new CurveLoop();
            List<Curve> curves = curveLoop.ToList();
            for (int iCurve = 0; iCurve < curves.Count; iCurve++)
            {
                int index;
                // Indices wrap once, so startIndex is expected to lie in 0..Count-1. Curve
                // directions are kept as they are.
                if (startIndex + iCurve >= curves.Count)
                {
                    index = startIndex + iCurve - curves.Count;
                }
                else
                {
                    index = startIndex + iCurve;
                }
                reordered.Append(curves[index]);
            }
            return reordered;
        }

        /// <summary>
        /// Create new Curve loop with orientation reverse
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static CurveLoop GetReversed(this CurveLoop curveLoop)
        {
            var curveLoopReverse = new CurveLoop();
            // Curves are taken in reverse order and each one is reversed, so the new loop stays
            // connected end to start.
            for (var index = curveLoop.Count() - 1; 0 <= index; index--)
            {
                var curve = curveLoop.ElementAt(index);
                if (curve is Line line)
                {
                    curveLoopReverse.Append(LineExtension.CreateReversed(line));
                }
                else
                {
                    curveLoopReverse.Append(curve.CreateReversed());
                }
            }
            return curveLoopReverse;
        }

        /// <summary>
        /// Return true if point is inside of CurveLoop
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="point"></param>
        /// <param name="projectToPlane">Should check plane or 2D</param>
        /// <returns></returns>
        public static bool IsInside(this CurveLoop curveLoop, XYZ point, bool projectToPlane = true)
        {
            // The loop is copied before any further work.
            curveLoop = CurveLoop.CreateViaCopy(curveLoop);
            if (!curveLoop.HasPlane())
            {
                throw new InvalidOperationException("curveLoop is not defined in a plane");
            }
            if (curveLoop.IsOpen())
            {
                throw new InvalidOperationException("CurveLoop is open");
            }
            var plane = curveLoop.GetPlane();
            // The point is projected onto the loop's plane, and the test from here on runs in that
            // plane.
            plane.Project(point, out point, out var distance);
            if (!projectToPlane && !distance.IsEqualTo(0))
                return false;
            // A point lying on any curve counts as inside.
            if (curveLoop.Cast<Curve>().Any(c => c.Project(point).Distance.IsEqualTo(0)))
                return true;
            // A randomized ray direction is used, so the answer on degenerate hits through a
            // vertex can vary from call to call.
            var randomDirection = (RandomHelper.NextDouble(0.25, 0.75) * plane.XVec + RandomHelper.NextDouble(0.25, 0.75) * plane.YVec).Normalize();
            var rayLine = Line.CreateUnbound(point, randomDirection);
            var paramInsideCollection = curveLoop
                .Cast<Curve>()
                .SelectMany(c => { c.Intersect(rayLine, out var i); return i is null ? Enumerable.Empty<IntersectionResult>() : i.Cast<IntersectionResult>(); })
                .Select(ir => rayLine.Project(ir.XYZPoint).Parameter)
                .Where(p => p > 0 || p.IsEqualTo(0));
            return paramInsideCollection.Count() % 2 == 1;
        }

        /// <summary>
        /// Return true if CurveLoop is a quadrilateral
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsQuadrilateral(this CurveLoop curveLoop)
        {
            if (!curveLoop.IsSimple2dShape())
                return false;
            // The shape test runs first, so only closed, planar, non-self-intersecting loops can
            // pass.
            if (curveLoop.Count() != 4) return false;
            if (!curveLoop.All(c => c is Line)) return false;
            return true;
        }

        /// <summary>
        /// Return true if not splitted, not curring and not in box cloud
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static bool IsSimple2dShape(this CurveLoop curveLoop)
        {
            if (curveLoop.IsOpen())
            {
                return false;
            }
            if (!curveLoop.HasPlane())
            {
                return false;
            }
            // Spline curves are tessellated into lines before intersection testing.
            CurveLoop simplify = CurveLoop.Create(curveLoop.SelectMany(c =>
            {
                if (c is NurbSpline || c is HermiteSpline)
                    return c.TessellateToLine();
                else
                    return new[] { c };
            }).ToArray());
            for (int index = 0; index < simplify.Count(); index++)
            {
                for (int indexBis = 0; indexBis < simplify.Count(); indexBis++)
                {
                    // A curve and its two neighbours are skipped, because neighbours always touch
                    // at their shared end points.
                    if (
                        index != simplify.NormalizeIndex(indexBis - 1)
                        && index != simplify.NormalizeIndex(indexBis)
                        && index != simplify.NormalizeIndex(indexBis + 1)
                        )
                    {
                        Curve curve1 = simplify.ElementAt(index);
                        Curve curve2 = simplify.ElementAt(indexBis);

                        // Overlap here means the curves intersect, and any crossing between
                        // non-adjacent curves rejects the shape.
                        if (curve1.Intersect(curve2, out _) == SetComparisonResult.Overlap)
                            return false;
                        var intersectionResult = curve1.Intersect(curve2);
                        if (!(intersectionResult.HasFlag(SetComparisonResult.Disjoint) || intersectionResult.HasFlag(SetComparisonResult.Overlap)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Normalize index on closed CurveLoop
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static int NormalizeIndex(this CurveLoop curveLoop, int index)
        {
            if (curveLoop.IsOpen())
                return index;
            // For example, on a closed loop of 4, index -1 becomes 3 and index 5 becomes 1.
            index %= curveLoop.Count();
            if (index < 0)
                index += curveLoop.Count();
            return index;
        }

        /// <summary>
        /// Return total Corner Number
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static int NumberOfCorner(this CurveLoop curveLoop)
        {
            // An empty loop has no corners.
            if (curveLoop.NumberOfCurves() == 0)
                return 0;
            return curveLoop.Count() + (curveLoop.IsOpen() ? 1 : 0);
        }

        /// <summary>
        /// Create sub curveloop with startIndex and count curves count
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <param name="startIndex"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public static CurveLoop SubCurveLoop(this CurveLoop curveLoop, int startIndex, int count)
        {
            CurveLoop curveLoopResult = new CurveLoop();
            // On a closed loop the range may run past the end and wrap back to the start. On an
            // open loop it must stay within the curves.
            for (var index = startIndex; index < startIndex + count; index++)
            {
                curveLoopResult.Append(curveLoop.ElementAt(curveLoop.NormalizeIndex(index)));
            }
            return curveLoopResult;
        }

        /// <summary>
        /// Create A new CurveLoop without NurbSpline
        /// </summary>
        /// <returns></returns>
        public static CurveLoop TessellateToLine(this CurveLoop curveLoop)
        {
            return CurveLoop.Create(curveLoop
                .SelectMany(c => c.TessellateToLine())
                .Cast<Curve>()
                .ToList());
        }

        /// <summary>
        /// Create CurveArray from CurveLoop.
        /// </summary>
        /// <param name="curveLoop"></param>
        /// <returns></returns>
        public static CurveArray ToCurveArray(this CurveLoop curveLoop)
        {
            var curveArray = new CurveArray();
            foreach (var curve in curveLoop)
            {
                curveArray.Append(curve);
            }
            return curveArray;
        }

        public static bool TryCreateOffset(this CurveLoop curveLoop, XYZ[] offsetDirectionArr, double[] offsetArr, out CurveLoop offsetCurveLoop)
        {
            // Every curve must be a Line, because the cast throws otherwise. The two arrays are
            // expected to have one entry per curve.
            var curveArr = curveLoop.Cast<Line>().ToArray();
            var curveOffsetArr = new Line[curveArr.Length];
            var offsetPoints = new XYZ[curveArr.Length];

            if (curveArr.Length != offsetArr.Length)
            {
                throw new ArgumentException("Invalid offsetArr Length");
            }
            if (curveLoop.IsOpen())
            {
                throw new ArgumentException("Invalid curveLoop, CurveLoop is open");
            }

            for (var i = 0; i < curveArr.Length; i++)
            {
                curveOffsetArr[i] = curveArr[i].CreateTransformed(Transform.CreateTranslation(offsetDirectionArr[i].Normalize() * offsetArr[i])) as Line;
                // The offset lines are made unbound so that neighbouring lines meet even when the
                // offset lengthens them.
                curveOffsetArr[i].MakeUnbound();
            }

            for (int index = 0; index < curveArr.Length; index++)
            {
                var indexcompute = index == 0 ? curveArr.Length - 1 : index - 1;
                var indexcompute2 = index;
                // Each new corner is where the previous offset line meets the current one.
                // Parallel or coincident neighbours have no single crossing point, so the method
                // fails.
                if (curveOffsetArr[indexcompute].Intersect(curveOffsetArr[indexcompute2], out var intersectionResultarrayTemp) != SetComparisonResult.Overlap)
                {
                    offsetCurveLoop = null;
                    return false;
                }
                offsetPoints[index] = intersectionResultarrayTemp.Cast<IntersectionResult>().First().XYZPoint;
            }

            offsetCurveLoop = new CurveLoop();
            for (var indexCurve = 0; indexCurve < curveArr.Length; indexCurve++)
            {
                var indexCurveEnd = indexCurve;
                var indexCurveStart = indexCurve != curveArr.Length - 1 ? indexCurve + 1 : 0;
                var line = Line.CreateBound(offsetPoints[indexCurveEnd], offsetPoints[indexCurveStart]);
                // If a new edge flips direction, the offset has collapsed that edge, so the method
                // fails instead of building an inverted loop.
                if (!line.Direction.IsEqualTo(curveArr[indexCurve].Direction))
                {
                    offsetCurveLoop = null;
                    return false;
                }
                offsetCurveLoop.Append(line);
            }

            return true;
        }
    }
}
