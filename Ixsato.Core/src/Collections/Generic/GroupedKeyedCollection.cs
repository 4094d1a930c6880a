/*
 * Keeps items grouped by their single key and keeps the grouping current: each added item is filed
 * under GetKey() and watched through KeyChanged, whose handler moves it from the group of the old
 * key to that of its current Key. Removing an item stops the watching before it leaves its group.
 */
using System;
using System.Runtime.Serialization;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Ixsato.Core.Helpers;

namespace Ixsato.Core.Collections.Generic
{
    public class GroupedKeyedCollection<TKey, TValue>: GroupedKeyedCollectionBase<TKey, TValue>
        where TKey : IComparable<TKey>
        where TValue : class, IKeyedItem<TKey>
    {
        public override void Add(TValue value)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            AddOverride(value.GetKey(), value, out _, out _, out _);
            // Unsubscribing first keeps one handler per item when the same item is added again, so
            // one key change is not handled twice.
            value.KeyChanged -= _item_KeyChanged;
            value.KeyChanged += _item_KeyChanged;
        }

        public override bool Remove(TValue value)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            value.KeyChanged -= _item_KeyChanged;
            return RemoveOverride(value.GetKey(), value, out _, out _, out _);
        }

        protected override void OnDeserializedMethodOverride(StreamingContext context)
        {
            foreach (var subList in SortedListBase.Values)
            {
                foreach (TValue item in subList)
                {
                    item.KeyChanged += _item_KeyChanged;
                }
            }
        }

        private void _item_KeyChanged(object sender, KeyChangedEventArgs<TKey> e)
        {
            ChangeItemKey(e.OldKey, ((TValue)sender).Key, (TValue)sender);
        }
    }
}
