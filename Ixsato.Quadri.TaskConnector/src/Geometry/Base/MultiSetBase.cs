/*
 * Keeps an ordered list of IMultiSetableGeometry elements, such as triangle sets, and exposes it
 * through list-style members that forward to the private list through interface casts. It reports
 * MultiSet as its geometry type. IsReadOnly forwards to List<T>, so it is false and every mutating
 * member works.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class MultiSetBase<T> : IxsatoGeometryBase, IMultiSetBase<T> where T : IMultiSetableGeometry
    {
        #region Fiels
        /// <summary>
        /// readonly only fixes the list reference; the contents still change through Add, Insert,
        /// Remove and the indexer setter.
        /// </summary>
        readonly List<T> _elements;
        #endregion
        #region Constructors
        /// <summary>
        /// ToList copies the incoming elements, so the set does not follow its source sequence; a
        /// null argument yields an empty set.
        /// </summary>
        internal MultiSetBase(IEnumerable<T> elements = null) { this._elements = elements?.ToList() ?? new List<T>(); }

        #endregion

        #region Properties
        public override GeometryType GeometryType => GeometryType.MultiSet;
        public T this[int index] { get => ((IList<T>)_elements)[index]; set => ((IList<T>)_elements)[index] = value; }
        public int Count => ((ICollection<T>)_elements).Count;
        public bool IsReadOnly => ((ICollection<T>)_elements).IsReadOnly;
        #endregion

        #region Methods
        public void Add(T item) => ((ICollection<T>)_elements).Add(item);

        public void Clear() => ((ICollection<T>)_elements).Clear();

        public bool Contains(T item) => ((ICollection<T>)_elements).Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => ((ICollection<T>)_elements).CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() =>((IEnumerable<T>)_elements).GetEnumerator();

        public int IndexOf(T item) => ((IList<T>)_elements).IndexOf(item);

        public void Insert(int index, T item) => ((IList<T>)_elements).Insert(index, item);

        public bool Remove(T item) => ((ICollection<T>)_elements).Remove(item);

        public void RemoveAt(int index) => ((IList<T>)_elements).RemoveAt(index);

        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_elements).GetEnumerator();
        #endregion
    }
}
