/*
 * Stores items in groups kept in key order and exposes each group as a read-only dictionary value,
 * while derived classes decide how items enter and leave. Groups live in a SortedList keyed by
 * TKey; a group is created with the first item for its key and dropped when its last item leaves,
 * so no empty group is kept. AddOverride, RemoveOverride and ChangeItemKeyOverride are the writers
 * and run under the SyncRoot lock, while readers hand out copies of groups.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Converters;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Ixsato.Core.Collections.Generic
{
    [Serializable]
    public abstract class GroupedKeyedCollectionBase<TKey, TValue> : IDictionary<TKey, IReadOnlyCollection<TValue>>, ICollection
      where TKey : IComparable<TKey>
      where TValue : class, IKeyedItemBase<TKey>
    {
        /// <summary>
        /// When set, each group is a SortedSet ordered by the items' own comparison; otherwise it
        /// is a List keeping insertion order.
        /// </summary>
        private readonly bool _isSortedGroupedItem;
        private readonly SortedList<TKey, ICollection<TValue>> _sortedList;
        private readonly object _syncLock = new object();

        internal GroupedKeyedCollectionBase()
        {
            // Sorting is chosen automatically only when TValue implements the non-generic
            // IComparable; IComparable<TValue> alone does not count.
            _isSortedGroupedItem = typeof(TValue)
                .GetInterfaces()
                .Any(t => t.Equals(typeof(IComparable)));
            _sortedList = new SortedList<TKey, ICollection<TValue>>();
        }

        internal GroupedKeyedCollectionBase(bool sortGroupedItem)
        {
            if (sortGroupedItem)
            {
                // Asking for sorted groups requires the non-generic IComparable on TValue, checked
                // once at construction.
                if (!typeof(TValue)
                    .GetInterfaces()
                    .Any(t => t.Equals(typeof(IComparable))))
                {
                    throw new InvalidOperationException("TValue is not a IComparable");
                }
            }
            _isSortedGroupedItem = sortGroupedItem;
            _sortedList = new SortedList<TKey, ICollection<TValue>>();
        }

        public abstract void Add(TValue value);

        public abstract bool Remove(TValue value);

        /// <summary>
        /// Returns a copy of the group as it is now; a missing key throws KeyNotFoundException from
        /// the SortedList.
        /// </summary>
        public virtual IReadOnlyCollection<TValue> this[TKey key] => _sortedList?[key].ToList().AsReadOnly();

        /// <summary>
        /// Counts groups, that is distinct keys, not items: three items under keys 1, 1 and 2 give
        /// 2.
        /// </summary>
        public int Count => _sortedList.Count;

        public bool IsReadOnly => false;

        public ICollection<TKey> Keys => _sortedList.Keys;

        /// <summary>
        /// Each group is copied with ToList before being wrapped, so the returned values do not
        /// follow later changes.
        /// </summary>
        public ICollection<IReadOnlyCollection<TValue>> Values => _sortedList.Values.Select(c => (IReadOnlyCollection<TValue>)new ReadOnlyCollectionWrapper<TValue>(c.ToList().AsReadOnly())).ToList();

        protected SortedList<TKey, ICollection<TValue>> SortedListBase => _sortedList;

        protected bool IsSortedGroupedItem => _isSortedGroupedItem;

        public void AddRange(IEnumerable<TValue> values)
        {
            foreach (var value in values)
            {
                Add(value);
            }
        }

        public void RemoveRange(IEnumerable<TValue> values)
        {
            foreach (var value in values)
            {
                Remove(value);
            }
        }

        public virtual void Clear()
        {
            // Each pass removes the first item of the first group through the overridable Remove
            // so derived classes detach their handlers; RemoveOverride drops a group once it
            // empties, which ends the inner loop and brings the next group to the front.
            while (_sortedList.Any())
            {
                var subList = _sortedList.Values[0];
                while (subList.Any())
                {
                    Remove(subList.First());
                }
            }
        }

        public bool TryGetValue(TKey key, out IReadOnlyCollection<TValue> value)
        {
            if (_sortedList.TryGetValue(key, out var subList))
            {
                value = subList.ToList().AsReadOnly();
                return true;
            }
            value = null;
            return false;
        }

        bool ICollection.IsSynchronized => true;

        object ICollection.SyncRoot => _syncLock;

        void ICollection.CopyTo(Array array, int index)
        {
            _sortedList
                .Select(kvp => new KeyValuePair<TKey, IReadOnlyCollection<TValue>>(kvp.Key, kvp.Value.ToList().AsReadOnly()))
                .ToArray()
                .CopyTo(array, index);
        }

        /// <summary>
        /// Pairs cannot be added, removed or looked up directly; groups change only through
        /// Add(TValue) and Remove(TValue).
        /// </summary>
        void ICollection<KeyValuePair<TKey, IReadOnlyCollection<TValue>>>.Add(KeyValuePair<TKey, IReadOnlyCollection<TValue>> item) => throw new System.NotSupportedException();

        bool ICollection<KeyValuePair<TKey, IReadOnlyCollection<TValue>>>.Remove(KeyValuePair<TKey, IReadOnlyCollection<TValue>> item) => throw new System.NotSupportedException();

        bool ICollection<KeyValuePair<TKey, IReadOnlyCollection<TValue>>>.Contains(KeyValuePair<TKey, IReadOnlyCollection<TValue>> item) => throw new System.NotSupportedException();

        void ICollection<KeyValuePair<TKey, IReadOnlyCollection<TValue>>>.CopyTo(KeyValuePair<TKey, IReadOnlyCollection<TValue>>[] array, int arrayIndex)
        {
            _sortedList
                .Select(kvp => new KeyValuePair<TKey, IReadOnlyCollection<TValue>>(kvp.Key, kvp.Value.ToList().AsReadOnly()))
                .ToList()
                .CopyTo(array, arrayIndex);
        }

        public bool ContainsKey(TKey key) => _sortedList.ContainsKey(key);

        void IDictionary<TKey, IReadOnlyCollection<TValue>>.Add(TKey key, IReadOnlyCollection<TValue> value) => throw new System.NotSupportedException();

        bool IDictionary<TKey, IReadOnlyCollection<TValue>>.Remove(TKey key) => throw new System.NotSupportedException();

        /// <summary>
        /// The projection is lazy, so each group is copied only when the enumerator reaches it.
        /// </summary>
        public IEnumerator<KeyValuePair<TKey, IReadOnlyCollection<TValue>>> GetEnumerator() => _sortedList
            .Select(kvp => new KeyValuePair<TKey, IReadOnlyCollection<TValue>>(kvp.Key, kvp.Value.ToList().AsReadOnly()))
            .GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public int IndexOfKey(TKey key) => _sortedList.IndexOfKey(key);

        /// <summary>
        /// Files the value under key, creating the group first when none exists. index is the
        /// group's position after any insertion: with keys 1 and 5 present, adding under 3 creates
        /// a group, sets isNewGroup and reports index 1.
        /// </summary>
        protected virtual void AddOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isNewGroup)
        {
            isNewGroup = false;
            index = -1;
            lock (((ICollection)this).SyncRoot)
            {
                if (!_sortedList.TryGetValue(key, out values))
                {
                    isNewGroup = true;
                    _sortedList.Add(key, values = CreateSubList(key));
                }
                index = IndexOfKey(key);
                // In a sorted group an item comparing equal to one already present is not added
                // again, as SortedSet ignores duplicates.
                values.Add(value);
            }
        }

        /// <summary>
        /// Returns false when the key has no group or the group lacks the value. index is the
        /// group's position before removal; a group this call empties is dropped and isRemovedGroup
        /// is set.
        /// </summary>
        protected virtual bool RemoveOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isRemovedGroup)
        {
            isRemovedGroup = false;
            index = -1;
            var result = false;
            lock (((ICollection)this).SyncRoot)
            {
                if (_sortedList.TryGetValue(key, out values))
                {
                    index = IndexOfKey(key);
                    if (index >= 0)
                    {
                        result = values.Remove(value);
                        if (result && !values.Any())
                        {
                            _sortedList.Remove(key);
                            isRemovedGroup = true;
                        }
                    }
                }
            }
            return result;
        }

        protected void ChangeItemKey(TKey oldKey, TKey newKey, TValue value)
        {
            ChangeItemKeyOverride(oldKey, newKey, value,
                out var oldIndex, out var oldValues, out var isRemovedGroup,
                out var newIndex, out var newValues, out var isNewGroup);
        }

        /// <summary>
        /// Moves value from the group of oldKey to that of newKey, throwing ArgumentException when
        /// the old group, or the item in it, is missing.
        /// </summary>
        protected virtual void ChangeItemKeyOverride(TKey oldKey, TKey newKey, TValue value,
            out int oldIndex, out ICollection<TValue> oldValues, out bool isRemovedGroup,
            out int newIndex, out ICollection<TValue> newValues, out bool isNewGroup)
        {
            isRemovedGroup = false;
            isNewGroup = false;
            oldValues = null;
            newValues = null;
            newIndex = -1;
            lock (((ICollection)this).SyncRoot)
            {
                if (!_sortedList.TryGetValue(oldKey, out oldValues))
                {
                    throw new ArgumentException("Old item key not exist");
                }
                oldIndex = IndexOfKey(oldKey);
                if (!oldValues.Remove(value))
                {
                    throw new ArgumentException("Old item not exist");
                }
                // The old group is dropped before the new key is looked up, so when oldKey equals
                // newKey and the item was alone, the group is removed and recreated and both flags
                // come back true.
                if (!oldValues.Any())
                {
                    _sortedList.Remove(oldKey);
                    isRemovedGroup = true;
                }
                if (!_sortedList.TryGetValue(newKey, out newValues))
                {
                    isNewGroup = true;
                    _sortedList.Add(newKey, newValues = CreateSubList(newKey));
                }
                // newIndex is measured after the old group may be gone: with keys 1, 2, 3 and the
                // only item of 1 moving to 3, oldIndex is 0 and newIndex is 1.
                newIndex = IndexOfKey(newKey);
                newValues.Add(value);
            }
        }

        /// <summary>
        /// Sorted groups use SortedSet with the default comparer of TValue; unsorted groups are
        /// Lists that keep insertion order and allow duplicates.
        /// </summary>
        protected virtual ICollection<TValue> CreateSubList(TKey key)
        {
            if (_isSortedGroupedItem)
            {
                return new SortedSet<TValue>();
            }
            else
            {
                return new List<TValue>();
            }
        }

        /// <summary>
        /// Returns the live group, not a copy; throws KeyNotFoundException when the key has no
        /// group.
        /// </summary>
        internal ICollection<TValue> GetBaseCollectionFromKey(TKey key)
        {
            return _sortedList[key];
        }

        internal bool TryGetBaseCollectionFromKey(TKey key, out ICollection<TValue> baseCollection)
        {
            return _sortedList.TryGetValue(key, out baseCollection);
        }

        IReadOnlyCollection<TValue> IDictionary<TKey, IReadOnlyCollection<TValue>>.this[TKey key]
        {
            get => _sortedList[key].ToList().AsReadOnly();
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Runs after deserialization and forwards to the virtual hook, letting derived classes
        /// re-subscribe to item events.
        /// </summary>
        [OnDeserialized]
        protected void OnDeserializedMethod(StreamingContext context)
        {
            OnDeserializedMethodOverride(context);
        }

        protected virtual void OnDeserializedMethodOverride(StreamingContext context)
        {
        }
    }
}
