/*
 * Vector helpers for Revit XYZ: nearest and farthest lookup, tolerance equality, parallel and
 * orthogonal tests, and per-coordinate replacement.
 */
using Ixsato.Core.Extensions;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Revit.Extensions
{
    public static class XYZExtension
    {
        /// <summary>
        /// First throws on an empty collection, while the OrDefault variants return null. Ties go
        /// to the earlier item because OrderBy is stable.
        /// </summary>
        public static XYZ GetNearest(this XYZ u, IEnumerable<XYZ> vCollection)
        {
            return vCollection.OrderBy(v => v.DistanceTo(u)).First();
        }

        public static XYZ GetNearestOrDefault(this XYZ u, IEnumerable<XYZ> vCollection)
        {
            return vCollection.OrderBy(v => v.DistanceTo(u)).FirstOrDefault();
        }

        public static XYZ GetFarest(this XYZ u, IEnumerable<XYZ> vCollection)
        {
            return vCollection.OrderByDescending(v => v.DistanceTo(u)).First();
        }

        public static XYZ GetFarestOrDefault(this XYZ u, IEnumerable<XYZ> vCollection)
        {
            return vCollection.OrderByDescending(v => v.DistanceTo(u)).FirstOrDefault();
        }

        /// <summary>
        /// Two points are equal when their distance is strictly under the tolerance. The array
        /// overload is true if any item qualifies and false for an empty array.
        /// </summary>
        public static bool IsEqualTo(this XYZ u, XYZ v, double tolerence = 1.0E-08)
        {
            if ((u - v).GetLength() < tolerence)
            {
                return true;
            }
            return false;
        }

        public static bool IsEqualTo(this XYZ u, XYZ[] vArr, double tolerence = 1.0E-08)
        {
            for (int i = 0; i < vArr.Length; i++)
            {
                var v = vArr[i];
                if ((u - v).GetLength() < tolerence)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Compares unit vectors against v and its negation, so opposite directions also count as
        /// parallel.
        /// </summary>
        public static bool IsParallel(this XYZ u, XYZ v)
        {
            return u.Normalize().IsEqualTo(new[] { v.Normalize(), v.Negate().Normalize() });
        }

        public static bool IsOrthogonal(this XYZ u, XYZ v)
        {
            return u.DotProduct(v).IsEqualTo(0, 1.0E-08);
        }

        /// <summary>
        /// NaN means keep the coordinate; for example, (1, 2, 3).Modify(z: 0) gives (1, 2, 0). As a
        /// result, no coordinate can be set to NaN.
        /// </summary>
        public static XYZ Modify(this XYZ xyz, double x = double.NaN, double y = double.NaN, double z = double.NaN)
        {
            return new XYZ(double.IsNaN(x) ? xyz.X : x, double.IsNaN(y) ? xyz.Y : y, double.IsNaN(z) ? xyz.Z : z);
        }
    }
}
