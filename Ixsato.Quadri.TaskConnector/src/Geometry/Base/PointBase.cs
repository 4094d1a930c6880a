/*
 * Abstract point with generic coordinates, leaving cloning, distance and equality to subclasses.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class PointBase<T> : IxsatoGeometryBase, IEquatable<PointBase<T>>, IPointBase<T>
    {
        #region properties
        /// <summary>
        /// HasZ is only a flag: Z is stored and settable whatever its value, and both constructors
        /// default it to true.
        /// </summary>
        public bool HasZ { get; set; }
        public T X { get; set; }
        public T Y { get; set; }
        public T Z { get; set; }
        public override GeometryType GeometryType => GeometryType.Point;
        #endregion properties

        #region constructors
        /// <summary>
        /// Internal constructors mean only classes in this assembly can derive from it.
        /// </summary>
        internal PointBase(bool hasZ = true)
        {
            HasZ = hasZ;
        }

        internal PointBase(T x, T y, T z, bool hasZ = true) : this(hasZ)
        {
            X = x;
            Y = y;
            Z = z;
        }
        #endregion constructors

        #region methods
        public abstract PointBase<T> Clone();
        public abstract double DistanceTo(PointBase<T> target);
        public abstract bool Equals(PointBase<T> other);
        #endregion methods
    }
}
