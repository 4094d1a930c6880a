/*
 * Keeps an ordered list and announces every change to it as property-change and collection-change
 * events, with each event's lifetime tied to a dispose token. The overridden Collection<T> hooks
 * (InsertItem, RemoveItem, SetItem, ClearItems) and MoveItem each check reentrancy, change the
 * underlying list, raise "Count" (when the size changes) and "Item[]", and then raise one
 * collection-change notification. OnCollectionChanged wraps handler calls in BlockReentrancy, so
 * CheckReentrancy can refuse a nested change made while several handlers are listening. When the
 * token signals Disposing, both handler fields are cleared. After that, each subscription has to
 * pass the token's ThrowIfDisposed check first.
 */
using Ixsato.Core.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    [Serializable]
    public class ObservableCollection<T> : Collection<T>, IObservableCollection<T>
    {
        #region Constants ...

        /// <summary>
        /// Property names reported through INotifyPropertyChanged; "Item[]" is the name data
        /// binding uses for a change to the indexer.
        /// </summary>
        private const string COUNT_STRING = "Count";
        private const string INDEXER_NAME = "Item[]";

        #endregion
        #region Fields...

        /// <summary>
        /// One monitor is shared by every notification. Its counter goes up while CollectionChanged
        /// handlers run and goes down when they return.
        /// </summary>
        private readonly SimpleMonitor _monitor = new SimpleMonitor();
        /// <summary>
        /// Set only when the collection creates its own token. Dispose relies on it being non-null
        /// to tell an owned token from one supplied by a caller.
        /// </summary>
        private IDisposeTokenSource _disposeTokenSource;
        private IDisposeToken _disposeToken;

        /// <summary>
        /// Handlers are excluded from serialization, so only the items are serialized.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;

        [NonSerialized]
        private NotifyCollectionChangedEventHandler _collectionChanged;

        #endregion
        #region Constructors ...

        /// <summary>
        /// With no token, the collection owns a fresh DisposeTokenSource and may dispose it itself.
        /// </summary>
        public ObservableCollection(IDisposeToken disposeToken = null)
        {
            _initializeDispose(disposeToken);
        }

        public ObservableCollection(IEnumerable<T> collection, IDisposeToken disposeToken = null)
        {
            // The token is hooked up before the null check, so a null collection throws after the
            // Disposing subscription has already been made.
            _initializeDispose(disposeToken);

            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            _copyFrom(collection);
        }

        #endregion

        #region Private Methods...

        /// <summary>
        /// A supplied token is checked with ThrowIfDisposed before it is stored; an owned one comes
        /// from a new source. Either way, Disposing is routed to _onDisposeTokenDisposing.
        /// </summary>
        private void _initializeDispose(IDisposeToken disposeToken)
        {
            if (disposeToken != null)
            {
                _disposeToken = disposeToken;
                _disposeToken.ThrowIfDisposed();
            }
            else
            {
                _disposeTokenSource = new DisposeTokenSource();
                _disposeToken = _disposeTokenSource.DisposeToken;
            }
            _disposeToken.Disposing += _onDisposeTokenDisposing;
        }

        /// <summary>
        /// Adds straight to Items rather than through InsertItem, so the initial items raise no
        /// events.
        /// </summary>
        private void _copyFrom(IEnumerable<T> collection)
        {
            IList<T> items = Items;

            if (collection != null && items != null)
            {
                using (IEnumerator<T> enumerator = collection.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        items.Add(enumerator.Current);
                    }
                }
            }
        }

        #endregion
        #region IObservableCollection<T> Members...

        IDisposeToken IReadOnlyObservableCollection<T>.DisposeToken => _disposeToken;

        #endregion
        #region Public Methods...
        
        /// <summary>
        /// Public entry point; subclasses change move behaviour by overriding MoveItem.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            MoveItem(oldIndex, newIndex);
        }

        #endregion

        #region Protected Methods ...

        protected override void ClearItems()
        {
            CheckReentrancy();
            // The items are copied before clearing, because after base.ClearItems the list is
            // empty and the removed items could no longer be reported.
            IList<T> oldItems = Items.ToList();
            base.ClearItems();

            _onPropertyChanged(COUNT_STRING);
            _onPropertyChanged(INDEXER_NAME);
            // Raises a Remove at index 0 for each old item and then a Reset. Listeners that need
            // the removed items get them, and views see a Reset.
            _onCollectionReset(oldItems);
        }

        /// <summary>
        /// The item is read before removal so the Remove notification can carry it at its former
        /// index.
        /// </summary>
        protected override void RemoveItem(int index)
        {
            CheckReentrancy();
            T removedItem = this[index];
            base.RemoveItem(index);

            _onPropertyChanged(COUNT_STRING);
            _onPropertyChanged(INDEXER_NAME);
            _onCollectionChanged(NotifyCollectionChangedAction.Remove, removedItem, index);
        }

        protected override void InsertItem(int index, T item)
        {
            CheckReentrancy();
            base.InsertItem(index, item);

            _onPropertyChanged(COUNT_STRING);
            _onPropertyChanged(INDEXER_NAME);
            _onCollectionChanged(NotifyCollectionChangedAction.Add, item, index);
        }

        /// <summary>
        /// Count is unchanged by a replacement, so only "Item[]" is raised.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            CheckReentrancy();
            T originalItem = this[index];
            base.SetItem(index, item);

            _onPropertyChanged(INDEXER_NAME);
            _onCollectionChanged(NotifyCollectionChangedAction.Replace, originalItem, item, index);
        }

        /// <summary>
        /// The item is removed first and then inserted, so newIndex counts positions in the list
        /// after the removal. For example, [a,b,c] with Move(0,2) becomes [b,c] and then [b,c,a].
        /// The notification carries the item, newIndex 2 and oldIndex 0.
        /// </summary>
        protected virtual void MoveItem(int oldIndex, int newIndex)
        {
            CheckReentrancy();

            T removedItem = this[oldIndex];

            base.RemoveItem(oldIndex);
            base.InsertItem(newIndex, removedItem);

            _onPropertyChanged(INDEXER_NAME);
            _onCollectionChanged(NotifyCollectionChangedAction.Move, removedItem, newIndex, oldIndex);
        }

        /// <summary>
        /// Increments the monitor's counter and returns the monitor itself; disposing that return
        /// value decrements the counter again.
        /// </summary>
        protected IDisposable BlockReentrancy()
        {
            _monitor.Enter();
            return _monitor;
        }

        /// <summary>
        /// Throws only while handlers are being called and more than one is subscribed. A change
        /// made from inside the sole handler is allowed; with two handlers, the later ones could
        /// see a list that no longer matches the event they receive.
        /// </summary>
        protected void CheckReentrancy()
        {
            if (_monitor.Busy)
            {
                if (_collectionChanged != null && _collectionChanged.GetInvocationList().Length > 1)
                    throw new InvalidOperationException("Reentrancy operation");
            }
        }

        private void _onPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void _onCollectionChanged(NotifyCollectionChangedAction action, T item, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index));
        }

        private void _onCollectionChanged(NotifyCollectionChangedAction action, IList<T> items, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, (IList)items, index));
        }

        private void _onCollectionChanged(NotifyCollectionChangedAction action, T item, int index, int oldIndex)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, item, index, oldIndex));
        }

        private void _onCollectionChanged(NotifyCollectionChangedAction action, IList<T> items, int index, int oldIndex)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, (IList)items, index, oldIndex));
        }

        /// <summary>
        /// The helper takes the old item before the new one, but the
        /// NotifyCollectionChangedEventArgs constructor takes the new item first, so the arguments
        /// are swapped here on purpose.
        /// </summary>
        private void _onCollectionChanged(NotifyCollectionChangedAction action, T oldItem, T newItem, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, newItem, oldItem, index));
        }

        private void _onCollectionChanged(NotifyCollectionChangedAction action, IList<T> oldItems, IList<T> newItems, int index)
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(action, (IList)newItems, (IList)oldItems, index));
        }

        /// <summary>
        /// Each Remove is reported at index 0, matching a list that shrinks from the front, and a
        /// Reset follows the removals.
        /// </summary>
        private void _onCollectionReset(IList<T> oldItems)
        {
            foreach (T oldItem in oldItems)
                _onCollectionChanged(NotifyCollectionChangedAction.Remove, oldItem, 0);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        #endregion

        #region Protected Events ...

        /// <summary>
        /// New subscribers go through the token's ThrowIfDisposed check; removal is always
        /// accepted.
        /// </summary>
        protected event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _disposeToken.ThrowIfDisposed();
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }

        /// <summary>
        /// The interface event forwards to the protected one so that the dispose check also applies
        /// to subscriptions made through INotifyPropertyChanged.
        /// </summary>
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            add
            {
                this.PropertyChanged += value;
            }
            remove
            {
                this.PropertyChanged -= value;
            }
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (_propertyChanged == null)
                return;

            _propertyChanged(this, e);
        }

        #endregion

        #region Public Events ...

        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                _disposeToken.ThrowIfDisposed();
                _collectionChanged += value;
            }
            remove
            {
                _collectionChanged -= value;
            }
        }

        /// <summary>
        /// The using block keeps the monitor busy for the whole handler call and releases it even
        /// if a handler throws.
        /// </summary>
        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (_collectionChanged == null)
                return;

            using (BlockReentrancy())
            {
                _collectionChanged(this, e);
            }
        }

        #endregion
        #region Event Handlers ...

        /// <summary>
        /// Clears both handler fields so that subscribers are no longer held by the collection once
        /// the token is disposing.
        /// </summary>
        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _propertyChanged = null;
            _collectionChanged = null;
        }

        #endregion
        #region IDisposable Members...

        /// <summary>
        /// Only a collection that created its own token may dispose it; with a caller-supplied
        /// token this throws, and that token's owner has to dispose it.
        /// </summary>
        public virtual void Dispose()
        {
            if (_disposeTokenSource == null)
                throw new InvalidOperationException("Disposed is managed by other class");

            _disposeTokenSource.Dispose();
        }
        #endregion

        #region SimpleMonitor Class...

        /// <summary>
        /// A plain counter, not a lock. Nested Enter calls stack, and Busy stays true until every
        /// Enter has a matching Dispose.
        /// </summary>
        private sealed class SimpleMonitor : IDisposable
        {
            private int _busyCount;

            public void Enter()
            {
                _busyCount++;
            }

            public void Dispose()
            {
                _busyCount--;
            }

            public bool Busy { get { return _busyCount > 0; } }
        }

        #endregion
    }
}
