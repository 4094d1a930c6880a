/*
 * Converts Revit points into NDAPI_Point values, first passing each point through a given
 * transform, so X, Y and Z come out in the transform's target coordinate system.
 */
using System.Collections.Generic;
using System.Linq;

using Autodesk.Revit.DB;

using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class QuadriHelper
{
  #region Methods

  private static NDAPI_Point ConvertToQuadryPoints(this XYZ xyz) => new(xyz.X, xyz.Y, xyz.Z);
  #endregion

  #region Public methods

  /// <summary>
  /// The Select is deferred: points are transformed only when the result is enumerated, and each
  /// new enumeration repeats the work.
  /// </summary>
  public static IEnumerable<NDAPI_Point> ConvertToQuadryPoints(this IEnumerable<XYZ> collectionOfPoint, Transform transform) => collectionOfPoint
    .Select(xyz => transform.OfPoint(xyz).ConvertToQuadryPoints());
  #endregion
}
