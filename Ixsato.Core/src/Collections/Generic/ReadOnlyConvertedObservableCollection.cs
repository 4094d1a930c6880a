/*
 * Keeps an observable list of converted items that follows a source collection position by
 * position. Each added source item is run through the converter once, and the result is stored in
 * an inner ObservableCollection. Removes, moves and resets act on the stored converted items
 * without converting anything again. The converter is required, and Initialize runs only after it
 * has been stored.
 */
using Ixsato.Core.Converters;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public sealed class ReadOnlyConvertedObservableCollection<TBase, TConverted> : ReadOnlyObservableCollectionBase<TBase, TConverted>
    {
        private readonly IConverter<TBase, TConverted> _converter;

        public ReadOnlyConvertedObservableCollection(IReadOnlyObservableCollection<TBase> collection, IConverter<TBase, TConverted> converter, IDisposeToken disposeToken = null, bool syncDisposeParentCollection = false)
            : base(collection, false, disposeToken, syncDisposeParentCollection)
        {
            // The converter must be set before Initialize, because any items added during
            // initialization go through Add, and Add calls it.
            _converter = converter ?? throw new ArgumentNullException(nameof(converter));

            Initialize();
        }

        protected override IReadOnlyObservableCollection<TConverted> InitializeInternalCollection(IDisposeToken disposeToken)
        {
            return new ObservableCollection<TConverted>();
        }

        private ObservableCollection<TConverted> InternalCollection
        {
            get
            {
                return (ObservableCollection<TConverted>)base.InternalCollection;
            }
        }

        protected override void Add(int newStartingIndex, IList newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                int newIndex = newStartingIndex + i;
                // Conversion happens only here. Later moves reuse this converted instance, so the
                // converter is not called again for the same source item.
                TConverted newItem = _converter.Convert((TBase)newItems[i]);

                if (newIndex < InternalCollection.Count)
                    InternalCollection.Insert(newIndex, newItem);
                else
                    InternalCollection.Add(newItem);
            }
        }

        /// <summary>
        /// Works from the last index down so the lower indexes remain valid.
        /// </summary>
        protected override void Remove(int oldStartingIndex, IList oldItems)
        {
            for (int i = oldItems.Count - 1; i >= 0; i--)
            {
                int oldIndex = oldStartingIndex + i;
                InternalCollection.RemoveAt(oldIndex);
            }
        }

        /// <summary>
        /// Lifts the block out from the back, restores its order, and reinserts it, keeping the
        /// existing converted objects. For example, moving 2 items from 0 to 2 in [a,b,c,d]
        /// collects [b,a] and leaves [c,d]. The reverse gives [a,b], which is then appended to make
        /// [c,d,a,b].
        /// </summary>
        protected override void Move(int oldStartingIndex, int newStartingIndex, IList items)
        {
            List<TConverted> list = new();

            for (int i = items.Count - 1; i >= 0; i--)
            {
                int oldIndex = oldStartingIndex + i;
                list.Add(InternalCollection[oldIndex]);
                
                InternalCollection.RemoveAt(oldIndex);
            }

            list.Reverse();

            for (int i = 0; i < items.Count; i++)
            {
                int newIndex = newStartingIndex + i;

                if (newIndex < InternalCollection.Count)
                    InternalCollection.Insert(newIndex, list[i]);
                else
                    InternalCollection.Add(list[i]);
            }
        }

        protected override void Reset()
        {
            InternalCollection.Clear();
        }
    }
}
