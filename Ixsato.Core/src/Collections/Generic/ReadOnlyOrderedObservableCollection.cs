/*
 * Keeps the parent's items in comparer order by holding them in an OrderedObservableCollection and
 * forwarding parent adds, removes and resets by value. The comparer is assigned before the
 * deferred Initialize, because the internal collection is built from it. ComparableComparer turns
 * an IComparable type's CompareTo into an IComparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic;

internal class ComparableComparer<T> : IComparer<T> where T : IComparable<T>
{
    public Int32 Compare(T x, T y)
    {
        return x.CompareTo(y);
    }
}

public class ReadOnlyOrderedObservableCollection<T> : ReadOnlyObservableCollectionBase<T, T>
{
    private readonly IComparer<T> _comparer;

    public ReadOnlyOrderedObservableCollection(IReadOnlyObservableCollection<T> collection, IComparer<T> comparer,
        IDisposeToken? disposeToken, Boolean syncDisposeParent = false)
        : base(collection, false, disposeToken, syncDisposeParent)
    {
        _comparer = comparer;
        Initialize();
    }

    protected override IReadOnlyObservableCollection<T> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        // The parent's current items are given to this constructor, which is why
        // InitializeCollection below adds nothing; adding them again would duplicate them.
        return new OrderedObservableCollection<T>(_comparer, ParentCollection);
    }

    protected override void InitializeCollection()
    {
    }

    private new OrderedObservableCollection<T>? InternalCollection
    {
        get { return base.InternalCollection as OrderedObservableCollection<T>; }
    }

    protected override void Add(Int32 newStartingIndex, IList newItems)
    {
        for (Int32 index = 0; index < newItems.Count; index++)
        {
            // The index is ignored; the ordered collection's insertion picks the position.
            InternalCollection!.Add((T) newItems[index]);
        }
    }

    protected override void Remove(Int32 oldStartingIndex, IList oldItems)
    {
        for (Int32 index = 0; index < oldItems.Count; index++)
        {
            InternalCollection!.Remove((T) oldItems[index]);
        }
    }

    /// <summary>
    /// Rebuilds from the parent directly, because the InitializeCollection call the base makes
    /// after a reset does nothing in this class.
    /// </summary>
    protected override void Reset()
    {
        InternalCollection!.Clear();
        foreach (T item in ParentCollection)
        {
            InternalCollection!.Add(item);
        }
    }
}
