/*
 * Small geometric checks on Revit XYZ values, used internally to test three points or a scalar
 * against a fixed tolerance.
 */
using Ixsato.Core.Extensions;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

public static class ElementExtension
{
  public static BoundingBoxXYZ GetSectionBoundingBoxFromScopeBox(this Element scopeBox)
  {
    return null;
  }

  internal static bool AreaIsInPlane(XYZ xyz1, XYZ xyz2, XYZ xyz3)
  {
    var (v1, v2) = (xyz2 - xyz1, xyz3 - xyz1);
    var vC = v1.CrossProduct(v2);
    var crossProductResult = vC.GetLength();

    return IsWithinTolerance(crossProductResult);
  }

  internal static bool IsWithinTolerance(double a)
  {
    // Zero fails this test, so three exactly coincident or collinear points, whose cross product
    // has length 0, make AreaIsInPlane return false.
    return a > 0 && a < 0.00000001;
  }

  internal static bool IsPerpendicular(XYZ vector)
  {
    return (vector.X * vector.Y + vector.Y * vector.Z + vector.Z * vector.X).IsEqualTo(0.0);
  }
}
