/*
 * Ordered set built on a SortedList whose keys are the items and whose values are all null, so the
 * order comes from TItem's default comparer. Every add and remove, including the range helpers and
 * the explicit ICollection<T>.Add, goes through the protected Add and Remove overloads that report
 * an index. Overriding those overloads is how subclasses hook into changes. The overloads lock on
 * the ICollection SyncRoot; Clear, Contains, IndexOf and enumeration do not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class SortedSetCollection<TItem> : ICollection<TItem>, System.Collections.ICollection where TItem : IComparable<TItem>
    {
        #region Constructors

        public SortedSetCollection()
        {
            _sortedList = new SortedList<TItem, object>();
        }

        #endregion Constructors


        #region Fields

        private readonly object _syncLock = new object();
        private readonly SortedList<TItem, object> _sortedList;

        #endregion Fields


        #region Methods

        #region Add / Remove / Clear / Contains / IndexOf

        /// <summary>
        /// Duplicates are not ignored: SortedList.Add throws ArgumentException for an item that is
        /// already present.
        /// </summary>
        public virtual void Add(TItem item)
        {
            Add(item, out int index);
        }

        /// <summary>
        /// Adds one item at a time, so a duplicate stops the loop midway and keeps the earlier
        /// items: AddRange of 3, 1, 3 on an empty set leaves 1 and 3 and then throws.
        /// </summary>
        public void AddRange(IEnumerable<TItem> items)
        {
            foreach (TItem item in items)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Returns false when the item is absent.
        /// </summary>
        public virtual bool Remove(TItem item)
        {
            return Remove(item, out int index);
        }

        public void RemoveRange(IEnumerable<TItem> items)
        {
            foreach (TItem item in items)
            {
                Remove(item);
            }
        }

        /// <summary>
        /// Empties the list directly and bypasses the protected Remove hook, so a subclass has to
        /// override this to see the cleared items.
        /// </summary>
        public virtual void Clear()
        {
            _sortedList.Clear();
        }

        public bool Contains(TItem item)
        {
            return _sortedList.ContainsKey(item);
        }

        /// <summary>
        /// Position in ascending order, or -1 when the item is absent.
        /// </summary>
        public int IndexOf(TItem item)
        {
            return _sortedList.Keys.IndexOf(item);
        }

        #endregion Add / Remove / Clear / Contains / IndexOf


        #region Add / Remove

        /// <summary>
        /// The reported index is the item's position after insertion: adding 4 to the set 2, 7
        /// gives index 1.
        /// </summary>
        protected virtual void Add(TItem item, out int index)
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                // Add the item
                _sortedList.Add(item, null);

                // Récupération de l'index de l'item ajouté
                index = _sortedList.Keys.IndexOf(item);
            }
        }

        /// <summary>
        /// Looks up the index first and then removes by position, so the caller learns where the
        /// item was. When the item is absent, index is -1 and nothing changes.
        /// </summary>
        protected virtual bool Remove(TItem item, out int index)
        {
            lock (((System.Collections.ICollection)this).SyncRoot)
            {
                // Récupération de l'index de l'item supprimé
                index = _sortedList.Keys.IndexOf(item);
                if (0 <= index)
                {
                    _sortedList.RemoveAt(index);
                    return true;
                }
                return false;
            }
        }

        #endregion Add / Remove

        #endregion Methods


        #region Properties

        /// <summary>
        /// This is Comparer&lt;TItem&gt;.Default, because the constructor passes no comparer to
        /// SortedList.
        /// </summary>
        public IComparer<TItem> Comparer
        {
            get
            {
                return _sortedList.Comparer;
            }
        }

        public int Count
        {
            get
            {
                return _sortedList.Count;
            }
        }

        /// <summary>
        /// Gives subclasses direct access to the inner list, bypassing both the lock and the hooks.
        /// </summary>
        protected SortedList<TItem, object> SortedListBase
        {
            get
            {
                return _sortedList;
            }
        }

        bool System.Collections.ICollection.IsSynchronized
        {
            get
            {
                return true;
            }
        }

        object System.Collections.ICollection.SyncRoot
        {
            get
            {
                return _syncLock;
            }
        }

        #endregion Properties

        #region Explicits

        /// <summary>
        /// Copies the items through a snapshot array of the keys.
        /// </summary>
        void System.Collections.ICollection.CopyTo(Array array, int index)
        {
            // not calling this from a locked index because an upper code might call GetValue (ex.: through Linq Select)
            _sortedList.Keys.ToArray().CopyTo(array, index);
        }

        void ICollection<TItem>.Add(TItem item)
        {
            Add(item);
        }

        int ICollection<TItem>.Count
        {
            get
            {
                return _sortedList.Count;
            }
        }

        /// <summary>
        /// Reports the inner SortedList's answer for its key/value collection.
        /// </summary>
        bool ICollection<TItem>.IsReadOnly
        {
            get
            {
                return ((ICollection<KeyValuePair<TItem, object>>)_sortedList).IsReadOnly;
            }
        }

        void ICollection<TItem>.CopyTo(TItem[] array, int arrayIndex)
        {
            _sortedList.Keys.CopyTo(array, arrayIndex);
        }

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _sortedList.Keys.GetEnumerator();
        }

        /// <summary>
        /// Yields items in ascending order; the SortedList key enumerator throws if the set changes
        /// during enumeration.
        /// </summary>
        public IEnumerator<TItem> GetEnumerator()
        {
            return _sortedList.Keys.GetEnumerator();
        }

        #endregion Explicits
    }
}
