/*
 * Exposes an existing ObservableCollection through IObservableCollection, forwarding every list
 * operation to it after a disposed check. The inner collection's PropertyChanged and
 * CollectionChanged events are re-raised with this wrapper as sender, so changes made directly on
 * the inner collection also reach the wrapper's subscribers. Lifetime follows the token scheme: an
 * owned DisposeTokenSource when no token is given, otherwise the supplied token. When the token
 * raises Disposing, the wrapper unhooks from the inner collection and drops its own subscribers,
 * and the inner collection stays usable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class WrappedObservableCollection<T> : IObservableCollection<T>
    {
        #region Constructors

        public WrappedObservableCollection(ObservableCollection<T> collection)
            : this(collection, null)
        {
        }

        /// <summary>
        /// A null collection fails at the first subscription with NullReferenceException, before
        /// any token is set up.
        /// </summary>
        public WrappedObservableCollection(ObservableCollection<T> collection, IDisposeToken disposeToken)
        {
            _collection = collection;
            ((INotifyPropertyChanged)_collection).PropertyChanged += collection_PropertyChanged;
            _collection.CollectionChanged += collection_CollectionChanged;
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
        private readonly ObservableCollection<T> _collection;
        protected bool _isDisposed;

        #endregion Fields


        #region Methods

        #region Collection

        #region Add / Remove / Clear / Contains / IndexOf

        public void Add(T item)
        {
            _throwIfDisposed();
            _collection.Add(item);
        }

        public void Insert(int index, T item)
        {
            _throwIfDisposed();
            _collection.Insert(index, item);
        }

        public bool Remove(T item)
        {
            _throwIfDisposed();
            return _collection.Remove(item);
        }

        public void RemoveAt(int index)
        {
            _throwIfDisposed();
            _collection.RemoveAt(index);
        }

        /// <summary>
        /// Removes items one at a time, so subscribers get one forwarded Remove per item and no
        /// Reset: clearing a, b sends two Removes at index 0.
        /// </summary>
        public void Clear()
        {
            _throwIfDisposed();
            while (_collection.Any())
            {
                _collection.Remove(_collection.First());
            }
        }

        public bool Contains(T item)
        {
            _throwIfDisposed();
            return _collection.Contains(item);
        }

        /// <summary>
        /// Returns -1 when the item is absent.
        /// </summary>
        public int IndexOf(T item)
        {
            _throwIfDisposed();
            return ((IList<T>)_collection).IndexOf(item);
        }

        #endregion Add / Remove / Clear / Contains / IndexOf


        #region Explicit methods

        void ICollection.CopyTo(Array arr, int index)
        {
            _throwIfDisposed();
            ((ICollection)_collection).CopyTo(arr, index);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _throwIfDisposed();
            _collection.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The flag is checked only when enumeration starts; the inner collection's enumerator
        /// throws if that collection is modified during enumeration.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            _throwIfDisposed();
            return _collection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            _throwIfDisposed();
            return _collection.GetEnumerator();
        }
        #endregion Explicit methods

        #endregion Collection


        #region Dispose

        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _dispose();
        }

        /// <summary>
        /// The flag is checked outside and inside the lock, so only one call sets it; later calls
        /// throw ObjectDisposedException. Unhooking stops the forwarding, and the inner collection
        /// no longer references this wrapper through those handlers.
        /// </summary>
        private void _dispose()
        {
            _throwIfDisposed();
            lock (_lock)
            {
                _throwIfDisposed();
                _isDisposed = true;
            }
            ((INotifyPropertyChanged)_collection).PropertyChanged -= collection_PropertyChanged;
            _collection.CollectionChanged -= collection_CollectionChanged;
            _propertyChanged = null;
            _collectionChanged = null;
        }

        /// <summary>
        /// Disposes only the owned token source; teardown runs from _onDisposeTokenDisposing. With
        /// a supplied token this throws InvalidOperationException.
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
        /// Adding a handler after disposal throws ObjectDisposedException, but removing one never
        /// does. Outside code subscribes through the explicit INotifyPropertyChanged
        /// implementation.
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

        #endregion PropertyChanged

        #region CollectionChanged

        private event NotifyCollectionChangedEventHandler _collectionChanged;
        /// <summary>
        /// Same subscription rules as PropertyChanged.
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

        #endregion CollectionChanged


        /// <summary>
        /// Re-raises inner property changes, such as Count and Item[], with this wrapper as sender.
        /// </summary>
        private void collection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _propertyChanged?.Invoke(this, e);
        }
        /// <summary>
        /// Passes the inner event args unchanged; their indexes refer to the inner collection,
        /// whose positions match this wrapper's.
        /// </summary>
        private void collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            _collectionChanged?.Invoke(this, e);
        }
        #endregion OnEvent

        #endregion Methods


        #region Properties

        IDisposeToken IReadOnlyObservableCollection<T>.DisposeToken
        {
            get
            {
                return _disposeToken;
            }
        }

        public int Count
        {
            get
            {
                _throwIfDisposed();
                return _collection.Count;
            }
        }

        public T this[int index]
        {
            get
            {
                _throwIfDisposed();
                return _collection[index];
            }
            set
            {
                _throwIfDisposed();
                _collection[index] = value;
            }
        }

        T IReadOnlyList<T>.this[int index]
        {
            get
            {
                _throwIfDisposed();
                return _collection[index];
            }
        }

        /// <summary>
        /// Forwarded to the inner collection without a disposed check, unlike most other members.
        /// </summary>
        object ICollection.SyncRoot
        {
            get
            {
                return ((ICollection)_collection).SyncRoot;
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                return ((ICollection)_collection).IsSynchronized;
            }
        }

        bool ICollection<T>.IsReadOnly
        {
            get
            {
                _throwIfDisposed();
                return ((ICollection<T>)_collection).IsReadOnly;
            }
        }

        #endregion Properties


        #region Cast

        /// <summary>
        /// Each conversion builds a new wrapper with its own token source and its own subscriptions
        /// on the collection, so converting the same collection twice gives two independent
        /// wrappers.
        /// </summary>
        public static implicit operator WrappedObservableCollection<T>(ObservableCollection<T> collection)
        {
            return new WrappedObservableCollection<T>(collection);
        }

        #endregion Cast
    }
}
