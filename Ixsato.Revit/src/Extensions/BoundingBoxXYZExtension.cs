/*
 * Computes geometry from a Revit BoundingBoxXYZ: its center, corners, volume, solid and outline
 * forms, point containment, overlap with another box, widened copies, and the merge of many boxes
 * into one. GetCenter, GetCorners, ToOutline and ToSolid work in model coordinates through the
 * box's Transform by default, or in its local coordinates when applyTransform is false. Intersect
 * builds solids with ToSolid and intersects them with the Revit boolean utilities, ToOutline reads
 * the corners from GetCorners, and GetVolume and ToSolid use the XLength, YLength and ZLength
 * helpers. Every method returns new objects and leaves the input box unchanged.
 */
using System.Linq;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using Ixsato.Core.Extensions;

namespace Ixsato.Revit.Extensions
{
   public static class BoundingBoxXYZExtension
   {
      /// <summary>
      /// Averages Min and Max in local coordinates and maps the midpoint through Transform only
      /// when applyTransform is true; e.g. Min (0,0,0) and Max (2,4,6) give (1,2,3) before the
      /// transform.
      /// </summary>
      public static XYZ GetCenter(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
      {
         var center = (boundingBoxXYZ.Max + boundingBoxXYZ.Min) / 2;
         return applyTransform
                   ? boundingBoxXYZ.Transform.OfPoint(center)
                   : center;
      }

      /// <summary>
      /// Yields eight corners lazily: Min, three points that Modify derives from Min with the X, Y
      /// or Z of Max, then Max and the matching three from Max with Min's values. Each enumeration
      /// re-reads the box and recomputes the points.
      /// </summary>
      public static IEnumerable<XYZ> GetCorners(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
      {
         var transform = applyTransform
                            ? boundingBoxXYZ.Transform
                            : Transform.Identity;
         yield return transform.OfPoint(boundingBoxXYZ.Min);
         yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(boundingBoxXYZ.Max.X));
         yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(y: boundingBoxXYZ.Max.Y));
         yield return transform.OfPoint(boundingBoxXYZ.Min.Modify(z: boundingBoxXYZ.Max.Z));
         yield return transform.OfPoint(boundingBoxXYZ.Max);
         yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(boundingBoxXYZ.Min.X));
         yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(y: boundingBoxXYZ.Min.Y));
         yield return transform.OfPoint(boundingBoxXYZ.Max.Modify(z: boundingBoxXYZ.Min.Z));
      }

      /// <summary>
      /// Multiplies the three local edge lengths, so the Transform has no effect; the sign follows
      /// those lengths, e.g. lengths -1, 2 and 3 give -6.
      /// </summary>
      public static double GetVolume(this BoundingBoxXYZ boundingBoxXYZ)
      {
         return boundingBoxXYZ.XLength() * boundingBoxXYZ.YLength() * boundingBoxXYZ.ZLength();
      }

      /// <summary>
      /// Both boxes become solids in model coordinates through ToSolid's default and are
      /// intersected by the Revit boolean utility. The boxes count as overlapping only when that
      /// result exists and IsEqualTo does not find its volume equal to zero; the ?. together with
      /// == false turns a null result into false instead of throwing.
      /// </summary>
      public static bool Intersect(this BoundingBoxXYZ left, BoundingBoxXYZ right)
      {
         Solid volume = BooleanOperationsUtils.ExecuteBooleanOperation(left.ToSolid(), right.ToSolid(),
                                                                       BooleanOperationsType.Intersect);

         // check for disjoint solids
         return volume?.Volume.IsEqualTo(0.0) == false;
      }

      /// <summary>
      /// Uses strict comparisons in local coordinates, so a point lying on a face, edge or corner
      /// is outside, and the point is not mapped through Transform. E.g. with Min (0,0,0) and Max
      /// (1,1,1), (0.5,0.5,0.5) is inside and (0,0.5,0.5) is not.
      /// </summary>
      public static bool IsInside(this BoundingBoxXYZ boundingBoxXYZ, XYZ xyz)
      {
         return (boundingBoxXYZ.Min.X < xyz.X)
             && (boundingBoxXYZ.Min.Y < xyz.Y)
             && (boundingBoxXYZ.Min.Z < xyz.Z)
             && (xyz.X < boundingBoxXYZ.Max.X)
             && (xyz.Y < boundingBoxXYZ.Max.Y)
             && (xyz.Z < boundingBoxXYZ.Max.Z);
      }

      /// <summary>
      /// Merge a bounding box collection in one bounding box
      /// </summary>
      /// <param name="boundingBoxCollection"></param>
      /// <param name="transform">Reference transform. The result bounding box will have this transform.</param>
      /// <returns>one bounding box</returns>
      public static BoundingBoxXYZ Merge(this IEnumerable<BoundingBoxXYZ> boundingBoxCollection, Transform transform = null)
      {
         // Without a reference transform the merged box is expressed in model coordinates through
         // the identity.
         if (transform is null)
         {
            transform = Transform.Identity;
         }

         var result = new BoundingBoxXYZ { Transform = transform };

         // The extremes start at opposite infinities so that the first corner seen replaces them;
         // they stay infinite only when no corner is processed.
         var minX = double.PositiveInfinity;
         var minY = double.PositiveInfinity;
         var minZ = double.PositiveInfinity;

         var maxX = double.NegativeInfinity;
         var maxY = double.NegativeInfinity;
         var maxZ = double.NegativeInfinity;

         foreach (var bounding in boundingBoxCollection)
         {
            // Maps a box's local points into the result's frame: first through the box's own
            // Transform into model space, then through the inverse of the reference transform.
            // E.g. with an identity reference, a box translated by (10,0,0) contributes corners
            // shifted by 10 in X.
            var currentTransform = transform.Inverse * bounding.Transform;

            // All eight corners are mapped because, once a box is rotated relative to the
            // reference frame, its extreme coordinates can come from any corner and not only from
            // Min or Max.
            var corners = new XYZ[]
            {
               new XYZ(bounding.Min.X, bounding.Min.Y, bounding.Min.Z),
               new XYZ(bounding.Min.X, bounding.Min.Y, bounding.Max.Z),
               new XYZ(bounding.Min.X, bounding.Max.Y, bounding.Min.Z),
               new XYZ(bounding.Min.X, bounding.Max.Y, bounding.Max.Z),

               new XYZ(bounding.Max.X, bounding.Min.Y, bounding.Min.Z),
               new XYZ(bounding.Max.X, bounding.Min.Y, bounding.Max.Z),
               new XYZ(bounding.Max.X, bounding.Max.Y, bounding.Min.Z),
               new XYZ(bounding.Max.X, bounding.Max.Y, bounding.Max.Z),
            }.Select(p => currentTransform.OfPoint(p));

            // Each axis is updated on its own, so the result is the axis-aligned hull of all
            // mapped corners; for rotated boxes it can enclose space that no input box covers.
            foreach (var corner in corners)
            {

               if (corner.X < minX)
               {
                  minX = corner.X;
               }

               if (corner.Y < minY)
               {
                  minY = corner.Y;
               }

               if (corner.Z < minZ)
               {
                  minZ = corner.Z;
               }

               if (maxX < corner.X)
               {
                  maxX = corner.X;
               }

               if (maxY < corner.Y)
               {
                  maxY = corner.Y;
               }

               if (maxZ < corner.Z)
               {
                  maxZ = corner.Z;
               }
            }
         }

         // An empty collection leaves all six extremes at infinity, so it yields a degenerate box
         // with Min and Max both at the origin.
         if (minX == double.PositiveInfinity)
         {
            minX = 0;
         }

         if (minY == double.PositiveInfinity)
         {
            minY = 0;
         }

         if (minZ == double.PositiveInfinity)
         {
            minZ = 0;
         }

         if (maxX == double.NegativeInfinity)
         {
            maxX = 0;
         }

         if (maxY == double.NegativeInfinity)
         {
            maxY = 0;
         }

         if (maxZ == double.NegativeInfinity)
         {
            maxZ = 0;
         }

         // Min and Max are coordinates in the frame of the reference transform already assigned to
         // the result.
         result.Min = new XYZ(minX, minY, minZ);
         result.Max = new XYZ(maxX, maxY, maxZ);
         return result;
      }

      /// <summary>
      /// Outline has no transform, so the result is the axis-aligned box around the eight corners:
      /// in model coordinates by default, or in local ones when applyTransform is false. Because
      /// corners is lazy, each of the six Min and Max calls runs GetCorners again.
      /// </summary>
      public static Outline ToOutline(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
      {
         var corners = boundingBoxXYZ.GetCorners(applyTransform);
         var outline = new Outline(new XYZ(
                                      corners.Min(c => c.X),
                                      corners.Min(c => c.Y),
                                      corners.Min(c => c.Z)),
                                   new XYZ(
                                      corners.Max(c => c.X),
                                      corners.Max(c => c.Y),
                                      corners.Max(c => c.Z)));
         return outline;
      }

      /// <summary>
      /// Builds the bottom face as a rectangle at Min.Z from four lines that join end to end, which
      /// CurveLoop.Create needs to form a closed loop, and extrudes it by the Z length. A box with
      /// zero X or Y extent gives zero-length lines, which Line.CreateBound does not accept.
      /// </summary>
      public static Solid ToSolid(this BoundingBoxXYZ boundingBoxXYZ, bool applyTransform = true)
      {
         var transform = applyTransform
                            ? boundingBoxXYZ.Transform
                            : Transform.Identity;
         var height = boundingBoxXYZ.ZLength();
         var sqr = CurveLoop.Create(new List<Curve>
                                       {
                                         Line.CreateBound(
                                            new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z),
                                            new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z)),

                                         Line.CreateBound(
                                            new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z),
                                            new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z)),

                                         Line.CreateBound(
                                            new XYZ(boundingBoxXYZ.Max.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z),
                                            new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z)),

                                         Line.CreateBound(
                                            new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Max.Y, boundingBoxXYZ.Min.Z),
                                            new XYZ(boundingBoxXYZ.Min.X, boundingBoxXYZ.Min.Y, boundingBoxXYZ.Min.Z))
                                       });
         // Moving the loop first and then extruding along transform.BasisZ keeps the solid aligned
         // with the box's rotated axes; with applyTransform false both steps use the identity.
         sqr.Transform(transform);
         var solid = GeometryCreationUtilities.CreateExtrusionGeometry(
            new List<CurveLoop> { sqr }, transform.BasisZ, height);
         return solid;
      }

      /// <summary>
      /// Moves every face outward by offset in local coordinates, so each length grows by twice the
      /// offset; e.g. Min (0,0,0) and Max (1,1,1) with offset 0.5 give (-0.5,-0.5,-0.5) to
      /// (1.5,1.5,1.5). A negative offset shrinks the box, and Enabled and Transform carry over.
      /// </summary>
      public static BoundingBoxXYZ Widen(this BoundingBoxXYZ boundingBoxXYZ, double offset)
      {
         return new BoundingBoxXYZ
         {
            Min = new XYZ(boundingBoxXYZ.Min.X - offset, boundingBoxXYZ.Min.Y - offset, boundingBoxXYZ.Min.Z - offset),
            Max = new XYZ(boundingBoxXYZ.Max.X + offset, boundingBoxXYZ.Max.Y + offset, boundingBoxXYZ.Max.Z + offset),
            Enabled = boundingBoxXYZ.Enabled,
            Transform = boundingBoxXYZ.Transform
         };
      }

      /// <summary>
      /// Modifies the bounding to be larger than the specified offsets.
      /// </summary>
      /// <param name="boundingBoxXYZ">The bounding box XYZ.</param>
      /// <param name="xOffsetMin">The x offset minimum.</param>
      /// <param name="xOffsetMax">The x offset maximum.</param>
      /// <param name="yOffsetMin">The y offset minimum.</param>
      /// <param name="yOffsetMax">The y offset maximum.</param>
      /// <param name="zOffsetMin">The z offset minimum.</param>
      /// <param name="zOffsetMax">The z offset maximum.</param>
      /// <returns>A new BoundingBoxXYZ modifed</returns>
      public static BoundingBoxXYZ Widen(this BoundingBoxXYZ boundingBoxXYZ,
                                         double xOffsetMin = 0,
                                         double xOffsetMax = 0,
                                         double yOffsetMin = 0,
                                         double yOffsetMax = 0,
                                         double zOffsetMin = 0,
                                         double zOffsetMax = 0)
      {
         // Each min offset is subtracted from Min and each max offset added to Max, so positive
         // values grow that side; e.g. xOffsetMin 1 and xOffsetMax 2 turn an X span of 0 to 1 into
         // -1 to 3. A call with a single positional offset resolves to the uniform overload,
         // because C# prefers the candidate that needs no default values, so named arguments are
         // needed here.
         return new BoundingBoxXYZ
         {
            Min = new XYZ(boundingBoxXYZ.Min.X - xOffsetMin, boundingBoxXYZ.Min.Y - yOffsetMin, boundingBoxXYZ.Min.Z - zOffsetMin),
            Max = new XYZ(boundingBoxXYZ.Max.X + xOffsetMax, boundingBoxXYZ.Max.Y + yOffsetMax, boundingBoxXYZ.Max.Z + zOffsetMax),
            Enabled = boundingBoxXYZ.Enabled,
            Transform = boundingBoxXYZ.Transform
         };
      }

      /// <summary>
      /// Extent along the local X axis, negative when Max.X lies below Min.X; the Y and Z helpers
      /// below follow the same rule.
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
