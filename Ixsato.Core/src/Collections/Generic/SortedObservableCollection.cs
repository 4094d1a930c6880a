/*
 * Keeps values ordered by key in a SortedList and raises collection and property change
 * notifications after each add or remove. Mutations and lookups lock on SyncRoot, which is also
 * the object that guards the disposed flag, and notifications are raised after that lock is
 * released. Lifetime comes from an IDisposeToken. When none is given, the collection creates and
 * owns a DisposeTokenSource; otherwise it joins the supplied token. When the token raises
 * Disposing, the collection marks itself disposed and drops all subscribers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class SortedObservableCollection<TKey, TValue> : IReadOnlyObservableCollection<TValue>, ICollection
    {
        #region Constructors

        public SortedObservableCollection()
            : this(null)
        {
        }

        /// <summary>
        /// Subscribing to Disposing ties this collection's state to the token, so every collection
        /// given the same token is torn down when that token raises Disposing.
        /// </summary>
        public SortedObservableCollection(IDisposeToken disposeToken)
        {
            _sortedList = new SortedList<TKey, TValue>();
            if (disposeToken == null)
            {
                _disposeTokenSource = new DisposeTokenSource();
                _disposeToken = _disposeTokenSource.DisposeToken;
            }
            else
            {
                _disposeToken = disposeToken;
            }
            _disposeToken.Disposing += _onDisposeTokenDisposing;
        }

        #endregion Constructors

        #region Fields

        private readonly object _lock = new object();
        private readonly IDisposeTokenSource _disposeTokenSource;
        private readonly IDisposeToken _disposeToken;
        protected bool _isDisposed;
        private readonly SortedList<TKey, TValue> _sortedList;

        #endregion Fields


        #region Methods

        #region Add / Remove / Clear / GetValue / TryGetValue

        /// <summary>
        /// The index sent with the Add notification is the key's position after insertion: adding
        /// key 5 when keys 1 and 9 exist reports index 1. A duplicate or null key makes
        /// SortedList.Add throw before any notification is raised.
        /// </summary>
        public void Add(TKey key, TValue item)
        {
            lock (((ICollection)this).SyncRoot)
            {
                _sortedList.Add(key, item);
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, _sortedList.IndexOfKey(key)));
            // "Item[]" is the conventional property name that signals indexer results have
            // changed.
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }

        /// <summary>
        /// Returns false without notifying when the key is absent. Otherwise it captures the index
        /// and value before removal, so the Remove notification can report where the value used to
        /// be.
        /// </summary>
        public bool Remove(TKey key)
        {
            int index;
            TValue item;
            bool removed;
            lock (((ICollection)this).SyncRoot)
            {
                index = _sortedList.IndexOfKey(key);
                if (0 > index)
                {
                    return false;
                }
                item = _sortedList[key];
                removed = _sortedList.Remove(key);
            }
            if (!removed)
            {
                return false;
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            return true;
        }

        /// <summary>
        /// Same as Remove(TKey), but it also hands back the removed value; value stays default when
        /// nothing is removed.
        /// </summary>
        public bool Remove(TKey key, out TValue value)
        {
            value = default(TValue);
            int index;
            bool removed;
            lock (((ICollection)this).SyncRoot)
            {
                index = _sortedList.IndexOfKey(key);
                if (0 > index)
                {
                    return false;
                }
                value = _sortedList[key];
                removed = _sortedList.Remove(key);
            }
            if (!removed)
            {
                return false;
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            return true;
        }

        /// <summary>
        /// Removes the first key repeatedly, so each item raises its own Remove notification at
        /// index 0, followed by one Reset. With keys 1, 2 and 3, subscribers see three Removes at
        /// index 0 and then a Reset.
        /// </summary>
        public void Clear()
        {
            while (_sortedList.Any())
            {
                Remove(_sortedList.Keys.First());
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }

        /// <summary>
        /// Throws KeyNotFoundException when the key is absent; TryGetValue avoids that.
        /// </summary>
        public TValue GetValue(TKey key)
        {
            lock (((ICollection)this).SyncRoot)
            {
                return _sortedList[key];
            }
        }

        public bool TryGetValue(TKey key, out TValue item)
        {
            lock (((ICollection)this).SyncRoot)
            {
                return _sortedList.TryGetValue(key, out item);
            }
        }

        #endregion Add / Remove / Clear / GetValue / TryGetValue


        #region ContainsKey / CopyTo / GetEnumerator

        public bool ContainsKey(TKey key)
        {
            lock (((ICollection)this).SyncRoot)
            {
                return _sortedList.ContainsKey(key);
            }
        }

        /// <summary>
        /// Copies the values in key order, not the keys.
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            // not calling this from a locked index because an upper code might call GetValue (ex.: through Linq Select)
            ((ICollection)_sortedList.Values).CopyTo(array, index);
        }

        /// <summary>
        /// Enumerates values in ascending key order; the SortedList enumerator throws if the
        /// collection is modified during enumeration.
        /// </summary>
        public IEnumerator<TValue> GetEnumerator()
        {
            // not calling this from a locked index because an upper code might call GetValue (ex.: through Linq Select)
            return _sortedList.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            // not calling this from a locked index because an upper code might call GetValue (ex.: through Linq Select)
            return _sortedList.Values.GetEnumerator();
        }

        #endregion ContainsKey / CopyTo / GetEnumerator


        #region Dispose

        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _dispose();
        }

        /// <summary>
        /// The flag is checked outside and again inside the lock, so only one caller sets it; a
        /// second attempt throws ObjectDisposedException. Nulling the handler fields releases every
        /// subscriber.
        /// </summary>
        private void _dispose()
        {
            _throwIfDisposed();
            lock (_lock)
            {
                _throwIfDisposed();
                _isDisposed = true;
            }
            _propertyChanged = null;
            _collectionChanged = null;
        }

        /// <summary>
        /// Only disposes the owned token source; the collection's own state is torn down by
        /// _onDisposeTokenDisposing when the token raises Disposing. With a supplied token this
        /// throws InvalidOperationException, because the token's owner controls the lifetime.
        /// </summary>
        public virtual void Dispose()
        {
            _throwIfDisposed();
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

        #endregion Dispose

        #region OnEvent

        #region PropertyChanged

        private event PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// Adding a handler after disposal throws ObjectDisposedException, but removing one is
        /// always allowed. The event is protected, so outside code subscribes through the explicit
        /// INotifyPropertyChanged implementation below, which forwards here.
        /// </summary>
        protected event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                _throwIfDisposed();
                _propertyChanged += value;
            }
            remove
            {
                _propertyChanged -= value;
            }
        }
        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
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
        private void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            _propertyChanged?.Invoke(this, e);
        }

        #endregion PropertyChanged

        #region CollectionChanged

        private event NotifyCollectionChangedEventHandler _collectionChanged;
        /// <summary>
        /// Same rules as PropertyChanged: subscribing after disposal throws, and unsubscribing
        /// never checks.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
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
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            _collectionChanged?.Invoke(this, e);
        }

        #endregion CollectionChanged

        #endregion OnEvent

        #endregion Methods


        #region Properties

        /// <summary>
        /// Returns whichever token the constructor settled on, owned or supplied.
        /// </summary>
        IDisposeToken IReadOnlyObservableCollection<TValue>.DisposeToken
        {
            get
            {
                return _disposeToken;
            }
        }

        /// <summary>
        /// Position follows key order: after adding keys 3, 1 and 2, index 0 returns the value
        /// stored under key 1. An out-of-range index throws from SortedList.Values.
        /// </summary>
        public TValue this[int index]
        {
            get
            {
                lock (((ICollection)this).SyncRoot)
                {
                    return _sortedList.Values[index];
                }
            }
        }

        /// <summary>
        /// Returns the SortedList's live key list; the lock covers only fetching it, not later
        /// reads.
        /// </summary>
        public IList<TKey> Keys
        {
            get
            {
                lock (((ICollection)this).SyncRoot)
                {
                    return _sortedList.Keys;
                }
            }
        }

        /// <summary>
        /// Read without taking the lock.
        /// </summary>
        public int Count
        {
            get
            {
                return _sortedList.Count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Same object that guards the disposed flag, so code holding a lock on SyncRoot also
        /// delays disposal.
        /// </summary>
        public object SyncRoot
        {
            get
            {
                return _lock;
            }
        }

        #endregion Properties
    }
}
