/*
 * Converts each polyline point through the transform into Revit geometry, yielding a Point or a
 * PolyLine, and reports any PolyLine.Create exception in dialogs.
 */
using System;
using System.Collections.Generic;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

internal static class IxsatoPolylineExtension
{
  /// <summary>
  /// A single point becomes a Point; two or more become a PolyLine. An empty polyline goes to
  /// PolyLine.Create.
  /// </summary>
  internal static IEnumerable<GeometryObject> ToRevitGeometryObjects(this IxsatoPolyline polyline,
    Transform transform)
  {
    List<XYZ> coordinates = new();
    foreach (var ixsatoPoint in polyline)
      coordinates.Add(ixsatoPoint.ToXYZ(transform));

    if (coordinates.Count == 1)
      yield return Autodesk.Revit.DB.Point.Create(coordinates[0]);
    else
    {
      PolyLine polyLine = null;
      try
      {
        polyLine = PolyLine.Create(coordinates);
      }
      catch (Exception exception)
      {
        TaskDialog.Show("Error", exception.ToString());
        TaskDialog.Show("Error", exception.InnerException?.ToString());
      }

      // A failed create leaves polyLine null, so the caller gets no object for this polyline
      // instead of an exception.
      if (polyLine is not null) yield return polyLine;
    }
  }
}
