/*
 * Abstract set geometry that keeps its elements in a private List and forwards the list operations
 * to it, reporting the Set geometry type. Order and duplicates are kept as in a list, and
 * IsReadOnly is false.
 */
using Ixsato.Quadri.TaskConnector.Geometry.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.Geometry.Base
{
    public abstract class SetBase<T> : IxsatoGeometryBase, ISetBase<T> where T : ISetableGeometry
    {
        #region fields
        /// <summary>
        /// Readonly fixes only the List reference; elements can still be added, replaced and
        /// removed.
        /// </summary>
        private readonly List<T> _elements;
        #endregion fields

        #region properties
        public override GeometryType GeometryType
        {
            get
            {
                return GeometryType.Set;
            }
        }
        public T this[int index] { get => _elements[index]; set => _elements[index] = value; }
        public int Count => _elements.Count;
        public bool IsReadOnly => ((IList<T>)_elements).IsReadOnly;
        #endregion properties

        #region constructors
        internal SetBase(IEnumerable<T> elements = null)
        {
            // Copies the input sequence; null gives an empty set.
            _elements = elements?.ToList() ?? new List<T>();
        }
        #endregion constructors


        #region methods

        /// <summary>
        /// Lazy: each element's string is taken when the result is enumerated, so it reflects the
        /// elements at that time. This method is picked only through references typed as SetBase or
        /// a subclass; through an object reference, object.ToString runs instead.
        /// </summary>
        public IEnumerable<string> ToString()
        {
            return _elements.Select(e => e.ToString());
        }
        public void Add(T item)
        {
            _elements.Add(item);
        }

        public void Clear()
        {
            _elements.Clear();
        }

        public bool Contains(T item)
        {
            return _elements.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _elements.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _elements.GetEnumerator();
        }

        public int IndexOf(T item)
        {
            return _elements.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            _elements.Insert(index, item);
        }

        public bool Remove(T item)
        {
            return _elements.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _elements.RemoveAt(index);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _elements.GetEnumerator();
        }
        #endregion methods
    }
}
