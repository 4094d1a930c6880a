/*
 * Extension methods on Revit's BoundingBoxXYZ that find centers and corners, measure volume, test
 * overlap and containment, merge boxes, grow them and turn them into outlines or solids. Min and
 * Max are always read in the box's local coordinates. Methods with applyTransform map their
 * results through the box's Transform into model space. Intersect builds solids with ToSolid,
 * ToOutline reuses GetCorners, and GetVolume and ToSolid rely on the X/Y/ZLength helpers.
 */
using Ixsato.Core.Extensions;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
  public static class BoundingBoxXYZExtension
  {
    /// <summary>
    /// Averages Min and Max in local coordinates, then maps the point through Transform unless
    /// applyTransform is false. For Min (0,0,0), Max (2,4,6) and an identity transform this gives
    /// (1,2,3).
    /// </summary>
    public static XYZ GetCenter(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
    {
      XYZ centerXYZ = (boundingBoxXYZ.Max + boundingBoxXYZ.Min) / 2;

      if (applyTransform)
        centerXYZ = boundingBoxXYZ.Transform.OfPoint(centerXYZ);

      return centerXYZ;
    }

    /// <summary>
    /// Lazily yields eight corners: Min and the three points that take one coordinate from Max,
    /// then Max and the three that take one coordinate from Min. Each enumeration recomputes them.
    /// </summary>
    public static IEnumerable<XYZ> GetCorners(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
    {
      Transform transform = applyTransform ? boundingBoxXYZ.Transform : Transform.Identity;

      yield return transform.OfPoint(boundingBoxXYZ.Min);
      yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(x: boundingBoxXYZ.Max.X));
      yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(y: boundingBoxXYZ.Max.Y));
      yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(z: boundingBoxXYZ.Max.Z));

      yield return transform.OfPoint(boundingBoxXYZ.Max);
      yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(x: boundingBoxXYZ.Min.X));
      yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(y: boundingBoxXYZ.Min.Y));
      yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(z: boundingBoxXYZ.Min.Z));
    }

    /// <summary>
    /// Uses local Min and Max directly, so Transform plays no part. An axis with Max below Min
    /// gives a negative length, which can make the product negative.
    /// </summary>
    public static double GetVolume(this BoundingBoxXYZ boundingBoxXYZ)
    {
      return boundingBoxXYZ.XLength() * boundingBoxXYZ.YLength() * boundingBoxXYZ.ZLength();
    }

    /// <summary>
    /// Builds a transformed solid for each box and intersects them with Revit's boolean operation.
    /// A null result, or a volume that IsEqualTo treats as zero, returns false because null ==
    /// false is false.
    /// </summary>
    public static bool Intersect(this BoundingBoxXYZ left, BoundingBoxXYZ right)
    {
      Solid intersect = BooleanOperationsUtils.ExecuteBooleanOperation(left.ToSolid(), right.ToSolid(), BooleanOperationsType.Intersect);
      return intersect?.Volume.IsEqualTo(0) == false;
    }

    /// <summary>
    /// Compares against local Min and Max without applying Transform. The inequalities are strict,
    /// so a point lying on a face counts as outside.
    /// </summary>
    public static bool IsInside(this BoundingBoxXYZ boundingBoxXYZ, XYZ xyz)
    {
      return
        boundingBoxXYZ.Min.X < xyz.X &&
        boundingBoxXYZ.Min.Y < xyz.Y &&
        boundingBoxXYZ.Min.Z < xyz.Z &&
        xyz.X < boundingBoxXYZ.Max.X &&
        xyz.Y < boundingBoxXYZ.Max.Y &&
        xyz.Z < boundingBoxXYZ.Max.Z;
    }

    /// <summary>
    /// Expresses every box in the frame of the given transform, or the identity when it is null.
    /// Each box's eight corners go through transform.Inverse times the box's own Transform, and
    /// their extremes become the new Min and Max. For example, identity boxes (0,0,0)-(1,1,1) and
    /// (2,0,0)-(3,1,1) merge to (0,0,0)-(3,1,1).
    /// </summary>
    public static BoundingBoxXYZ Merge(this IEnumerable<BoundingBoxXYZ> boundingBoxCollection, Transform transform = null)
    {
      if (transform is null)
        transform = Transform.Identity;

      BoundingBoxXYZ mergeBoundingBoxXYZ = new BoundingBoxXYZ
      {
        Transform = transform,
      };
      double minX = double.PositiveInfinity;
      double minY = double.PositiveInfinity;
      double minZ = double.PositiveInfinity;
      double maxX = double.NegativeInfinity;
      double maxY = double.NegativeInfinity;
      double maxZ = double.NegativeInfinity;

      foreach (BoundingBoxXYZ boundingBoxXYZ in boundingBoxCollection)
      {
        // Maps from the box's local frame to model space, then into the merged box's local frame.
        Transform currentTransform = transform.Inverse * boundingBoxXYZ.Transform;
        foreach (XYZ p in new XYZ[]{
                      new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z),
                    new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Max.Z),
                    new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z),
                    new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Max.Z),
                    new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z),
                    new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Max.Z),
                    new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z),
                    new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Max.Z) }.Select(p => currentTransform.OfPoint(p)))
        {
          if (p.X < minX)
            minX = p.X;
          if (p.Y < minY)
            minY = p.Y;
          if (p.Z < minZ)
            minZ = p.Z;
          if (maxX < p.X)
            maxX = p.X;
          if (maxY < p.Y)
            maxY = p.Y;
          if (maxZ < p.Z)
            maxZ = p.Z;
        }
      }

      // An empty collection leaves the infinite seeds untouched. They are reset here, so the
      // result is a degenerate box at the origin.
      if (minX == double.PositiveInfinity)
        minX = 0;
      if (minY == double.PositiveInfinity)
        minY = 0;
      if (minZ == double.PositiveInfinity)
        minZ = 0;
      if (maxX == double.NegativeInfinity)
        maxX = 0;
      if (maxY == double.NegativeInfinity)
        maxY = 0;
      if (maxZ == double.NegativeInfinity)
        maxZ = 0;
      mergeBoundingBoxXYZ.Min = new XYZ(minX, minY, minZ);
      mergeBoundingBoxXYZ.Max = new XYZ(maxX, maxY, maxZ);

      return mergeBoundingBoxXYZ;
    }

    /// <summary>
    /// Wraps the possibly transformed corners in an axis-aligned Outline, so a rotated box yields
    /// an outline larger than the box itself.
    /// </summary>
    public static Outline ToOutline(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
    {
      // corners is a lazy sequence, so each of the six Min and Max calls below enumerates it
      // again.
      IEnumerable<XYZ> corners = boundingBoxXYZ.GetCorners(applyTransform);
      return new Outline(
        new XYZ(corners.Min(c => c.X), corners.Min(c => c.Y), corners.Min(c => c.Z)),
        new XYZ(corners.Max(c => c.X), corners.Max(c => c.Y), corners.Max(c => c.Z)));
    }

    /// <summary>
    /// Draws the bottom rectangle at Min.Z in local coordinates, moves it with the chosen
    /// transform, then extrudes it along that transform's Z axis by the box's Z length.
    /// </summary>
    public static Solid ToSolid(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
    {
      var transform = applyTransform ? boundingBoxXYZ.Transform : Transform.Identity;
      var height = boundingBoxXYZ.ZLength();
      var loop = CurveLoop.Create(new List<Curve>
      {
        Line.CreateBound(new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z), new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z)),
        Line.CreateBound(new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z), new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z)),
        Line.CreateBound(new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z), new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z)),
        Line.CreateBound(new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z), new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z))
      });
      loop.Transform(transform);
      return GeometryCreationUtilities.CreateExtrusionGeometry(new List<CurveLoop> { loop }, transform.BasisZ, height);
    }

    /// <summary>
    /// Moves Min down and Max up by the same offset on every axis. The Transform is copied
    /// unchanged, so the offsets apply in local coordinates. An offset of 0.5 turns (0,0,0)-(1,1,1)
    /// into (-0.5,-0.5,-0.5)-(1.5,1.5,1.5), and a negative offset shrinks the box.
    /// </summary>
    public static BoundingBoxXYZ Widen(this BoundingBoxXYZ boundingBoxXYZ, double offset)
    {
      return new BoundingBoxXYZ
      {
        Min = new XYZ(boundingBoxXYZ.Min.X - offset, boundingBoxXYZ.Min.Y - offset, boundingBoxXYZ.Min.Z - offset),
        Max = new XYZ(boundingBoxXYZ.Max.X + offset, boundingBoxXYZ.Max.Y + offset, boundingBoxXYZ.Max.Z + offset),
        Enabled = boundingBoxXYZ.Enabled,
        Transform = boundingBoxXYZ.Transform,
      };
    }

    /// <summary>
    /// Like the uniform overload, but each face gets its own offset. Offsets left at 0 keep that
    /// face where it was.
    /// </summary>
    public static BoundingBoxXYZ Widen(this BoundingBoxXYZ boundingBoxXYZ, double xOffsetMin = 0, double xOffsetMax = 0, double yOffsetMin = 0, double yOffsetMax = 0, double zOffsetMin = 0, double zOffsetMax = 0)
    {
      return new BoundingBoxXYZ
      {
        Min = new XYZ(boundingBoxXYZ.Min.X - xOffsetMin, boundingBoxXYZ.Min.Y - yOffsetMin, boundingBoxXYZ.Min.Z - zOffsetMin),
        Max = new XYZ(boundingBoxXYZ.Max.X + xOffsetMax, boundingBoxXYZ.Max.Y + yOffsetMax, boundingBoxXYZ.Max.Z + zOffsetMax),
        Enabled = boundingBoxXYZ.Enabled,
        Transform = boundingBoxXYZ.Transform,
      };
    }

    /// <summary>
    /// Negative when Max lies below Min on this axis, and the Y and Z helpers follow the same rule.
    /// </summary>
    public static double XLength(this BoundingBoxXYZ boundingBoxXYZ)
    {
      return boundingBoxXYZ.Max.X - boundingBoxXYZ.Min.X;
    }

    public static double YLength(this BoundingBoxXYZ boundingBoxXYZ)
    {
      return boundingBoxXYZ.Max.Y - boundingBoxXYZ.Min.Y;
    }

    public static double ZLength(this BoundingBoxXYZ boundingBoxXYZ)
    {
      return boundingBoxXYZ.Max.Z - boundingBoxXYZ.Min.Z;
    }
  }
}
