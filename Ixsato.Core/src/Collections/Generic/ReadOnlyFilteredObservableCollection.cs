/*
 * Mirrors only the parent items for which the condition returns true. Each one is stored under a
 * Key holding its index in the parent, so the sorted internal collection keeps them in parent
 * order. Parent adds and removes shift the stored indices in place, and UpdateCondition re-tests
 * every parent item when the condition's result may have changed. The base constructor is told not
 * to initialize, so the condition is assigned before Initialize loads the parent items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlyFilteredObservableCollection<TItem>
    : ReadOnlyObservableCollectionBase<TItem, TItem>, IReadOnlyFilteredObservableCollection<TItem>
{
    private readonly Func<TItem, Boolean> _condition;

    public ReadOnlyFilteredObservableCollection(IReadOnlyObservableCollection<TItem> collection,
        Func<TItem, Boolean> condition, IDisposeToken? disposeToken = null, Boolean syncDisposeParentCollection = false)
        : base(collection, false, disposeToken, syncDisposeParentCollection)
    {
        _condition = condition ?? throw new ArgumentNullException(nameof(condition));
        Initialize();
    }

    protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return new SortedObservableCollection<Key, TItem>();
    }

    /// <summary>
    /// Idempotent: it adds the item only if it passes and is not yet stored, and removes it only if
    /// it fails and is stored.
    /// </summary>
    private void _checkItemCondition(Int32 index)
    {
        TItem item = ParentCollection[index];
        if (_condition(item))
        {
            Key key = new Key(index);
            if (!InternalCollection.ContainsKey(key))
            {
                InternalCollection.Add(key, item);
            }
        }
        else
        {
            Key key = new Key(index);
            if (InternalCollection.ContainsKey(key))
            {
                InternalCollection.Remove(key);
            }
        }
    }

    private SortedObservableCollection<Key, TItem> InternalCollection
    {
        get { return (SortedObservableCollection<Key, TItem>) base.InternalCollection; }
    }

    protected override void Add(Int32 newStartingIndex, IList newItems)
    {
        // Every key at or after the insertion point moves up by the number of inserted items.
        // Adding the same amount to all of them keeps their relative order: keys 0, 2, 5 with two
        // items inserted at 2 become 0, 4, 7.
        IEnumerable<Key> keys = InternalCollection.Keys.Where(k => newStartingIndex <= k.Index);
        foreach (Key key in keys)
        {
            key.Index += newItems.Count;
        }

        for (Int32 index = 0; index < newItems.Count; index++)
        {
            TItem item = (TItem) newItems[index];
            if (_condition(item))
            {
                // New items get the indices they now hold in the parent, which fills the gap
                // opened above.
                Key key = new Key(newStartingIndex + index);
                InternalCollection.Add(key, item);
            }
        }
    }

    protected override void Remove(Int32 oldStartingIndex, IList oldItems)
    {
        for (Int32 index = oldItems.Count - 1; index >= 0; index--)
        {
            Key key = new Key(oldStartingIndex + index);
            // The fresh Key carries the same Index as the stored one; Key's CompareTo looks only
            // at Index.
            InternalCollection.Remove(key, out _);
        }

        // Keys past the removed range shift down. Example: keys 0, 4, 7 with two items removed at
        // 3 drop key 4, and 7 becomes 5.
        IEnumerable<Key> keys = InternalCollection.Keys.Where(k => oldStartingIndex <= k.Index);
        foreach (Key key in keys)
        {
            key.Index -= oldItems.Count;
        }
    }

    protected override void Reset()
    {
        // Only clears. After a reset the base calls InitializeCollection, whose Add re-applies the
        // condition to every parent item.
        InternalCollection.Clear();
    }

    /// <summary>
    /// Call this after the condition's outcome may have changed. It walks every parent index, so
    /// its cost grows with the parent's size.
    /// </summary>
    public void UpdateCondition()
    {
        for (Int32 index = 0; index < ParentCollection.Count; index++)
        {
            _checkItemCondition(index);
        }
    }

    /// <summary>
    /// Index is mutable so Add and Remove can renumber stored keys without re-inserting them.
    /// Comparison uses Index alone, and any key sorts before null.
    /// </summary>
    private sealed class Key : IComparable<Key>
    {
        public Key(Int32 index)
        {
            Index = index;
        }

        public Int32 Index { get; set; }

        public Int32 CompareTo(Key? other)
        {
            if (other == null)
            {
                return -1;
            }

            return Index.CompareTo(other.Index);
        }
    }
}
