/*
 * Orders the parent's items by the key each item reports through IKeyedItem, compared with TKey's
 * own CompareTo. They are kept in a SortedKeyedObservableCollection that also serves key lookups.
 * The class needs no extra fields, so the base constructor initializes at once and loads the
 * parent's current items. Parent adds and removes are replayed item by item without their indices;
 * a reset clears the store and the base then adds every parent item again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixsato.Core.Converters;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlySortedKeyedObservableCollection<TKey, TValue>
    : ReadOnlyObservableCollectionBase<TValue, TValue>, IReadOnlySortedObservableCollection<TKey, TValue>
    where TKey : IComparable<TKey>
    where TValue : IKeyedItem<TKey>
{
    public ReadOnlySortedKeyedObservableCollection(IReadOnlyObservableCollection<TValue> collection,
        IDisposeToken? disposeToken = null, Boolean syncDisposeParentCollection = false)
        : base(collection, disposeToken, syncDisposeParentCollection)
    {
    }

    protected override IReadOnlyObservableCollection<TValue> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return new SortedKeyedObservableCollection<TKey, TValue>();
    }

    private new SortedKeyedObservableCollection<TKey, TValue> InternalCollection
    {
        get { return (SortedKeyedObservableCollection<TKey, TValue>) base.InternalCollection; }
    }

    protected override void Add(Int32 newStartingIndex, IList newItems)
    {
        for (Int32 index = 0; index < newItems.Count; index++)
        {
            // Each item is placed by its key, so newStartingIndex plays no part.
            InternalCollection.Add((TValue) newItems[index]);
        }
    }


    protected override void Remove(Int32 oldStartingIndex, IList oldItems)
    {
        for (Int32 index = oldItems.Count - 1; index >= 0; index--)
        {
            InternalCollection.Remove((TValue) oldItems[index]);
        }
    }

    protected override void Reset()
    {
        InternalCollection.Clear();
    }

    public ICollection<TKey> Keys => InternalCollection.Keys;

    /// <summary>
    /// Casting to SortedKeyedCollection picks its key indexer, not the positional one.
    /// </summary>
    public TValue this[TKey key] => ((SortedKeyedCollection<TKey, TValue>) InternalCollection)[key];

    public Boolean TryGetValue(TKey key, out TValue value)
    {
        // Both the found flag and the value come straight from the internal collection's
        // TryGetValue.
        return InternalCollection.TryGetValue(key, out value);
    }

    public Boolean ContainsKey(TKey key)
    {
        return InternalCollection.ContainsKey(key);
    }
}
