/*
 * A double-precision point with an optional Z, used as a face, triangle or polyline vertex, adding
 * cloning, distance, tolerant equality and delimited text to PointBase.
 */
using Ixsato.Core.Extensions;
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoPoint : PointBase<double>, ITriangulableGeometry, IFacableGeometry, IPolylinableGeometry
    {
        #region Properties
            /// <summary>
            /// Each access builds a new point; Zero2D differs from Zero3D only in HasZ being false.
            /// </summary>
            public IxsatoPoint Zero3D => new IxsatoPoint(0,0,0,true);
            public IxsatoPoint Zero2D => new IxsatoPoint(0, 0, 0, false);
        #endregion

        #region Constructors
            public IxsatoPoint(bool hasZ = true) : base(hasZ) { }
            public IxsatoPoint(double x, double y, double z, bool hasZ = true) : base(x, y, z, hasZ) { }
        #endregion

        #region Methods

        public override PointBase<double> Clone() { return new IxsatoPoint(X, Y, Z, HasZ); }

        public override double DistanceTo(PointBase<double> target)
        {
            double dx = target.X - X;
            double dy = target.Y - Y;
            // A missing Z counts as 0, so a 2D point at (3,4) and a 3D point at (0,0,12) are 13
            // apart.
            double dz = (target.HasZ ? target.Z : 0) - (HasZ ? Z : 0);
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// IsEqualTo is given 1e-08 for each coordinate, including Z on 2D points, and HasZ must
        /// match as well.
        /// </summary>
        public override bool Equals(PointBase<double> other) { return X.IsEqualTo(other.X, 1e-08) && Y.IsEqualTo(other.Y, 1e-08) && Z.IsEqualTo(other.Z, 1e-08) && HasZ == other.HasZ; }

        public string ToString(string format = "F5", string separator = "|")
        {
            var toReturn = X.ToString(format) + separator + Y.ToString(format);
            if (HasZ) { toReturn += separator + Z.ToString(format); }
            return toReturn;
        }
        #endregion

    }
}
