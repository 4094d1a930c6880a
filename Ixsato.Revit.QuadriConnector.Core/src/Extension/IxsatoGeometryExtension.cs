using System.Collections.Generic;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

/// <summary>
/// Point and triangle-set members the tessellation of <see cref="IxsatoTriangleSetExtension"/> uses.
/// </summary>
internal static class IxsatoGeometryExtension
{
  /// <summary>
  /// False for a point whose coordinates are not all finite numbers.
  /// </summary>
  public static bool TryToXYZ(this IxsatoPoint ixsatoPoint, out XYZ xyz, Transform transform = null)
  {
    if (ixsatoPoint is null || double.IsNaN(ixsatoPoint.X + ixsatoPoint.Y + ixsatoPoint.Z) || double.IsInfinity(ixsatoPoint.X + ixsatoPoint.Y + ixsatoPoint.Z))
    {
      xyz = null;
      return false;
    }

    xyz = ixsatoPoint.ToXYZ(transform);
    return true;
  }

  public static Autodesk.Revit.DB.Point ToPoint(this XYZ xyz) => Autodesk.Revit.DB.Point.Create(xyz);

  /// <summary>
  /// True when the point and both ends of the curve lie in the plane.
  /// </summary>
  public static bool CurveIsInPlane(this Autodesk.Revit.DB.Point point, Curve curve, Plane plane)
  {
    double Distance(XYZ p) => System.Math.Abs(plane.Normal.DotProduct(p - plane.Origin));
    return Distance(point.Coord) < AppConstants.FeetToMillimeter
           && Distance(curve.GetEndPoint(0)) < AppConstants.FeetToMillimeter
           && Distance(curve.GetEndPoint(1)) < AppConstants.FeetToMillimeter;
  }

  /// <summary>
  /// The triangles of the set in consecutive sets of at most <paramref name="size"/> triangles.
  /// </summary>
  internal static IEnumerable<IxsatoTriangleSet> Split(this IxsatoTriangleSet triangleSet, int size)
  {
    for (var index = 0; index < triangleSet.Count; index += size)
    {
      yield return new IxsatoTriangleSet(triangleSet.Skip(index).Take(size));
    }
  }
}
