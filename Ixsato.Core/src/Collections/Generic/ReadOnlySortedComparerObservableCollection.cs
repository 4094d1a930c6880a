/*
 * Orders the parent's items by a key computed with keySelector and compared with the given
 * comparer. They are kept in a SortedComparerObservableCollection that also answers key lookups.
 * The base constructor defers initialization so both delegates are checked and stored before the
 * internal collection is created from them. Parent additions and removals are replayed one item at
 * a time without their indices, and a reset clears the view before the base re-adds every parent
 * item.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlySortedComparerObservableCollection<TKey, TValue>
    : ReadOnlyObservableCollectionBase<TValue, TValue>, IReadOnlySortedObservableCollection<TKey, TValue>
{
    private readonly Func<TValue, TKey> _keySelector;
    private readonly IComparer<TKey> _comparer;

    public ReadOnlySortedComparerObservableCollection(IReadOnlyObservableCollection<TValue> collection,
        Func<TValue, TKey> keySelector, IComparer<TKey> comparer, IDisposeToken? disposeToken = null,
        Boolean syncDisposeParentCollection = false)
        : base(collection, false, disposeToken, syncDisposeParentCollection)
    {
        _keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
        _comparer = comparer ?? throw new ArgumentNullException(nameof(comparer));
        
        Initialize();
    }

    protected override IReadOnlyObservableCollection<TValue> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return new SortedComparerObservableCollection<TKey, TValue>(_keySelector, _comparer);
    }
    
    private new SortedComparerObservableCollection<TKey, TValue> InternalCollection
    {
        get { return (SortedComparerObservableCollection<TKey, TValue>) base.InternalCollection; }
    }

    protected override void Add(Int32 newStartingIndex, IList newItems)
    {
        for (Int32 index = 0; index < newItems.Count; index++)
        {
            // Parent positions are irrelevant here; the sorted collection places each item by its
            // key.
            InternalCollection.Add((TValue) newItems[index]);
        }
    }


    protected override void Remove(Int32 oldStartingIndex, IList oldItems)
    {
        for (Int32 index = oldItems.Count - 1; index >= 0; index--)
        {
            // Removal is by item value, walking the removed block from its end.
            InternalCollection.Remove((TValue) oldItems[index]);
        }
    }

    protected override void Reset()
    {
        InternalCollection.Clear();
    }

    public ICollection<TKey> Keys => InternalCollection.Keys;

    /// <summary>
    /// The cast to SortedComparerCollection reaches its key indexer rather than the positional
    /// indexer of the observable type.
    /// </summary>
    public TValue this[TKey key] => ((SortedComparerCollection<TKey, TValue>) InternalCollection)[key];

    public Boolean TryGetValue(TKey key, out TValue value)
    {
        return InternalCollection.TryGetValue(key, out value);
    }

    public Boolean ContainsKey(TKey key)
    {
        return InternalCollection.ContainsKey(key);
    }
}
