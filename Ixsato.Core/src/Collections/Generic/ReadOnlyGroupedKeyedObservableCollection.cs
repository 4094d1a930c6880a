/*
 * Builds a read-only view that groups the parent's items by their key into a
 * GroupedKeyedObservableCollection and exposes the groups through key lookups. Each parent add or
 * remove is replayed item by item. The parent's indices are ignored because the grouped collection
 * places items itself. The constructor initializes through the base at once, so the internal
 * collection is created and filled with the parent's current items during construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Ixsato.Core.Converters;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlyGroupedKeyedObservableCollection<TKey, TValue>
    : ReadOnlyObservableCollectionBase<TValue, IReadOnlyGroupObservableCollection<TKey, TValue>>,
        IReadOnlyGroupedObservableCollection<TKey, TValue>
    where TKey : IComparable<TKey>
    where TValue : class, IKeyedItem<TKey>
{
    public ReadOnlyGroupedKeyedObservableCollection(IReadOnlyObservableCollection<TValue> collection,
        IDisposeToken? disposeToken = null, Boolean syncDisposeParentCollection = false)
        : base(collection, disposeToken, syncDisposeParentCollection)
    {
    }

    protected override IReadOnlyObservableCollection<IReadOnlyGroupObservableCollection<TKey, TValue>>
        InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return new GroupedKeyedObservableCollection<TKey, TValue>();
    }

    public ICollection<TKey> Keys => InternalCollection.Keys;

    public IReadOnlyGroupObservableCollection<TKey, TValue> this[TKey key] => InternalCollection[key];

    public Boolean ContainsKey(TKey key)
    {
        return InternalCollection.ContainsKey(key);
    }

    public IReadOnlyGroupObservableCollection<TKey, TValue> GetValuesFromKey(TKey key)
    {
        // The group stored for the key is cast to the read-only group interface; the cast throws
        // if it does not implement it.
        return (IReadOnlyGroupObservableCollection<TKey, TValue>) InternalCollection.GetBaseCollectionFromKey(key);
    }

    public Boolean TryGetValues(TKey key, out IReadOnlyGroupObservableCollection<TKey, TValue> values)
    {
        Boolean success = InternalCollection.TryGetBaseCollectionFromKey(key, out ICollection<TValue>? groupCollection);
        // The cast runs even when the lookup fails, so on false, values carries whatever the
        // internal call wrote to groupCollection.
        values = (IReadOnlyGroupObservableCollection<TKey, TValue>) groupCollection!;
        return success;
    }

    private new GroupedKeyedObservableCollection<TKey, TValue> InternalCollection
    {
        get { return (GroupedKeyedObservableCollection<TKey, TValue>) base.InternalCollection; }
    }

    protected override void Add(Int32 newStartingIndex, IList newItems)
    {
        for (Int32 index = 0; index < newItems.Count; index++)
        {
            InternalCollection.Add((TValue) newItems[index]);
        }
    }

    protected override void Remove(Int32 oldStartingIndex, IList oldItems)
    {
        // Items are removed one by one by value, from the last to the first of the removed block.
        for (Int32 index = oldItems.Count - 1; index >= 0; index--)
        {
            InternalCollection.Remove((TValue) oldItems[index]);
        }
    }

    protected override void Reset()
    {
        // The base follows Reset with InitializeCollection, which re-adds every current parent
        // item, so clearing here keeps no stale groups.
        InternalCollection.Clear();
    }
}
