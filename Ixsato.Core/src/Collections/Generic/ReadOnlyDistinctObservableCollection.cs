/*
 * Maintains a DistinctObservableCollection fed from a source collection of comparable items,
 * applying source changes by value rather than by position. Additions and removals are passed item
 * by item to the inner collection, which decides ordering and duplicates. GetValues and Contains
 * query that inner collection.
 */
using Ixsato.Core.Converters;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyDistinctObservableCollection<TItem> : ReadOnlyObservableCollectionBase<TItem, TItem>, IReadOnlySortedSetObservableCollection<TItem>
        where TItem : IComparable<TItem>
    {
        public ReadOnlyDistinctObservableCollection(IReadOnlyObservableCollection<TItem> collection, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, disposeToken, syncDisposeParentCollection)
        {
        }

        protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return new DistinctObservableCollection<TItem>();
        }

        private DistinctObservableCollection<TItem> InternalCollection
        {
            get
            {
                return (DistinctObservableCollection<TItem>)base.InternalCollection;
            }
        }

        /// <summary>
        /// The reported index is ignored; the inner collection places each item itself.
        /// </summary>
        protected override void Add(int newStartingIndex, IList newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                InternalCollection.Add((TItem)newItems[i]);
            }
        }

        /// <summary>
        /// Removes each old item by value, from the last one to the first.
        /// </summary>
        protected override void Remove(int oldStartingIndex, IList oldItems)
        {
            for (int i = oldItems.Count - 1; i >= 0; i--)
            {
                InternalCollection.Remove((TItem)oldItems[i]);
            }
        }

        protected override void Reset()
        {
            InternalCollection.Clear();
        }       

        public IEnumerable<TItem> GetValues(TItem item)
        {
            return InternalCollection.GetValues(item);
        }

        public bool Contains(TItem item)
        {
            return InternalCollection.Contains(item);
        }
    }
}
