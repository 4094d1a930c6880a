/*
 * Holds the ordered points of a face in a private list and exposes them through list-style
 * members. Each member forwards straight to that list through an interface cast. The reported
 * geometry type is Face, and points must be IFacableGeometry. Index and argument errors come from
 * List<T> itself, so an out-of-range index throws as it would for any list.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class FaceBase<T> : IxsatoGeometryBase, IFaceBase<T> where T : IFacableGeometry
    {
        #region Fields
        private List<T> _points;
        #endregion
        #region Constructors
        /// <summary>
        /// The given points are copied into a new list, so later additions to or removals from the
        /// source do not change the face; null gives an empty face.
        /// </summary>
        internal FaceBase(IEnumerable<T> points = null) { this._points = points?.ToList() ?? new List<T>(); }
        #endregion
        #region Properties
        public override GeometryType GeometryType => GeometryType.Face;
        public T this[int index] { get => ((IList<T>)_points)[index]; set => ((IList<T>)_points)[index] = value; }
        public int Count => ((ICollection<T>)_points).Count;
        public bool IsReadOnly => ((ICollection<T>)_points).IsReadOnly;
        #endregion

        #region Methods
        public void Add(T item) => ((ICollection<T>)_points).Add(item);

        public void Clear() => ((ICollection<T>)_points).Clear();

        public bool Contains(T item) => ((ICollection<T>)_points).Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => ((ICollection<T>)_points).CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)_points).GetEnumerator();

        public int IndexOf(T item) => ((IList<T>)_points).IndexOf(item);

        public void Insert(int index, T item) => ((IList<T>)_points).Insert(index, item);

        public bool Remove(T item) => ((ICollection<T>)_points).Remove(item);
        
        public void RemoveAt(int index) => ((IList<T>)_points).RemoveAt(index);

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_points).GetEnumerator();
        #endregion
    }
}
