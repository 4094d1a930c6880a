/*
 * Files each item under every one of its keys and keeps those groups current as the keys change.
 * Add places the item in the group of each key and subscribes to two notifications, one carrying
 * old and new key collections and one carrying collection-change actions. Both handlers turn the
 * change into RemoveOverride and AddOverride calls for the keys involved, and Remove unsubscribes
 * before taking the item out of each group.
 */
using Ixsato.Core.Converters;
using Ixsato.Core.Helpers;
using System;
using System.Collections.Specialized;
using System.Runtime.Serialization;

namespace Ixsato.Core.Collections.Generic
{
    public class GroupedMultiKeyedCollection<TKey, TValue> : GroupedKeyedCollectionBase<TKey, TValue>
        where TKey : IComparable<TKey>
        where TValue : class, IMultiKeyedItem<TKey, TValue>
    {
        public override void Add(TValue value)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            foreach (var key in value.GetKeys())
            {
                AddOverride(key, value, out _, out _, out _);
            }
            // Unsubscribing before subscribing leaves one handler of each kind when the same item
            // is added again.
            value.KeysPropertyChanged -= _keys_PropertyChanged;
            value.KeysPropertyChanged += _keys_PropertyChanged;
            value.KeysCollectionChanged -= _keys_CollectionChanged;
            value.KeysCollectionChanged += _keys_CollectionChanged;
        }

        public override bool Remove(TValue value)
        {
            if (value is null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            // Stays true only if the item leaves the group of every key; an item with no keys
            // gives true.
            var result = true;
            value.KeysPropertyChanged -= _keys_PropertyChanged;
            value.KeysCollectionChanged -= _keys_CollectionChanged;
            foreach (var key in value.GetKeys())
            {
                if (!RemoveOverride(key, value, out _, out _, out _))
                {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// An item is reached once per group it sits in, so unsubscribing first keeps one handler
        /// of each kind.
        /// </summary>
        protected override void OnDeserializedMethodOverride(StreamingContext context)
        {
            foreach (var subList in SortedListBase.Values)
            {
                foreach (TValue item in subList)
                {
                    item.KeysPropertyChanged -= _keys_PropertyChanged;
                    item.KeysPropertyChanged += _keys_PropertyChanged;
                    item.KeysCollectionChanged -= _keys_CollectionChanged;
                    item.KeysCollectionChanged += _keys_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// The same key collection instance before and after means nothing moved; otherwise the
        /// item leaves the groups of all old keys and joins those of all new ones.
        /// </summary>
        private void _keys_PropertyChanged(TValue value, NotifyKeysPropertyChangedEventArgs<TKey> e)
        {
            if ((object)e.OldValue == (object)e.NewValue)
            {
                return;
            }
            foreach (var key in e.OldValue)
            {
                RemoveOverride(key, value, out _, out _, out _);
            }
            foreach (var key in e.NewValue)
            {
                AddOverride(key, value, out _, out _, out _);
            }
        }

        private void _keys_CollectionChanged(TValue value, NotifyCollectionChangedEventArgs e)
        {
            void _Add()
            {
                foreach (TKey key in e.NewItems)
                {
                    AddOverride(key, value, out _, out _, out _);
                }
            }

            void _Remove()
            {
                foreach (TKey key in e.OldItems)
                {
                    RemoveOverride(key, value, out _, out _, out _);
                }
            }
            // A Reset names no keys, so the item leaves every group holding it (once per copy) and
            // joins the groups of its keys as they are now. The groups change only for Add, Remove, Replace, Move
            // and Reset.
            switch (e.Action)
            {
                default:
                    return;
                case NotifyCollectionChangedAction.Reset:
                    {
                        // ToList takes the keys before any removal, because RemoveOverride changes
                        // the SortedList being enumerated.
                        foreach (var key in SortedListBase.SelectMany(g => g.Value.Where(v => Equals(v, value)).Select(_ => g.Key)).ToList())
                        {
                            RemoveOverride(key, value, out _, out _, out _);
                        }
                        foreach (var key in value.GetKeys())
                        {
                            AddOverride(key, value, out _, out _, out _);
                        }
                    }
                    return;
                case NotifyCollectionChangedAction.Add:
                    {
                        _Add();
                    }
                    return;
                case NotifyCollectionChangedAction.Remove:
                    {
                        _Remove();
                    }
                    return;
                // Removing the old keys and then adding the new ones covers both; for Move the key
                // set is unchanged, but in unsorted groups the item ends up last.
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    {
                        _Remove();
                        _Add();
                    }
                    return;
            }
        }
    }
}
