/*
 * Keeps items grouped by key in the base grouped collection and adds change notification at the
 * group level. Each group is stored as a _groupObservableCollection built by CreateSubList, and
 * the indexers, Values and lookups cast stored groups to the read-only group interface. The add,
 * remove and key-change overrides let the base do the work, then raise CollectionChanged only when
 * a whole group appears or disappears, giving the group's position. A dispose token is either
 * passed in or created and owned here, and every group reports the same token. When the token
 * signals Disposing, the collection marks itself disposed and drops its event handlers.
 */
using Ixsato.Core.Extensions;
using Ixsato.Core.Converters;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;

namespace Ixsato.Core.Collections.Generic
{
    public class GroupedKeyedObservableCollection<TKey, TValue>
        :
        GroupedKeyedCollection<TKey, TValue>
        ,
        IReadOnlyGroupedObservableCollection<TKey, TValue>

        where TKey : IComparable<TKey>
        where TValue : class, IKeyedItem<TKey>
    {
        //-----------------------

        #region Construction


        public GroupedKeyedObservableCollection() : this(null)
        { }

        public GroupedKeyedObservableCollection(IDisposeToken? disposeToken)
        {
            // With no token given, the collection creates and owns a DisposeTokenSource, which
            // Dispose later disposes; with a token given, _disposeTokenSource stays null and the
            // token's lifetime belongs to the caller.
            if (disposeToken == null)
            {
                _disposeTokenSource
                = new DisposeTokenSource();
                _disposeToken
                    = _disposeTokenSource.DisposeToken;
            }
            else
            {
                _disposeToken
                    = disposeToken;
            }

            // Subscribed in both branches, so disposing either kind of token runs _dispose.
            _disposeToken.Disposing 
                += _onDisposeTokenDisposing;
        }

        #endregion


        //-----------------------

        #region Data


        private readonly IDisposeTokenSource _disposeTokenSource;
        private readonly IDisposeToken _disposeToken;
        /// <summary>
        /// Set once under SyncRoot by _dispose; _throwIfDisposed reads it before any event
        /// subscription is accepted.
        /// </summary>
        protected bool _isDisposed;


        #endregion


        //-----------------------

        #region Methods


        public new IReadOnlyGroupObservableCollection<TKey, TValue> this[TKey key]
        {
            get => GetValuesFromKey(key);
        }

        public new IReadOnlyGroupObservableCollection<TKey, TValue> this[int index]
        {
            // The index is a position in SortedListBase's enumeration order; the cast relies on
            // the stored group being a _groupObservableCollection, which CreateSubList returns.
            get => (IReadOnlyGroupObservableCollection<TKey, TValue>)SortedListBase.ElementAt(index).Value;
        }

        public new ICollection<IReadOnlyGroupObservableCollection<TKey, TValue>> Values
        {
            // Builds a new list on each call, so callers get a snapshot that later adds or removes
            // do not change.
            get => SortedListBase.Values.Cast<IReadOnlyGroupObservableCollection<TKey, TValue>>().ToList();
        }

        IDisposeToken IReadOnlyObservableCollection<IReadOnlyGroupObservableCollection<TKey, TValue>>.DisposeToken => _disposeToken;

        public new IReadOnlyGroupObservableCollection<TKey, TValue> GetValuesFromKey(TKey key)
        {
            // Lookup goes straight to SortedListBase, so that indexer's behaviour for a missing
            // key applies here unchanged.
            return (IReadOnlyGroupObservableCollection<TKey, TValue>)SortedListBase[key];
        }

        public new bool TryGetValues(TKey key, out IReadOnlyGroupObservableCollection<TKey, TValue> values)
        {
            var __out = SortedListBase.TryGetValue(key, out var valuesBase);
            values = (IReadOnlyGroupObservableCollection<TKey, TValue>)valuesBase;
            return __out;
        }


        protected override void AddOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isNewGroup)
        {
            // The base mutation runs under SyncRoot, and the event is raised only after the lock
            // is released, so handlers do not run while it is held.
            lock (((ICollection)this).SyncRoot)
            {
                base.AddOverride(key, value, out index, out values, out isNewGroup);
            }

            // Adding to an existing group raises nothing here; a new group is reported with values
            // passed as one changed object, the group itself, at its position.
            if (isNewGroup)
            {
                _onCollectionChanged(
                    new NotifyCollectionChangedEventArgs(
                        NotifyCollectionChangedAction.Add,
                        values,
                        index)
                );
            }
        }

        protected override bool RemoveOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isRemovedGroup)
        {

            bool __out;

            lock (((ICollection)this).SyncRoot)
            {
                __out = base.RemoveOverride(key, value, out index, out values, out isRemovedGroup);
            }

            // A failed removal raises nothing, and neither does a removal that leaves its group
            // non-empty.
            if (__out && isRemovedGroup)
            {
                _onCollectionChanged(
                        new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Remove,
                            values,
                            index)
                    );
            }

            return __out;

        }

        protected override void ChangeItemKeyOverride(TKey oldKey, TKey newKey, TValue value,
                                                   out int oldIndex, out ICollection<TValue> oldValues, out bool isRemovedGroup,
                                                   out int newIndex, out ICollection<TValue> newValues, out bool isNewGroup)
        {

            base.ChangeItemKeyOverride(
                    oldKey,
                    newKey,
                    value,
                    out oldIndex,
                    out oldValues,
                    out isRemovedGroup,
                    out newIndex,
                    out newValues,
                    out isNewGroup
                );

            // A key change can empty the old group and create a new one; Remove is raised before
            // Add so listeners applying them in order drop the old group first. Moving between two
            // existing groups raises neither.
            if (isRemovedGroup)
            {
                _onCollectionChanged(
                        new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Remove,
                            oldValues,
                            oldIndex)
                    );
            }

            if (isNewGroup)
            {
                _onCollectionChanged(
                        new NotifyCollectionChangedEventArgs(
                            NotifyCollectionChangedAction.Add,
                            newValues,
                            newIndex)
                    );
            }
        }

        public override void Clear()
        {
            // Empties the collection one item at a time through Remove, always taking the first
            // item of the first group, then raises Reset; on an empty collection the loop does
            // nothing and only Reset is raised.
            while (Count > 0)
            {
                Remove(SortedListBase.Values.First().First());
            }

            _onCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset)
            );
        }

        protected override ICollection<TValue> CreateSubList(TKey key)
        {
            IObservableCollection<TValue> __obscol;
            // Sorted groups use SortedSetObservableCollection closed over TValue through
            // reflection; otherwise a plain ObservableCollection backs the group.
            if (IsSortedGroupedItem)
            {
                __obscol
                    = (IObservableCollection<TValue>)Activator.CreateInstance(typeof(SortedSetObservableCollection<>).MakeGenericType(typeof(TValue)));
            }
            else
            {
                __obscol
                    = new ObservableCollection<TValue>();
            }

            // Each group gets its key and this collection's dispose token, so groups report the
            // same token as their parent.
            return new _groupObservableCollection(key, __obscol, _disposeToken);
        }


        private void _onDisposeTokenDisposing(object? s, EventArgs? e)
        {
            // Runs when the token signals Disposing, whether the owned source or an outside caller
            // disposed it.
            _dispose();
        }

        private void _dispose()
        {
            // Checked before and again inside the lock so two concurrent disposals cannot both
            // pass; the later one throws ObjectDisposedException.
            _throwIfDisposed();

            lock (((ICollection)this).SyncRoot)
            {
                _throwIfDisposed();

                _isDisposed = true;
            }

            // Dropping the handler lists after the flag is set releases subscribers; new
            // subscriptions are then refused by _throwIfDisposed.
            _propertyChanged = null;
            _collectionChanged = null;
        }

        public virtual void Dispose()
        {
            // Only a collection that created its own token may dispose it; disposing that source
            // fires Disposing, which reaches _dispose.
            if (_disposeTokenSource == null)
            {
                throw new InvalidOperationException("Unable to dispose: the DisposeToken is not managed by this collection.");
            }

            _disposeTokenSource.Dispose();
        }


        protected void _throwIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }

        IEnumerator<IReadOnlyGroupObservableCollection<TKey, TValue>> IEnumerable<IReadOnlyGroupObservableCollection<TKey, TValue>>.GetEnumerator()
        {
            // Enumerates the snapshot built by Values, not the live groups.
            return Values.GetEnumerator();
        }


        #endregion


        //-----------------------

        #region INotifyPropertyChanged


        private event PropertyChangedEventHandler? _propertyChanged;

        protected event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                // Subscribing after disposal throws, while unsubscribing stays allowed at any
                // time.
                _throwIfDisposed();
                _propertyChanged += value;
            }

            remove
            {
                _propertyChanged -= value;
            }
        }

        event PropertyChangedEventHandler? INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                // The interface event forwards to the protected one so the same disposal check
                // applies to both.
                PropertyChanged += value;
            }

            remove
            {
                PropertyChanged -= value;
            }
        }


        private void _onPropertyChanged(PropertyChangedEventArgs e)
        {
            _propertyChanged?.Invoke(this, e);
        }


        #endregion

        #region INotifyCollectionChanged

        private event NotifyCollectionChangedEventHandler? _collectionChanged;
        public event NotifyCollectionChangedEventHandler? CollectionChanged
        {
            add
            {
                // Same rule as PropertyChanged: adding a handler after disposal throws
                // ObjectDisposedException.
                _throwIfDisposed();
                _collectionChanged += value;
            }

            remove
            {
                _collectionChanged -= value;
            }
        }

        private void _onCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            _collectionChanged?.Invoke(this, e);
        }


        #endregion


        //-----------------------

        #region _groupObservableCollection

        private class _groupObservableCollection
            : ObservableCollection<TValue>
            , IReadOnlyGroupObservableCollection<TKey, TValue>
        {
            /// <summary>
            /// The parent's token, returned through the interface so every group shares the
            /// parent's lifetime.
            /// </summary>
            private readonly IDisposeToken _disposeToken;

            public _groupObservableCollection(TKey key,
                                              IObservableCollection<TValue> parentCollection,
                                              IDisposeToken disposeToken)
                : base(parentCollection, null)
            {
                _disposeToken = disposeToken;
                // Key is set once here and has no setter.
                Key = key;
            }

            public TKey Key { get; }

            IDisposeToken IReadOnlyObservableCollection<TValue>.DisposeToken => _disposeToken;
        }


        #endregion


        //-----------------------
    }
}
