/*
 * Adds change notifications and token-based disposal to the sorted set by overriding its protected
 * Add and Remove hooks. Every insertion path raises an Add notification with the item's sorted
 * index, and every successful removal raises a Remove notification. Notifications are raised after
 * the base class has released its lock. Disposal follows the same token scheme as the other
 * observable collections here: an owned DisposeTokenSource when no token is given, and a Disposing
 * handler that marks the set disposed and drops its subscribers.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic
{
    public class SortedSetObservableCollection<TItem> : SortedSetCollection<TItem>, IReadOnlyObservableCollection<TItem>
        where TItem : IComparable<TItem>
    {
        #region Constructors

        public SortedSetObservableCollection()
            : this(null)
        {
        }

        /// <summary>
        /// The base constructor has already created the inner list. The _lock field here guards
        /// only the disposed flag; the base SyncRoot guards the list.
        /// </summary>
        public SortedSetObservableCollection(IDisposeToken disposeToken)
        {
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

        #endregion Fields


        #region Methods

        #region Add / Remove / Clear

        /// <summary>
        /// base.Add throws on a duplicate, so no notification is raised in that case.
        /// </summary>
        protected override void Add(TItem item, out int index)
        {
            base.Add(item, out index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }

        /// <summary>
        /// A failed removal raises nothing; the index sent to subscribers is where the item sat
        /// before removal.
        /// </summary>
        protected override bool Remove(TItem item, out int index)
        {
            bool removed = base.Remove(item, out index);
            if (removed)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            }
            return removed;
        }

        /// <summary>
        /// Goes through the public Remove, so each item raises a Remove at index 0: a set of 1, 2,
        /// 3 produces three Removes at index 0 and then one Reset.
        /// </summary>
        public override void Clear()
        {
            while (SortedListBase.Any())
            {
                Remove(SortedListBase.Keys.First());
            }
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
        }

        #endregion Add / Remove / Clear


        #region Dispose

        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _dispose();
        }

        /// <summary>
        /// Checks the flag outside and inside the lock, as the other collections do; a second call
        /// throws ObjectDisposedException. Nulling the handler fields releases the subscribers.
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
        /// Only the owned token source can be disposed here; with a supplied token this throws
        /// InvalidOperationException. State teardown happens in _onDisposeTokenDisposing.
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
        /// Subscribing after disposal throws, but unsubscribing is always allowed. Outside code
        /// reaches this event through the explicit INotifyPropertyChanged implementation.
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
        private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            _collectionChanged?.Invoke(this, e);
        }

        #endregion CollectionChanged

        #endregion OnEvent

        #endregion Methods


        #region Properties

        IDisposeToken IReadOnlyObservableCollection<TItem>.DisposeToken
        {
            get
            {
                return _disposeToken;
            }
        }

        /// <summary>
        /// Takes the element at that position in ascending order through LINQ ElementAt; an index
        /// outside the set throws ArgumentOutOfRangeException.
        /// </summary>
        public TItem this[int index]
        {
            get
            {
                return this.ElementAt(index);
            }
        }

        #endregion Properties
    }
}
