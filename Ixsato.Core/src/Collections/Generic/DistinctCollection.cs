/*
 * Keeps items sorted by their IComparable ordering and groups items that compare equal under one
 * key. Count, Contains, IndexOf and the generic enumerator see only the distinct keys, while
 * GetValues returns every item stored under a key. The protected Add and Remove overloads do the
 * work under SyncRoot and report the key's sorted position and whether a key was created or
 * dropped, for subclasses to use.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.Serialization;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    [Serializable]
    public class DistinctCollection<TItem> : ICollection<TItem>, ICollection where TItem : IComparable<TItem>
    {
        private readonly SortedList<TItem, ICollection<TItem>> _sortedList;

        private readonly object _syncLock = new object();

        public DistinctCollection()
        {
            _sortedList = new SortedList<TItem, ICollection<TItem>>();
        }

        /// <summary>
        /// Returns the first item stored under the key; a missing key makes SortedList throw
        /// KeyNotFoundException.
        /// </summary>
        public virtual TItem this[TItem key]
        {
            get
            {
                return _sortedList != null ? _sortedList[key].First() : default;
            }
        }

        public int Count => _sortedList.Count;

        protected SortedList<TItem, ICollection<TItem>> SortedListBase => _sortedList;

        public virtual void Add(TItem item)
        {
            Add(item, out _, out _);
        }

        public void AddRange(IEnumerable<TItem> items)
        {
            foreach (TItem item in items)
            {
                Add(item);
            }
        }

        public virtual bool Remove(TItem item)
        {
            return Remove(item, out _, out _);
        }

        public void RemoveRange(IEnumerable<TItem> items)
        {
            foreach (TItem item in items)
            {
                Remove(item);
            }
        }

        public virtual void Clear()
        {
            _sortedList.Clear();
        }

        public IEnumerable<TItem> GetValues(TItem item)
        {
            return _sortedList[item].ToList();
        }

        public bool Contains(TItem value)
        {
            return _sortedList.ContainsKey(value);
        }

        public IEnumerator<TItem> GetEnumerator()
        {
            return _sortedList.Keys.GetEnumerator();
        }

        public int IndexOf(TItem item)
        {
            return _sortedList.IndexOfKey(item);
        }

        #region Protected members

        /// <summary>
        /// Creates a key with an empty list on first sight, then appends; index is the key's sorted
        /// position after insertion. Adding 5 to {3, 7} gives index 1 and isNewDistinctValue true;
        /// adding 5 again gives index 1 and false, with GetValues(5) then holding two items.
        /// </summary>
        protected virtual void Add(TItem item, out int index, out bool isNewDistinctValue)
        {
            isNewDistinctValue = false;

            index = -1;

            lock (((ICollection)this).SyncRoot)
            {
                if (!_sortedList.TryGetValue(item, out ICollection<TItem> l))
                {
                    isNewDistinctValue = true;

                    _sortedList.Add(item, l = new List<TItem>());
                }

                index = IndexOf(item);

                l.Add(item);
            }
        }

        /// <summary>
        /// Drops one item from the key's list, matched by the list's equality check rather than
        /// CompareTo, and removes the key once the list is empty. With 5 added twice, the first
        /// Remove keeps the key and the second drops it and sets isRemovedDistinctValue.
        /// </summary>
        protected virtual bool Remove(TItem item, out int index, out bool isRemovedDistinctValue)
        {
            isRemovedDistinctValue = false;

            index = -1;

            var result = false;

            lock (((ICollection)this).SyncRoot)
            {
                if (_sortedList.TryGetValue(item, out ICollection<TItem> l))
                {
                    index = IndexOf(item);

                    if (index >= 0)
                    {
                        result = l.Remove(item);

                        if (result && !l.Any())
                        {
                            _sortedList.Remove(item);

                            isRemovedDistinctValue = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Serialization callback that hands off to the overridable method, whose base version does
        /// nothing.
        /// </summary>
        [OnDeserialized]
        private void _onDeserializedMethod(StreamingContext context)
        {
            OnDeserializedMethodoverride(context);
        }

        protected virtual void OnDeserializedMethodoverride(StreamingContext context)
        {
        }
        #endregion

        #region Explicit ICollection<T> Implementations

        bool ICollection.IsSynchronized => true;

        object ICollection.SyncRoot => _syncLock;

        /// <summary>
        /// Copies the first stored item of each key, in key order.
        /// </summary>
        void ICollection.CopyTo(Array array, int index)
        {
            _sortedList.Values.Select(l => l.First())
                .ToArray().CopyTo(array, index);
        }

        int ICollection<TItem>.Count => _sortedList.Count;

        bool ICollection<TItem>.IsReadOnly => ((ICollection<KeyValuePair<TItem, ICollection<TItem>>>)_sortedList).IsReadOnly;

        void ICollection<TItem>.CopyTo(TItem[] array, int arrayIndex)
        {
            _sortedList.Values.Select(l => l.First())
                .ToList().CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The non-generic enumerator yields the first stored item per key, while the generic one
        /// yields the keys themselves.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _sortedList.Select(t => t.Value.First()).GetEnumerator();
        }

        #endregion
    }

}
