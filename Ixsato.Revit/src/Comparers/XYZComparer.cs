/*
 * Compares Revit XYZ points axis by axis within a tolerance, checking only the axes whose flags
 * are set.
 */
using Ixsato.Core.Extensions;
using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.Comparers
{
    /// <summary>
    /// Flag values combine, e.g. XY is 1 | 2 = 3; HasFlag in XYZComparer tests each axis bit
    /// separately.
    /// </summary>
    [Flags]
    public enum XYZComparerType
    {
        X = 1 << 0,
        Y = 1 << 1,
        Z = 1 << 2,
        XY = X | Y,
        XZ = X | Z,
        YZ = Y | Z,
        XYZ = X | Y | Z
    }

    public class XYZComparer : IEqualityComparer<XYZ>
    {
        public XYZComparer(XYZComparerType xYZComparerType = XYZComparerType.XYZ, double tolerance = 1E-08)
        {
            XYZComparerType = xYZComparerType;
            Tolerance = tolerance;
        }

        public XYZComparerType XYZComparerType { get; }

        public double Tolerance { get; }

        public bool Equals(XYZ left, XYZ right)
        {
            // Returns false at the first selected axis whose values differ by more than Tolerance.
            // For example, under XY, (0,0,0) and (0,0,5) compare equal because Z is never checked;
            // a type with no axis bits makes every pair equal.
            if (XYZComparerType.HasFlag(XYZComparerType.X)
                && !left.X.IsEqualTo(right.X, Tolerance))
            {
                return false;
            }

            if (XYZComparerType.HasFlag(XYZComparerType.Y)
                && !left.Y.IsEqualTo(right.Y, Tolerance))
            {
                return false;
            }

            if (XYZComparerType.HasFlag(XYZComparerType.Z)
                && !left.Z.IsEqualTo(right.Z, Tolerance))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Every point hashes the same, so a hash set keeps near-equal points in one bucket and
        /// lets the tolerance-based Equals decide.
        /// </summary>
        public int GetHashCode(XYZ obj)
        {
            return -1;
        }
    }
}
