/*
 * Abstract polyline that wraps a private List of vertices and forwards its list operations to it,
 * adding only an IsClosed flag and the Polyline geometry type. Closing is a flag alone: no vertex
 * is appended or removed, so Count and enumeration cover only the stored vertices.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class PolilyneBase<T> : IxsatoGeometryBase, IPolylineBase<T> where T : IPolylinableGeometry
    {
        #region fields
        private List<T> _points;
        private bool _isClosed;
        #endregion fields

        #region properties
        public T this[int index]
        {
            get
            {
                // Out-of-range indexes throw ArgumentOutOfRangeException from the List.
                return _points[index];
            }

            set
            {
                _points[index] = value;
            }
        }

        public bool IsClosed
        {
            get
            {
                return _isClosed;
            }

            set
            {
                _isClosed = value;
            }
        }
        public override GeometryType GeometryType
        {
            get
            {
                var tt = GeometryType.Polyline;
                return tt;
            }
        }
        public int Count
        {
            get
            {
                return _points.Count;
            }
        }
        public bool IsReadOnly
        {
            get
            {
                // A List<T> reports false here, so the polyline is always writable.
                return ((IList<T>)_points).IsReadOnly;
            }
        }
        #endregion properties

        #region constructors
        internal PolilyneBase(IEnumerable<T> points = null, bool isClosed = false)
        {
            // ToList copies the input, so later changes to the source sequence do not reach the
            // polyline; a null sequence gives an empty one.
            _points = points?.ToList() ?? new List<T>();
            _isClosed = isClosed;
        }
        #endregion constructors

        #region methods
        public void Add(T item)
        {
            _points.Add(item);
        }

        public void Clear()
        {
            _points.Clear();
        }

        public bool Contains(T item)
        {
            // Contains, IndexOf and Remove use T's default equality, and Remove drops only the
            // first match.
            return _points.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _points.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Changing the points while this enumerator is in use makes its next MoveNext throw
            // InvalidOperationException.
            return _points.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return _points.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            _points.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return _points.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _points.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _points.GetEnumerator();
        }
        #endregion methods
    }
}
