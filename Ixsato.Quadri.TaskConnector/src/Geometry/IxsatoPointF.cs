/*
 * Single-precision twin of IxsatoPoint with the same optional Z, cloning, distance, tolerant
 * equality and delimited text output over PointBase<float>.
 */
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System;

namespace Ixsato.Quadri.TaskConnector.Geometry
{
    public class IxsatoPointF : PointBase<float>, ITriangulableGeometry, IFacableGeometry, IPolylinableGeometry
    {
        #region Properties
            public IxsatoPointF Zero3D => new IxsatoPointF(0, 0, 0, true);
            public IxsatoPointF Zero2D => new IxsatoPointF(0, 0, 0, false);
        #endregion

        #region Constructors
            public IxsatoPointF(bool hasZ = true) : base(hasZ) { }
            public IxsatoPointF(float x, float y, float z, bool hasZ = true) : base(x, y, z, hasZ) { }
        #endregion

        #region Methods

        public override PointBase<float> Clone() { return new IxsatoPointF(X, Y, Z, HasZ); }

        public override double DistanceTo(PointBase<float> target)
        {
            // The differences and their sum of squares stay in float and are only widened to
            // double for Math.Sqrt, so the result carries float precision.
            float dx = target.X - X;
            float dy = target.Y - Y;
            // A missing Z counts as 0, so (3,4) in 2D and (0,0,12) in 3D are 13 apart.
            float dz = (target.HasZ ? target.Z : 0) - (HasZ ? Z : 0);
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>
        /// Uses 8e-07f for every coordinate, including Z on 2D points; HasZ must also match.
        /// </summary>
        public override bool Equals(PointBase<float> other) { return X.IsEqualTo(other.X, 8e-07f) && Y.IsEqualTo(other.Y, 8e-07f) && Z.IsEqualTo(other.Z, 8e-07f) && HasZ == other.HasZ; }

        public string ToString(string format = "F5", string separator = "|")
        {
            var toReturn = X.ToString(format) + separator + Y.ToString(format);
            if (HasZ) { toReturn += separator + Z.ToString(format); }
            return toReturn;
        }
        #endregion
    }
}
