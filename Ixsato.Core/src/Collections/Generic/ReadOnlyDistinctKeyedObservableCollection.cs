/*
 * Maintains a DistinctKeyedObservableCollection fed from a source collection of keyed items, and
 * exposes read-only key lookups on it. Source changes are applied by value: positions reported by
 * the base class are ignored, and the inner collection alone decides where and whether each item
 * is kept. The lookup members (Keys, the key indexer, TryGetValue, GetValues, TryGetValues,
 * Contains and ContainsKey) all read from that inner collection. This class uses the base
 * constructor that takes no flag and makes no explicit Initialize call.
 */
using Ixsato.Core.Converters;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyDistinctKeyedObservableCollection<TKey, TValue> : ReadOnlyObservableCollectionBase<TValue, TValue>, IReadOnlySortedObservableCollection<TKey, TValue>
        where TKey : IComparable<TKey>
        where TValue : IKeyedItem<TKey>
    {
        public ReadOnlyDistinctKeyedObservableCollection(IReadOnlyObservableCollection<TValue> collection, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, disposeToken, syncDisposeParentCollection)
        {
        }

        protected override IReadOnlyObservableCollection<TValue> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return new DistinctKeyedObservableCollection<TKey, TValue>();
        }

        private DistinctKeyedObservableCollection<TKey, TValue> InternalCollection
        {
            get
            {
                return (DistinctKeyedObservableCollection<TKey, TValue>)base.InternalCollection;
            }
        }

        /// <summary>
        /// newStartingIndex is ignored. Ordering and handling of duplicate keys are left to the
        /// inner collection's Add.
        /// </summary>
        protected override void Add(int newStartingIndex, IList newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                InternalCollection.Add((TValue)newItems[i]);
            }
        }

        /// <summary>
        /// Removes each old item by value, from the last one to the first, so the index reported by
        /// the source is not used.
        /// </summary>
        protected override void Remove(int oldStartingIndex, IList oldItems)
        {
            for (int i = oldItems.Count - 1; i >= 0; i--)
            {
                InternalCollection.Remove((TValue)oldItems[i]);
            }
        }

        protected override void Reset()
        {
            InternalCollection.Clear();
        }

        public ICollection<TKey> Keys
        {
            get
            {
                return InternalCollection.Keys;
            }
        }

        /// <summary>
        /// Reads through the DistinctKeyedCollection view of the inner collection to reach its key
        /// indexer. What happens for a missing key depends on that collection.
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                return ((DistinctKeyedCollection<TKey, TValue>)InternalCollection)[key];
            }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            return InternalCollection.TryGetValue(key, out value);
        }

        public IEnumerable<TValue> GetValues(TKey key)
        {
            return InternalCollection.GetValues(key);
        }

        public bool Contains(TValue item)
        {
            return InternalCollection.Contains(item);
        }

        public bool ContainsKey(TKey key)
        {
            return InternalCollection.ContainsKey(key);
        }

        public bool TryGetValues(TKey key, out IEnumerable<TValue> values)
        {
            return InternalCollection.TryGetValues(key, out values);
        }
    }
}
