/*
 * Keeps a sorted, read-only copy of another observable collection. The base class is given the
 * source collection, and InitializeInternalCollection supplies a SortedSetObservableCollection as
 * the store. The Add, Remove and Reset overrides apply each batch of items to that set one element
 * at a time, so the set's own comparison decides the order and the starting indexes go unused.
 */
using System.Collections;
using Ixsato.Core.Events;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlySortedSetObservableCollection<TItem> :
    ReadOnlyObservableCollectionBase<TItem, TItem>,
    IReadOnlySortedSetObservableCollection<TItem>
    where TItem : IComparable<TItem>
{
    public ReadOnlySortedSetObservableCollection(
        IReadOnlyObservableCollection<TItem> collection, IDisposeToken disposeToken = null,
        bool syncDisposeParentCollection = false)
        : base(collection, disposeToken, syncDisposeParentCollection)
    {
    }

    protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return new SortedSetObservableCollection<TItem>();
    }

    /// <summary>
    /// Casts the base store back to the set type created in InitializeInternalCollection, so those
    /// two members must stay in step.
    /// </summary>
    private SortedSetObservableCollection<TItem> InternalCollection =>
        (SortedSetObservableCollection<TItem>)base.InternalCollection;

    protected override void Add(int newStartingIndex, IList newItems)
    {
        for (var i = 0; i < newItems.Count; i++)
        {
            InternalCollection.Add((TItem)newItems[i]);
        }
    }

    protected override void Remove(int oldStartingIndex, IList oldItems)
    {
        for (var i = oldItems.Count - 1; i >= 0; i--)
        {
            InternalCollection.Remove((TItem)oldItems[i]);
        }
    }

    protected override void Reset()
    {
        InternalCollection.Clear();
    }

    public bool Contains(TItem item)
    {
        return InternalCollection.Contains(item);
    }
}
