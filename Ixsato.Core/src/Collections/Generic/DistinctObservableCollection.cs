/*
 * Adds CollectionChanged notifications and a dispose-token lifetime to DistinctCollection<TItem>.
 * The Add and Remove overrides use the index the base returns. They raise Add only when the base
 * reports a new distinct value, and Remove only when it reports one gone; unlike the keyed
 * variant, no Replace is raised. Events are raised after the lock is released. A collection given
 * no token creates and owns a source, and the token's Disposing event clears all handlers.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixsato.Core.Collections.Generic;

public class DistinctObservableCollection<TItem>
    : DistinctCollection<TItem>,
        IReadOnlyObservableCollection<TItem>
    where TItem : IComparable<TItem>
{ 
    protected bool _isDisposed;

    private readonly IDisposeTokenSource _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;

    public DistinctObservableCollection()
        : this(null)
    { }

    /// <summary>
    /// A null token makes the collection create and own a DisposeTokenSource; otherwise the
    /// caller's token controls disposal.
    /// </summary>
    public DistinctObservableCollection(IDisposeToken disposeToken)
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

    IDisposeToken IReadOnlyObservableCollection<TItem>.DisposeToken => _disposeToken;

    /// <summary>
    /// Enumerates up to index, so each access is a linear scan.
    /// </summary>
    public TItem this[int index] => this.ElementAt(index);

    /// <summary>
    /// Adding a value the base reports as already present raises no event.
    /// </summary>
    protected override void Add(TItem item, out int index, out bool isNewDistinctValue)
    {
        lock (((ICollection)this).SyncRoot)
        {
            base.Add(item, out index, out isNewDistinctValue);
        }

        if (isNewDistinctValue)
        {
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        }
    }

    /// <summary>
    /// An item that IndexOf does not find returns false without calling the base or raising an
    /// event. Otherwise index is overwritten by the value the base reports.
    /// </summary>
    protected override bool Remove(TItem item, out int index, out bool isRemovedDistinctValue)
    {
        isRemovedDistinctValue = false;

        bool result;
        lock (((ICollection)this).SyncRoot)
        {
            index = IndexOf(item);
            if (index == -1)
            {
                return false;
            }

            result = base.Remove(item, out index, out isRemovedDistinctValue);
        }

        if (result)
        {
            // When the base reports the value still present after removal, no event is raised.
            if (isRemovedDistinctValue)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            }
        }

        return result;
    }

    /// <summary>
    /// Empties each bucket of SortedListBase item by item through the virtual Remove, then raises
    /// Reset after the individual Remove events.
    /// </summary>
    public override void Clear()
    {
        while (SortedListBase.Any())
        {
            var collection = SortedListBase.Values.First();
            while (collection.Any())
            {
                Remove(collection.First());
            }
        }
        OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
    }

    #region Disposable

    private void _onDisposeTokenDisposing(object? sender, EventArgs e)
    {
        _dispose();
    }

    /// <summary>
    /// Checking disposal before and inside the lock makes a second Disposing notification throw
    /// ObjectDisposedException. The flag is set before the handler fields are cleared.
    /// </summary>
    private void _dispose()
    {
        _throwIfDisposed();

        lock (((ICollection)this).SyncRoot)
        {
            _throwIfDisposed();
            _isDisposed = true;
        }

        _propertyChanged = null;
        _collectionChanged = null;
    }

    /// <summary>
    /// Throws when the token came from the caller. Otherwise it disposes the owned source, and the
    /// collection changes state only through the Disposing handler.
    /// </summary>
    public virtual void Dispose()
    {
        if (_disposeTokenSource == null)
        {
            throw new InvalidOperationException("Unable to dispose: the DisposeToken is not managed by this collection.");
        }

        _disposeTokenSource.Dispose();
    }

    #endregion

    #region PropertyChanged

    protected void _throwIfDisposed()
    {
        if (_isDisposed)
        {
            throw new ObjectDisposedException(GetType().FullName);
        }
    }

    private void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        var handler = _propertyChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

#pragma warning disable 0436
    private event PropertyChangedEventHandler? _propertyChanged;

    protected event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            _throwIfDisposed();
            _propertyChanged += value;
        }
        remove => _propertyChanged -= value;
    }

    event PropertyChangedEventHandler? INotifyPropertyChanged.PropertyChanged
    {
        add => PropertyChanged += value;
        remove => PropertyChanged -= value;
    }
#pragma warning restore 0436

    #endregion
    #region CollectionChanged

    private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        var handler = _collectionChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

#pragma warning disable 0436
    private event NotifyCollectionChangedEventHandler? _collectionChanged;

    /// <summary>
    /// Adding a handler after disposal throws ObjectDisposedException; removing one skips that
    /// check.
    /// </summary>
    public event NotifyCollectionChangedEventHandler? CollectionChanged
    {
        add
        {
            _throwIfDisposed();
            _collectionChanged += value;
        }
        remove => _collectionChanged -= value;
    }
#pragma warning restore 0436

    #endregion

}
