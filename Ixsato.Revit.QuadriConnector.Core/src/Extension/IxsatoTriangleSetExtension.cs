/*
 * Converts a triangle set into Revit geometry with TessellatedShapeBuilder. The set is cut by
 * Split(999) into pieces, and each piece is built as its own connected face set that aims for a
 * solid and falls back to a mesh. Triangles that fail the plane check or throw
 * ArgumentsInconsistentException are left out. Only non-null objects from results that report
 * available objects are yielded.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

internal static class IxsatoTriangleSetExtension
{
  internal static IEnumerable<GeometryObject> ToRevitGeometryObjects(this IxsatoTriangleSet triangleSet,
    Transform transform)
  {
    // ToList runs every builder before the first object is yielded, so all pieces are built even
    // if the caller stops enumerating early.
    foreach (var tesselationResult in triangleSet.Tesselate(transform).ToList())
    {
      if (!tesselationResult.AreObjectsAvailable) continue;
      foreach (var geometryObject in tesselationResult.GetGeometricalObjects().ToList())
      {
        if (geometryObject is not null) yield return geometryObject;
      }
    }
  }


  private static IEnumerable<TessellatedShapeBuilderResult> Tesselate(this IxsatoTriangleSet triangleSet,
    Transform transform)
  {
    foreach (var triangleSetSet in triangleSet.Split(999))
    {
      using TessellatedShapeBuilder builder = new()
      {
        Target = TessellatedShapeBuilderTarget.Solid,
        Fallback = TessellatedShapeBuilderFallback.Mesh
      };
      builder.OpenConnectedFaceSet(true);
      foreach (var triangle in triangleSetSet)
      {
        try
        {
          // The && chain stops at the first false result, so the remaining points are not
          // converted and the triangle is skipped.
          var curveIsInPlane = triangle.Point1.TryToXYZ(out var xyzA, transform)
                               && triangle.Point2.TryToXYZ(out var xyzB, transform)
                               && triangle.Point3.TryToXYZ(out var xyzC, transform)
                               && xyzA.ToPoint().CurveIsInPlane(Line.CreateBound(xyzB, xyzC),
                                 Plane.CreateByThreePoints(xyzA, xyzB, xyzC));

          if (curveIsInPlane)
          {
            IList<XYZ> triangleVertices = new List<XYZ>();
            triangleVertices.Add(triangle.Point1.ToXYZ(transform));
            triangleVertices.Add(triangle.Point2.ToXYZ(transform));
            triangleVertices.Add(triangle.Point3.ToXYZ(transform));

            // InvalidElementId leaves the face without a material.
            builder.AddFace(new TessellatedFace(triangleVertices, ElementId.InvalidElementId));
          }
        }
        catch (Autodesk.Revit.Exceptions.ArgumentsInconsistentException
               ex) // vertices are in line, points may be to close together
        {
          continue;
        }
      }

      builder.CloseConnectedFaceSet();
      builder.Build();
      var result = builder.GetBuildResult();

      // A piece with outcome Nothing shows an error dialog with the first issue of face set 0, but
      // its result is still yielded.
      if (result.Outcome == TessellatedShapeBuilderOutcome.Nothing)
        TaskDialog.Show("Error", result.GetIssuesForFaceSet(0).FirstOrDefault()?.ToString());
      Debug.Assert(result.Outcome != TessellatedShapeBuilderOutcome.Nothing,
        "TessellatedShapeBuilderOutcome.Nothing, Tesselation failed");

      yield return result;
    }
  }
}
