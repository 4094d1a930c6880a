/*
 * Adds change notification and a disposal lifetime to the parent-tracking child list.
 * CollectionChanged events from the backing observable list are raised again with this collection
 * as sender. Lifetime is tied to a dispose token: when none is given, the collection creates and
 * owns a token source. Whichever token is used, its Disposing event runs the teardown, which marks
 * the instance disposed, unhooks the backing list and drops all handlers. After that, subscribing
 * to either event throws ObjectDisposedException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Ixsato.Core.Collections.Generic
{
    [Serializable]
    public class ChildItemObservableCollection<TParent, TChild> :
        ChildItemObservableCollection<TParent, TChild, IObservableCollection<TChild>>
        where TParent : class
        where TChild : IChildItem<TParent>
    {
        /// <summary>
        /// Builds its own backing observable list, then attaches each given item through Add, so an
        /// item that already has a parent throws.
        /// </summary>
        public ChildItemObservableCollection(
            TParent parent,
            ICollection<TChild> collection = default,
            IDisposeToken disposeToken = default)
            : base(
                  parent,
                  new ObservableCollection<TChild>((IDisposeToken)null),
                  disposeToken)
        {
            if (collection != null)
            {
                foreach (var item in collection)
                {
                    this.Add(item);
                }
            }
        }

        public ChildItemObservableCollection(TParent parent)
            : this(parent, null, null)
        {
        }

        public ChildItemObservableCollection(TParent parent, ICollection<TChild> collection)
            : this(parent, collection, null)
        {
        }
        public ChildItemObservableCollection(TParent parent, IDisposeToken disposeToken)
            : this(parent, null, disposeToken)
        {
        }
    }

    [Serializable]
    public class ChildItemObservableCollection<TParent, TChild, TCollection> :
        ChildItemCollection<TParent, TChild, TCollection>,
        IChildItemObservableCollection<TParent, TChild>,
        IReadOnlyChildItemObservableCollection<TParent, TChild>
        where TChild : IChildItem<TParent>
        where TCollection : class, IObservableCollection<TChild>
    {
        #region fields
        /// <summary>
        /// Not serialized, so a deserialized instance starts as not disposed.
        /// </summary>
        [NonSerialized]
        protected bool _isDisposed;

        /// <summary>
        /// Field initializers do not run during deserialization, so _onDeserialized creates this
        /// lock again.
        /// </summary>
        [NonSerialized]
        private object _lock = new object();

        private readonly IDisposeTokenSource _disposeTokenSource;

        private readonly IDisposeToken _disposeToken;
        #endregion

        #region .ctor
        protected ChildItemObservableCollection(
            TParent parent,
            TCollection collection)
            : this(parent, collection, null)
        {
        }

        /// <summary>
        /// With no token, the collection owns a new source and Dispose may be called; with an
        /// external token, only that token's owner can end this collection's life.
        /// </summary>
        protected ChildItemObservableCollection(
            TParent parent,
            TCollection collection,
            IDisposeToken disposeToken)
            : base(parent, collection)
        {
            if (disposeToken == null)
            {
                this._disposeTokenSource = new DisposeTokenSource();
                this._disposeToken = this._disposeTokenSource.DisposeToken;
            }
            else
            {
                this._disposeToken = disposeToken;
            }

            this._disposeToken.Disposing += this._onDisposeTokenDisposing;

            this.InternalCollection.CollectionChanged += this._collection_CollectionChanged;
        }
        #endregion

        #region ICollection<T-Member>
        #region Clear()
        /// <summary>
        /// Removes the first item repeatedly through Remove, so each child is detached with its
        /// parent check and notifications; an item with a foreign parent throws and ends the loop.
        /// </summary>
        public override void Clear()
        {
            while (this.InternalCollection.Any())
            {
                this.Remove(this.InternalCollection.First());
            }
        }
        #endregion
        #endregion ICollection<T-Member>

        #region events
        #region CollectionChanged
        private NotifyCollectionChangedEventHandler _collectionChanged;
        /// <summary>
        /// Handlers can still be removed after disposal; only adding is refused.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add
            {
                this._throwIfDisposed();
                this._collectionChanged += value;
            }

            remove
            {
                this._collectionChanged -= value;
            }
        }
        /// <summary>
        /// Passes the backing list's event arguments on unchanged, with this collection as sender.
        /// </summary>
        private void _collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this._collectionChanged?.Invoke(this, e);
        }
        #endregion CollectionChanged
        #region PropertyChanged
        IDisposeToken IReadOnlyObservableCollection<TChild>.DisposeToken => this._disposeToken;
        private PropertyChangedEventHandler _propertyChanged;
        protected event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                this._throwIfDisposed();
                this._propertyChanged += value;
            }

            remove
            {
                this._propertyChanged -= value;
            }
        }

        /// <summary>
        /// Routes through the protected event, so the disposal check also applies to interface
        /// subscribers.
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
        /// <summary>
        /// Raises one PropertyChanged for each name, in the order given; nothing happens when no
        /// handler is attached.
        /// </summary>
        private void OnPropertyChanged(params string[] propertiesNames)
        {
            if (this._propertyChanged == null)
            {
                return;
            }

            foreach (var propertiesName in propertiesNames)
            {
                this._propertyChanged(
                    this,
                    new PropertyChangedEventArgs(propertiesName));
            }
        }
        #endregion PropertyChanged
        #endregion events

        #region IDisposable
        private void _onDisposeTokenDisposing(object sender, EventArgs e)
        {
            _dispose();
        }
        /// <summary>
        /// The flag is checked again inside the lock so two concurrent calls cannot both go on; the
        /// second throws ObjectDisposedException. Unhooking and clearing handlers happen after the
        /// lock is released.
        /// </summary>
        private void _dispose()
        {
            _throwIfDisposed();

            lock (this._lock)
            {
                _throwIfDisposed();
                this._isDisposed = true;
            }

            this.InternalCollection.CollectionChanged -= this._collection_CollectionChanged;
            this._propertyChanged = null;
            this._collectionChanged = null;
        }

        /// <summary>
        /// Throws when already disposed or when the token came from outside; otherwise it disposes
        /// the owned source, and the teardown itself happens in _dispose when the token raises
        /// Disposing.
        /// </summary>
        public virtual void Dispose()
        {
            this._throwIfDisposed();

            if (_disposeTokenSource == null)
            {
                throw new InvalidOperationException($"Unable to dispose: the DisposeToken is not managed by this collection.");
            }

            this._disposeTokenSource.Dispose();
        }
        #endregion

        [OnDeserialized]
        private void _onDeserialized(StreamingContext context)
        {
            this._lock = new object();
        }

        #region protected
        /// <summary>
        /// Protected so derived classes can refuse work after disposal with the same exception.
        /// </summary>
        protected void _throwIfDisposed()
        {
            if (this._isDisposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
        }
        #endregion protected
    }
}
