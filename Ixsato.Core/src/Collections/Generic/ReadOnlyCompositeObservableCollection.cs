/*
 * Flattens a source collection of child collections into one observable sequence held by a
 * CompositeObservableCollection. The base class reports additions and removals of whole child
 * collections, which are mapped to position-based insertion and removal of child collections in
 * the inner composite. A reset clears all child collections.
 */
using System.Collections;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyCompositeObservableCollection<TItem> : ReadOnlyObservableCollectionBase<IReadOnlyObservableCollection<TItem>, TItem>, IReadOnlyObservableCollection<TItem>
    {
        public ReadOnlyCompositeObservableCollection(IReadOnlyObservableCollection<IReadOnlyObservableCollection<TItem>> collection, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, disposeToken, syncDisposeParentCollection)
        {
        }

        protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return new CompositeObservableCollection<TItem>();
        }

        private CompositeObservableCollection<TItem> InternalCollection
        {
            get
            {
                return (CompositeObservableCollection<TItem>)base.InternalCollection;
            }
        }

        /// <summary>
        /// Each added child collection is inserted at its own source position, newStartingIndex +
        /// i, so the children keep the same order as in the source.
        /// </summary>
        protected override void Add(int newStartingIndex, IList newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                IReadOnlyObservableCollection<TItem> childCollection = (IReadOnlyObservableCollection<TItem>)newItems[i];
                InternalCollection.InsertCollection(newStartingIndex + i, childCollection);
            }
        }

        /// <summary>
        /// Removal runs from the last index down so the earlier positions do not shift before they
        /// are removed.
        /// </summary>
        protected override void Remove(int oldStartingIndex, IList oldItems)
        {
            for (int i = oldItems.Count - 1; 0 <= i; i--)
            {
                InternalCollection.RemoveCollectionAt(oldStartingIndex + i);
            }
        }

        protected override void Reset()
        {
            InternalCollection.ClearCollection();
        }
    }
}
