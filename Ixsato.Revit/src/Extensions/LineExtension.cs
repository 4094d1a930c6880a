using System;
using System.Collections.Generic;
using System.Linq;

using Ixsato.Core.Extensions;

namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class to extend Lines.
/// </summary>
public static class LineExtension
{
  /// <summary>
  /// Creates a line with the opposite direction.
  /// </summary>
  /// <param name="line">The original line.</param>
  /// <returns>The new line.</returns>
  public static Line CreateReversed(Line line)
  {
    if (line.IsBound)
    {
      // Swapping the end points reverses a bound line while keeping its length and its location.
      return Line.CreateBound(line.GetEndPoint(1), line.GetEndPoint(0));
    }
    // An unbound line has no end points, so only the direction is negated and the origin stays.
    return Line.CreateUnbound(line.Origin, line.Direction.Negate());
  }

  /// <summary>
  /// Extends the line.
  /// </summary>
  /// <param name="line">The original line.</param>
  /// <param name="extendedLine">Use this parameter to specify direction of extention.</param>
  /// <param name="extendedOffset">Use this parameter to specify offset.</param>
  /// <returns>The new line.</returns>
  /// <exception cref="System.InvalidOperationException">Thrown when the line is unbound.</exception>
  public static Line CreateExtended(this Line line, ExtendedDirection extendedLine, double extendedOffset)
  {
    // Extension needs end points to move, so unbound lines are rejected.
    if (!line.IsBound)
    {
      throw new InvalidOperationException("Line is unbound");
    }

    XYZ p0 = line.GetEndPoint(0);
    XYZ p1 = line.GetEndPoint(1);
    // Flags can be combined; with Begin and End both set, each end moves by extendedOffset. For
    // example, a line of length 10 extended by 2 at both ends ends up 14 long.
    if (extendedLine.HasFlag(ExtendedDirection.Begin))
    {
      p0 += (p0 - p1).Normalize() * extendedOffset;
    }
    if (extendedLine.HasFlag(ExtendedDirection.End))
    {
      // This direction uses p0, which may already have moved, but the direction is unchanged
      // because p0 only moved along the line.
      p1 += (p1 - p0).Normalize() * extendedOffset;
    }
    return Line.CreateBound(p0, p1);
  }

  /// <summary>
  /// Creates an offset line.
  /// </summary>
  /// <param name="line">The original line.</param>
  /// <param name="offset">Use this parameter to specify a vector to move the original line by.</param>
  /// <returns>The new line.</returns>
  public static Line CreateOffset(this Line line, XYZ offset)
  {
    if (line.IsBound)
    {
      return Line.CreateBound(line.GetEndPoint(0) + offset, line.GetEndPoint(1) + offset);
    }
    return Line.CreateUnbound(line.Origin + offset, line.Direction);
  }

  /// <summary>
  /// Creates an unbound copy of the line.
  /// </summary>
  /// <param name="line">The original line.</param>
  /// <returns>The new line.</returns>
  public static Line CreateUnboundCopy(this Line line)
  {
    var clone = (Line)line.Clone();
    clone.MakeUnbound();
    return clone;
  }

  /// <summary>
  /// Creates a copy line of a given bounds.
  /// </summary>
  /// <param name="line">The original line.</param>
  /// <param name="startParameter">Start parameter of the line.</param>
  /// <param name="endParameter">End parameter of the line.</param>
  /// <returns>The new line.</returns>
  public static Line CreateBoundCopy(this Line line, double startParameter, double endParameter)
  {
    var clone = (Line)line.Clone();
    clone.MakeBound(startParameter, endParameter);
    return clone;
  }

  /// <summary>
  /// Finds intersect point of two lines.
  /// </summary>
  /// <param name="leftLine">The first line.</param>
  /// <param name="rightLine">The second line.</param>
  /// <returns>The single intersection point, otherwise null.</returns>
  public static XYZ IntersectPoint(this Line leftLine, Line rightLine)
  {
    // Detailed results are needed to obtain overlap points, and the call may return null when the
    // lines do not intersect.
    IList<CurveOverlapPoint> overLapPoints = leftLine.Intersect(rightLine, CurveIntersectResultOption.Detailed)?.GetOverlaps();

    if (overLapPoints is null)
    {
      return null;
    }

    // Several overlap points, such as collinear overlapping lines, give null just as no overlap
    // does, because only a single overlap point is returned.
    return overLapPoints.Count == 1 ? overLapPoints[0]?.Point : null;
  }

  /// <summary>
  /// Determines whether this line is colinear with given line.
  /// </summary>
  /// <param name="rightLine">The first line.</param>
  /// <param name="leftLine">The second line.</param>
  /// <returns>True if colinear, otherwise false.</returns>
  public static bool IsColinear(this Line rightLine, Line leftLine)
  {
    if (!XYZExtension.IsParallel(rightLine.Direction, leftLine.Direction))
    {
      return false;
    }

    using Line rightLineUnbound = Line.CreateUnbound(rightLine.Origin, rightLine.Direction);
    // Origins at zero distance from the infinite line, together with parallel directions, mean
    // both lines lie on one infinite line.
    if (!rightLineUnbound.Project(leftLine.Origin).Distance.IsEqualTo(0d))
    {
      return false;
    }

    return true;
  }
}
