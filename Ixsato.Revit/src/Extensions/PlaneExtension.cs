using Ixsato.Core.Extensions;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.Extensions;
/// <summary>
/// A static class to extend Planes.
/// </summary>
public static class PlaneExtension
{
  /// <summary>
  /// Gets the transformation.
  /// </summary>
  /// <param name="plane">The plane.</param>
  public static Transform GetTransform(this Plane plane)
  {
    // The translation is applied first so that the alignment keeps the plane origin as the
    // transform origin.
    var transform = Autodesk.Revit.DB.Transform.CreateTranslation(plane.Origin);
    return transform.Align_XVecYVec(plane.XVec, plane.YVec);
  }

  /// <summary>
  /// Determines whether a plane is coplanar to given plane.
  /// </summary>
  /// <param name="leftPlane">The first plane.</param>
  /// <param name="rightPlane">The second plane.</param>
  /// <returns>True, if the planes are coplanar, otherwise false.</returns>
  public static bool IsCoplanar(this Plane leftPlane, Plane rightPlane)
  {
    if (!IsParallel(leftPlane, rightPlane))
    {
      return false;
    }

    // Projecting the other plane's origin is enough because parallel planes share every point once
    // they share one.
    leftPlane.Project(rightPlane.Origin, out UV projectUV, out double distance);
    return distance.IsEqualTo(0d);
  }

  /// <summary>
  /// Determines whether a plane is parallel to given plane.
  /// </summary>
  /// <param name="leftPlane">The first plane.</param>
  /// <param name="rightPlane">The second plane.</param>
  /// <returns>True, if the planes are parallel, otherwise false.</returns>
  public static bool IsParallel(this Plane leftPlane, Plane rightPlane)
  {
    return XYZExtension.IsParallel(leftPlane.Normal, rightPlane.Normal);
  }

  /// <summary>
  /// Get point and distance on plane.
  /// </summary>
  /// <param name="plane">The plane.</param>
  /// <param name="point">The point to project.</param>
  /// <param name="projectPoint">The projected point on the plane.</param>
  /// <param name="distance">The distance between the point and the plane.</param>
  public static void Project(this Plane plane, XYZ point, out XYZ projectPoint, out double distance)
  {
    plane.Project(point, out UV projectUV, out distance);
    // The UV coordinates are mapped back to model space along the plane's own basis to get the 3D
    // foot point.
    projectPoint = plane.Origin + (projectUV.U * plane.XVec) + (projectUV.V * plane.YVec);
  }

  /// <summary>
  /// Implements Transform for Plane.
  /// </summary>
  /// <param name="plane">The plane.</param>
  /// <param name="transform">The transform to apply.</param>
  /// <returns>The transformed plane.</returns>
  public static Plane Transform(this Plane plane, Transform transform)
  {
    return Plane.CreateByOriginAndBasis(
        transform.OfPoint(plane.Origin),
        transform.OfVector(plane.XVec),
        transform.OfVector(plane.YVec));
  }

  /// <summary>
  /// Copy plane
  /// </summary>
  /// <param name="plane"></param>
  public static Plane Copy(this Plane plane)
  {
    // Only the normal and the origin are carried over, so XVec and YVec of the copy may differ
    // from those of the source.
    return Plane.CreateByNormalAndOrigin(plane.Normal, plane.Origin);
  }

  /// <summary>
  /// Determines whether this <see cref="Plane"/> is parallel to given <see cref="Plane"/>.
  /// </summary>
  /// <param name="planeLeft">The plane from which the extension method is applied.</param>
  /// <param name="planeRight">The plane to check the parallel condition.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>True, if this <see cref="planeLeft"/> is parallel to given <see cref="planeRight"/>, otherwise false.</returns>
  public static bool IsParallel(this Plane planeLeft, Plane planeRight, double tolerance = 0.00000001d)
  {
    // Opposite normals also count as parallel, so planes that face each other match.
    return planeLeft.Normal.IsAlmostEqualTo(planeRight.Normal, tolerance) || planeLeft.Normal.IsAlmostEqualTo(planeRight.Normal.Negate(), tolerance);
  }

  /// <summary>
  /// Determines whether this <see cref="Plane"/> is coincident to given <see cref="Plane"/>.
  /// </summary>
  /// <param name="planeLeft">The plane from which the extension method is applied.</param>
  /// <param name="planeRight">The plane to check the coincident condition.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>True, if this <see cref="planeLeft"/> is coplanar to given <see cref="planeRight"/>, otherwise false.</returns>
  public static bool IsCoplanar(this Plane planeLeft, Plane planeRight, double tolerance = 0.00000001d)
  {
    if (!IsParallel(planeLeft, planeRight, tolerance))
    {
      return false;
    }

    planeLeft.Project(planeRight.Origin, out UV projectUV, out double distance);
    if (!distance.IsEqualTo(0d, tolerance))
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Determines whether this <see cref="Plane"/> is parallel to given <see cref="Line"/>.
  /// </summary>
  /// <param name="plane">The plane from which the extension method is applied.</param>
  /// <param name="line">The line to check the parallel condition.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>True, if this <see cref="plane"/> is parallel to given <see cref="line"/>, otherwise false.</returns>
  public static bool IsParallel(this Plane plane, Line line, double tolerance = 0.00000001d)
  {
    // A line is parallel to a plane when its direction is perpendicular to the normal, so a dot
    // product near zero means parallel.
    return (plane.Normal.DotProduct(line.Direction)).IsEqualTo(0d, tolerance);
  }

  /// <summary>
  /// Determines whether this <see cref="Plane"/> is coincident to given <see cref="Line"/>.
  /// </summary>
  /// <param name="plane">The plane from which the extension method is applied.</param>
  /// <param name="line">The line to check the coincident condition.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>True, if this <see cref="plane"/> is coincident to given <see cref="line"/>, otherwise false.</returns>
  public static bool IsCoincident(this Plane plane, Line line, double tolerance = 0.00000001d)
  {
    if (!IsParallel(plane, line, tolerance))
    {
      return false;
    }

    plane.Project(line.Origin, out UV projectUV, out double distance);
    if (!distance.IsEqualTo(0d, tolerance))
    {
      return false;
    }
    return true;
  }

  /// <summary>
  /// Obtains the intersection of this <see cref="Plane"/> and given <see cref="Line"/>.
  /// </summary>
  /// <param name="plane">The plane from which the extension method is applied.</param>
  /// <param name="line">The line to check for intersection.</param>
  /// <param name="result">The <see cref="PlaneIntersectionResult"/>.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>The <see cref="PlaneIntersectionResultType"/>.</returns>
  public static PlaneIntersectionResultType Intersect(this Plane plane, Line line, out PlaneIntersectionResult result, double tolerance = 0.00000001d)
  {
    Line clonedLine = (Line)line.Clone();
    // Coincidence is tested before parallelism because a line lying in the plane is also parallel
    // and would otherwise be reported as no intersection.
    if (plane.IsCoincident(line, tolerance))
    {
      result = new PlaneIntersectionResult(PlaneIntersectionResultType.Coincicent, clonedLine);
      return result.IntersectionResultType;
    }

    if (plane.IsParallel(line, tolerance))
    {
      result = new PlaneIntersectionResult();
      return result.IntersectionResultType;
    }

    // The clone is unbound so that parameters 0 and 1 can be evaluated on an unbound curve; the
    // input line itself is left unmodified.
    clonedLine.MakeUnbound();
    plane.Project(clonedLine.Evaluate(0d, false), out XYZ p0, out double _);
    plane.Project(clonedLine.Evaluate(1d, false), out XYZ p1, out double _);
    // Two points on the line that project to the same foot point mean the line runs along the
    // normal, so that foot point is the intersection.
    if (p0.IsEqualTo(p1))
    {
      if (line.IsBound && !line.Project(p0).Distance.IsEqualTo(0d))
      {
        result = new PlaneIntersectionResult();
        return result.IntersectionResultType;
      }

      result = new PlaneIntersectionResult(PlaneIntersectionResultType.Point, p0);
      return result.IntersectionResultType;
    }

    // The projected line and the original line lie in one plane through the line, and they cross
    // where the line meets the plane.
    var projectLine = Line.CreateUnbound(p0, p1 - p0);
    XYZ intersectPoint = projectLine.IntersectPoint(clonedLine);
    // For a bound line, an intersection beyond its ends is reported as none.
    if (line.IsBound)
    {
      if (!line.Project(intersectPoint).Distance.IsEqualTo(0d))
      {
        result = new PlaneIntersectionResult();
        return result.IntersectionResultType;
      }
    }

    result = new PlaneIntersectionResult(PlaneIntersectionResultType.Point, intersectPoint);
    return result.IntersectionResultType;
  }

  /// <summary>
  /// Obtains the intersection of this <see cref="Plane"/> and given <see cref="Plane"/>.
  /// </summary>
  /// <param name="planeLeft">The plane from which the extension method is applied.</param>
  /// <param name="planeRight">The plane to intersect.</param>
  /// <param name="result">The <see cref="PlaneIntersectionResult"/>.</param>
  /// <param name="tolerance">Use this parameter to specific a tolerance.</param>
  /// <returns>The <see cref="PlaneIntersectionResultType"/>.</returns>
  public static PlaneIntersectionResultType Intersect(this Plane planeLeft, Plane planeRight, out PlaneIntersectionResult result, double tolerance = 0.00000001d)
  {
    if (planeLeft.IsCoplanar(planeRight, tolerance))
    {
      result = new PlaneIntersectionResult(PlaneIntersectionResultType.Coplanar, planeLeft.Copy());
      return result.IntersectionResultType;
    }

    if (planeLeft.IsParallel(planeRight, tolerance))
    {
      result = new PlaneIntersectionResult();
      return result.IntersectionResultType;
    }

    // The cross product of the two normals lies in both planes, giving the direction of their
    // intersection line.
    XYZ planeIntersectDirection = planeLeft.Normal.CrossProduct(planeRight.Normal);
    // This direction lies in the left plane and is perpendicular to the intersection, so a line
    // along it from the left origin must cross the right plane.
    XYZ lineDirection = planeIntersectDirection.CrossProduct(planeLeft.Normal);
    var unboundLine = Line.CreateUnbound(planeLeft.Origin, lineDirection);
    _ = planeRight.Intersect(unboundLine, out PlaneIntersectionResult intersectPoint, tolerance);
    if (intersectPoint.IntersectionResultType != PlaneIntersectionResultType.Point)
    {
      result = new PlaneIntersectionResult();
      return result.IntersectionResultType;
    }

    // One point on both planes plus the shared direction defines the whole intersection line.
    result = new PlaneIntersectionResult(PlaneIntersectionResultType.Line, Line.CreateUnbound(intersectPoint.IntersectionPoint, planeIntersectDirection));
    return result.IntersectionResultType;

  }
}
