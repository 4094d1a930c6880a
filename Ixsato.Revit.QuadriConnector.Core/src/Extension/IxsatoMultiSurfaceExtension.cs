/*
 * Turns a multi-surface into Revit geometry by converting each of its triangle sets in turn with
 * the same transform and yielding every resulting object lazily to the caller.
 */
using System.Collections.Generic;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

internal static class IxsatoMultiSurfaceExtension
{
  internal static IEnumerable<GeometryObject> ToRevitGeometryObjects(this IxsatoMultiSurface multiSurface,
    Transform transform)
  {
    foreach (var triangleSet in multiSurface)
      foreach (var goGo in triangleSet.ToRevitGeometryObjects(transform).ToList())
        yield return goGo;
  }
}
