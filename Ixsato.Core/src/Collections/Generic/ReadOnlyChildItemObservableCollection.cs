/*
 * Mirrors a source observable collection into an inner ChildItemObservableCollection built from a
 * stored parent. The base class reports source changes to the Add, Remove and Reset overrides,
 * which apply them at the same positions in the inner collection. The base constructor is passed
 * false, and Initialize is called explicitly afterwards.
 */
using System;
using System.Collections;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyChildItemObservableCollection<TParent, TItem> : ReadOnlyObservableCollectionBase<TItem, TItem>, IReadOnlyChildItemObservableCollection<TParent, TItem>
        where TParent : class
        where TItem : IChildItem<TParent>
    {
        private readonly TParent _parent;

        public ReadOnlyChildItemObservableCollection(IReadOnlyObservableCollection<TItem> collection, TParent parent, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, false, disposeToken, syncDisposeParentCollection)
        {
            // _parent is stored before Initialize so that InitializeInternalCollection, which
            // reads _parent, can see it when the inner collection is built.
            _parent = parent;

            Initialize();
        }

        protected override IReadOnlyObservableCollection<TItem> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return new ChildItemObservableCollection<TParent, TItem>(_parent);
        }

        private ChildItemObservableCollection<TParent, TItem> InternalCollection
        {
            get
            {
                return (ChildItemObservableCollection<TParent, TItem>)base.InternalCollection;
            }
        }

        /// <summary>
        /// Inserts at each target position, or appends when that position is at or past the end.
        /// For example, with start 2 and an inner Count of 2, the first new item goes to index 2
        /// and the second to index 3.
        /// </summary>
        protected override void Add(int newStartingIndex, IList newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                int newIndex = newStartingIndex + i;

                if (newIndex < InternalCollection.Count)
                    InternalCollection.Insert(newIndex, (TItem)newItems[i]);
                else
                    InternalCollection.Add((TItem)newItems[i]);
            }
        }

        /// <summary>
        /// Removes from the highest index down so the lower indexes still point at their items. For
        /// example, start 1 with 3 items removes indexes 3, 2 and then 1.
        /// </summary>
        protected override void Remove(int oldStartingIndex, IList oldItems)
        {
            for (int i = oldItems.Count - 1; i >= 0; i--)
            {
                int oldIndex = oldStartingIndex + i;
                InternalCollection.RemoveAt(oldIndex);
            }
        }

        protected override void Reset()
        {
            InternalCollection.Clear();
        }
    }
}
