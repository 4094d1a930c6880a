/*
 * Keeps items grouped by key in a sorted list of per-key group collections and adds change
 * notification on top of the storage inherited from GroupedMultiKeyedCollection. Add and remove
 * run the base mutation while holding SyncRoot, then raise CollectionChanged only when a whole
 * group is created or emptied, passing the group object and its position in key order. A key
 * change can raise a Remove for the old group and an Add for the new one. Clear removes items one
 * at a time and then raises Reset. The collection's lifetime is tied to a dispose token whose
 * Disposing event sets the disposed flag, after which subscribing to either event throws.
 */
using Ixsato.Core.Extensions;
using Ixsato.Core.Converters;
using System.ComponentModel;
using System.Collections;
using System.Collections.Specialized;

namespace Ixsato.Core.Collections.Generic
{
    /// <summary>
    /// Same grouping and notification rules as the keyed variant, for items of type
    /// IMultiKeyedItem.
    /// </summary>
    public class GroupedMultiKeyedObservableCollection<TKey, TValue>
        :
        GroupedMultiKeyedCollection<TKey, TValue>
        ,
        IReadOnlyGroupedObservableCollection<TKey, TValue>

        where TKey : IComparable<TKey>
        where TValue : class, IMultiKeyedItem<TKey, TValue>
    {
        //-----------------------

        #region Construction

        public GroupedMultiKeyedObservableCollection() : this(null)
        {
        }

        /// <summary>
        /// With no token given, the collection owns its token source and Dispose works. With a
        /// token given, only that shared token can dispose it.
        /// </summary>
        public GroupedMultiKeyedObservableCollection(IDisposeToken? disposeToken)
        {
            // A null token makes this collection create and own a DisposeTokenSource. In the other
            // branch _disposeTokenSource stays null, and Dispose reads that null as meaning the
            // token is shared.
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

            // Disposing the token runs _dispose on every collection subscribed to it.
            _disposeToken.Disposing
                += _onDisposeTokenDisposing;
        }


        #endregion


        //-----------------------

        #region


        private readonly IDisposeTokenSource _disposeTokenSource;
        /// <summary>
        /// Never null after construction: it holds either the owned source's token or the caller's
        /// token.
        /// </summary>
        private readonly IDisposeToken _disposeToken;
        /// <summary>
        /// Set only by _dispose, under SyncRoot. It is read by _throwIfDisposed from the event add
        /// accessors, _dispose and Dispose.
        /// </summary>
        protected bool _isDisposed;


        #endregion


        //-----------------------

        #region Methods

        IDisposeToken IReadOnlyObservableCollection<IReadOnlyGroupObservableCollection<TKey, TValue>>.DisposeToken => _disposeToken;

        /// <summary>
        /// Delegates to GetValuesFromKey, so both return the same group object for a key.
        /// </summary>
        public new IReadOnlyGroupObservableCollection<TKey, TValue> this[TKey key]
        {
            get => GetValuesFromKey(key);
        }

        /// <summary>
        /// The index counts groups in key order. For example, with groups for keys 3, 7 and 9,
        /// index 1 returns the group for key 7.
        /// </summary>
        public new IReadOnlyGroupObservableCollection<TKey, TValue> this[int index]
        {
            get => (IReadOnlyGroupObservableCollection<TKey, TValue>)SortedListBase.ElementAt(index).Value;
        }

        public new ICollection<IReadOnlyGroupObservableCollection<TKey, TValue>> Values
        {
            // Returns a new snapshot list on every read; it does not follow later changes.
            get => SortedListBase.Values.Cast<IReadOnlyGroupObservableCollection<TKey, TValue>>().ToList();
        }

        /// <summary>
        /// The cast holds because CreateSubList wraps every group in _groupObservableCollection,
        /// which implements this interface.
        /// </summary>
        public new IReadOnlyGroupObservableCollection<TKey, TValue> GetValuesFromKey(TKey key)
        {
            return (IReadOnlyGroupObservableCollection<TKey, TValue>)SortedListBase[key];
        }

        public new bool TryGetValues(TKey key, out IReadOnlyGroupObservableCollection<TKey, TValue> values)
        {
            var __out = SortedListBase.TryGetValue(key, out var valuesBase);
            // A missing key yields null and false.
            values = (IReadOnlyGroupObservableCollection<TKey, TValue>)valuesBase;
            return __out;
        }

        /// <summary>
        /// The reported index is the key-order position that the base gives for the group. An item
        /// added to a group that already exists raises nothing here.
        /// </summary>
        protected override void AddOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isNewGroup)
        {
            // Events are raised outside the lock so handlers may re-enter the collection.
            lock (((ICollection)this).SyncRoot)
            {
                base.AddOverride(key, value, out index, out values, out isNewGroup);
            }

            // The group is passed as one object, not an IList, so it is reported as a single added
            // item at its key index.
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

        
        /// <summary>
        /// Returns the base result unchanged, so a caller can tell whether anything was removed.
        /// </summary>
        protected override bool RemoveOverride(TKey key, TValue value, out int index, out ICollection<TValue> values, out bool isRemovedGroup)
        {

            bool __out;

            lock (((ICollection)this).SyncRoot)
            {
                __out = base.RemoveOverride(key, value, out index, out values, out isRemovedGroup);
            }

            // Only a successful removal that empties the group raises Remove.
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
        

        /// <summary>
        /// One key change can raise up to two events. If the item joins an existing group and its
        /// old group still has items, no event is raised.
        /// </summary>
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

            // Remove comes before Add so listeners see indices in a consistent order.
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
            // Each emptied group raises Remove, then Reset is raised even if the collection was
            // already empty.
            while (Count > 0)
            {
                // Each pass takes the first item of the first group in key order, so groups empty
                // in key order. With group A holding a1 and a2 and group B holding b1, the items
                // go a1, a2, then b1, and the loop stops once Count reaches zero.
                Remove(SortedListBase.Values.First().First());
            }

            _onCollectionChanged(
                new NotifyCollectionChangedEventArgs(
                    NotifyCollectionChangedAction.Reset)
            );
        }

        /// <summary>
        /// IsSortedGroupedItem decides the inner storage for each new group: a
        /// SortedSetObservableCollection or an ObservableCollection.
        /// </summary>
        protected override ICollection<TValue> CreateSubList(TKey key)
        {
            IObservableCollection<TValue> __obscol;
            if (IsSortedGroupedItem)
            {
                // MakeGenericType closes the open generic type over TValue.
                // Activator.CreateInstance then needs a public parameterless constructor and
                // throws MissingMethodException if there is none.
                __obscol
                    = (IObservableCollection<TValue>)Activator.CreateInstance(typeof(SortedSetObservableCollection<>).MakeGenericType(typeof(TValue)));
            }
            else
            {
                __obscol
                    = new ObservableCollection<TValue>();
            }

            // The group takes its token from the inner collection, not from this collection.
            return new _groupObservableCollection(key, __obscol);
        }


        /// <summary>
        /// Attached in the constructor. It runs when the token raises Disposing, whether this
        /// collection owns the token or shares it.
        /// </summary>
        private void _onDisposeTokenDisposing(object? s, EventArgs? e)
        {
            _dispose();
        }

        /// <summary>
        /// The check before the lock lets an already disposed collection fail at once without
        /// waiting on SyncRoot.
        /// </summary>
        private void _dispose()
        {
            // The flag is checked again under the lock so only one caller completes disposal.
            _throwIfDisposed();

            lock (((ICollection)this).SyncRoot)
            {
                _throwIfDisposed();

                _isDisposed = true;
            }

            // Dropping the backing delegate releases every PropertyChanged subscriber.
            _propertyChanged = null;
        }

        /// <summary>
        /// Dispose does not set _isDisposed itself. It disposes the owned source, whose token this
        /// collection subscribed to in the constructor.
        /// </summary>
        public virtual void Dispose()
        {
            // Disposing twice throws ObjectDisposedException before the ownership check runs.
            _throwIfDisposed();

            // Only an owned token source may be disposed here.
            if (_disposeTokenSource == null)
            {
                throw new InvalidOperationException("Unable to dispose: the DisposeToken is not managed by this collection.");
            }

            _disposeTokenSource.Dispose();
        }


        /// <summary>
        /// Throws with the runtime type's full name, so a subclass reports its own name.
        /// </summary>
        protected void _throwIfDisposed()
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException(GetType().FullName);
            }
        }


        /// <summary>
        /// Enumerates the snapshot list built by Values, so changing the collection during the loop
        /// does not disturb this enumerator.
        /// </summary>
        IEnumerator<IReadOnlyGroupObservableCollection<TKey, TValue>> IEnumerable<IReadOnlyGroupObservableCollection<TKey, TValue>>.GetEnumerator()
        {
            return Values.GetEnumerator();
        }


        #endregion


        //-----------------------

        #region INotifyPropertyChanged


        private event PropertyChangedEventHandler? _propertyChanged;

        /// <summary>
        /// Protected; outside callers reach it through the explicit INotifyPropertyChanged event
        /// below, which forwards here so the disposal check still applies.
        /// </summary>
        protected event PropertyChangedEventHandler? PropertyChanged
        {
            add
            {
                // Subscribing after disposal throws; unsubscribing is always allowed.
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
                PropertyChanged += value;
            }

            remove
            {
                PropertyChanged -= value;
            }
        }


        /// <summary>
        /// The null-conditional invoke makes raising with no subscribers do nothing.
        /// </summary>
        private void _onPropertyChanged(PropertyChangedEventArgs e)
        {
            _propertyChanged?.Invoke(this, e);
        }


        #endregion

        #region INotifyCollectionChanged

        private event NotifyCollectionChangedEventHandler? _collectionChanged;
        /// <summary>
        /// Subscribers see only group-level Add, Remove and Reset events, never changes to single
        /// items inside a group.
        /// </summary>
        public event NotifyCollectionChangedEventHandler? CollectionChanged
        {
            add
            {
                _throwIfDisposed();
                _collectionChanged += value;
            }

            remove
            {
                _collectionChanged -= value;
            }
        }

        /// <summary>
        /// Called after SyncRoot has been released on the add and remove paths. Handlers run
        /// synchronously on the thread that made the change.
        /// </summary>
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
            /// Key is set once here and has no setter, so a group stays bound to the key it was
            /// created for.
            /// </summary>
            public _groupObservableCollection(TKey key,
                                              IObservableCollection<TValue> parentCollection)
                : base(parentCollection, parentCollection.DisposeToken)
            {
                Key = key;
            }

            public TKey Key { get; }
        }


        #endregion


        //-----------------------
    }
}
