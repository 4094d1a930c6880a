/*
 * Converts Ixsato points into Revit XYZ coordinates, optionally mapped through a transform; the
 * sequence overload applies the single-point conversion lazily to each element.
 */
using System.Collections.Generic;
using System.Linq;
using Ixsato.Quadri.TaskConnector.Geometry;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Extension;

public static class IxsatoPointExtension
{
  public static XYZ ToXYZ(this IxsatoPoint ixsatoPoint, Transform transform = null)
  {
    var xyz = new XYZ(ixsatoPoint.X, ixsatoPoint.Y, ixsatoPoint.Z);

    // A null transform keeps the coordinates as given; otherwise OfPoint maps them.
    return transform is null ? xyz : transform.OfPoint(xyz);
  }

  public static IEnumerable<XYZ> ToXYZ(this IEnumerable<IxsatoPoint> ixsatoPoints, Transform transform = null)
  {
    return ixsatoPoints.Select(p => p.ToXYZ(transform));
  }
}
