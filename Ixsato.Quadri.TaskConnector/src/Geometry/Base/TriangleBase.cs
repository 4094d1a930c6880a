/*
 * Abstract triangle holding three vertices of type T, which the constructor stores as given.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class TriangleBase<T> : IxsatoGeometryBase, ITriangleBase<T> where T : ITriangulableGeometry
    {
        #region properties
        public T Point1 { get; set; }
        public T Point2 { get; set; }
        public T Point3 { get; set; }

        public override GeometryType GeometryType
        {
            get
            {
                return GeometryType.Triangle;
            }
        }
        #endregion properties

        #region constructors
        internal TriangleBase(T point1, T point2, T point3)
        {
            Point1 = point1;
            Point2 = point2;
            Point3 = point3;
        }
        #endregion constructors

        #region methods
        public IEnumerator<T> GetEnumerator()
        {
            // An iterator: the properties are read during enumeration, so a vertex reassigned
            // before or during iteration shows in the output. Vertices come in Point1, Point2,
            // Point3 order.
            yield return Point1;
            yield return Point2;
            yield return Point3;
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        #endregion methods
    }
}
