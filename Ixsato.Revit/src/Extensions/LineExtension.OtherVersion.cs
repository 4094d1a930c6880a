namespace Ixsato.Revit.Extensions
{
    using System;
    using System.Linq;
    using Autodesk.Revit.DB;
    using Core.Extensions;

    /// <summary>
    /// Extends the <see ="Line" /> class with useful methods
    /// </summary>
    public static class LineExtension
    {
        #region Methods

        /// <summary>
        /// Creates a reversed <see ="Line" />
        /// </summary>
        /// <param name="line">The original <see ="Line" /></param>
        /// <returns>A reversed <see ="Line" /></returns>
        public static Line CreateReversed(Line line)
        {
            // Swapping the endpoints keeps the same segment but flips its direction; an unbound
            // line has no endpoints, so its direction is negated around the same origin instead.
            return line.IsBound
                ? Line.CreateBound(line.GetEndPoint(1), line.GetEndPoint(0))
                : Line.CreateUnbound(line.Origin, line.Direction.Negate());
        }

        /// <summary>
        /// Extends a bound <see ="Line" />
        /// </summary>
        /// <param name="line">The original bound <see ="Line" /></param>
        /// <param name="extendedLine">The <see ="ExtendedDirection" /> of the extension</param>
        /// <param name="extendedOffset">The offset the bounds need to be extented</param>
        /// <returns>An extended <see ="Line" /></returns>
        /// <exception cref="InvalidOperationException">Line is unbound</exception>
        public static Line CreateExtended(this Line line, ExtendedDirection extendedLine, double extendedOffset)
        {
            // Endpoints exist only on a bound line, so an unbound one is rejected before any
            // geometry is read.
            if (!line.IsBound) throw new InvalidOperationException("Line is unbound");

            var origin = line.GetEndPoint(0);
            var end = line.GetEndPoint(1);

            // ExtendedDirection is treated as flags, so Begin and End can both apply in one call.
            if (extendedLine.HasFlag(ExtendedDirection.Begin))
                origin = origin + (origin - end).Normalize() * extendedOffset;

            if (extendedLine.HasFlag(ExtendedDirection.End))
                end = end + (end - origin).Normalize() * extendedOffset;

            return Line.CreateBound(origin, end);
        }

        /// <summary>
        /// Move <paramref name="line" /> with the <paramref name="offset" />.
        /// </summary>
        /// <param name="line">Line to be moved</param>
        /// <param name="offset">Offset vector</param>
        /// <returns>Moved <paramref name="line" /></returns>
        /// <remarks>This extension gives a new instance of <see cref="Line" />, the original isn't modified</remarks>
        public static Line CreateOffset(this Line line, XYZ offset)
        {
            // An unbound line keeps its direction; only its origin is shifted.
            return line.IsBound
                ? Line.CreateBound(line.GetEndPoint(0) + offset, line.GetEndPoint(1) + offset)
                : Line.CreateUnbound(line.Origin + offset, line.Direction);
        }

        /// <summary>
        /// Creates an unbound copy.
        /// </summary>
        /// <param name="line">The original <see ="Line" /></param>
        /// <returns>An unbound copy of the original <see ="Line" /></returns>
        /// <remarks>This extension gives a new instance of <see cref="Line" />, the original isn't modified</remarks>
        public static Line CreateUnboundCopy(this Line line)
        {
            // The clone is made unbound so the passed line keeps its bounds.
            var lineCopy = (Line) line.Clone();
            lineCopy.MakeUnbound();

            return lineCopy;
        }

        /// <summary>
        /// Creates a bound copy.
        /// </summary>
        /// <param name="line">The original <see ="Line" /></param>
        /// <param name="startParameter">The start parameter</param>
        /// <param name="endParameter">The end parameter</param>
        /// <returns>A bound copy of the original <see ="Line" /></returns>
        /// <remarks>This extension gives a new instance of <see cref="Line" />, the original isn't modified</remarks>
        public static Line CreateBoundCopy(this Line line, double startParameter, double endParameter)
        {
            var lineCopy = (Line) line.Clone();
            // The parameters are given in the line's own parameter space, and the clone is bounded
            // so the original stays as it was.
            lineCopy.MakeBound(startParameter, endParameter);

            return lineCopy;
        }

        /// <summary>
        /// Creates an endpoint of the line, when it's intersecting with the <paramref name="rightLine" />.
        /// </summary>
        /// <param name="leftLine">The left <see ="Line" /></param>
        /// <param name="rightLine">The right <see ="Line" /></param>
        /// <returns>The intersection endpoint</returns>
        public static XYZ IntersectPoint(this Line leftLine, Line rightLine)
        {
            // The comparison result is discarded; only the returned intersection results are read.
            leftLine.Intersect(rightLine, out var intersection);

            // Null when nothing intersects, and when more than one result comes back, such as with
            // overlapping collinear lines.
            var results = intersection?.Cast<IntersectionResult>().ToList();
            return results?.Count == 1 ? results[0].XYZPoint : null;
        }

        /// <summary>
        /// Returns whether the two lines are colinear.
        /// </summary>
        /// <param name="rightLine">The right <see ="Line" /></param>
        /// <param name="leftLine">The left <see ="Line" /></param>
        /// <returns>
        ///   <c>true</c> when <paramref name="rightLine" /> and <paramref name="leftLine" /> are colinear, otherwise <c>false</c>
        /// </returns>
        public static bool IsColinear(this Line rightLine, Line leftLine)
        {
            // Parallel directions are needed but not enough, because parallel lines can be offset
            // from each other.
            if (!rightLine.Direction.IsParallel(leftLine.Direction)) return false;

            // The right line is extended to an unbound line so that the left origin is measured
            // against the whole infinite line, not just the segment.
            using (var extendedLine = Line.CreateUnbound(rightLine.Origin, rightLine.Direction))
            {
                // A distance within 1e-8 of the infinite line puts the left origin on it, which
                // together with parallel directions makes the lines collinear.
                if (!extendedLine.Project(leftLine.Origin).Distance.IsEqualTo(0, 1e-8)) return false;
            }

            return true;
        }

        #endregion
    }
}
