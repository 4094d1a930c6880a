/*
 * Turns one triangle into a three-element list of Revit points in the order Point1, Point2,
 * Point3, each mapped through the given transform.
 */
using System.Collections.Generic;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

internal static class IxsatoTriangleExtension
{
  internal static IList<XYZ> ToXYZList(this IxsatoTriangle triangle, Transform transform)
  {
    List<XYZ> triangleVertices = new()
    {
      triangle.Point1.ToXYZ(transform),
      triangle.Point2.ToXYZ(transform),
      triangle.Point3.ToXYZ(transform)
    };

    return triangleVertices;
  }
}
