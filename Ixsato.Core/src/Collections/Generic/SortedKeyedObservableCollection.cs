/*
 * Adds change notifications to SortedKeyedCollection. After each base Add, Remove or key change
 * succeeds, it raises a CollectionChanged event with the sorted index, together with an "Item[]"
 * PropertyChanged. A key change becomes a Move notification only when the item's position actually
 * shifts. The lifetime is tied to a dispose token that the collection either creates and owns or
 * receives from the caller. Once disposed, both handler lists are dropped and new subscriptions
 * throw.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;

namespace Ixsato.Core.Collections.Generic;

/// <summary>
/// Single-type form in which the key type is the item type itself.
/// </summary>
public class SortedKeyedObservableCollection<TItem> : SortedKeyedObservableCollection<TItem, TItem>
    where TItem : IKeyedItem<TItem>, IComparable<TItem>
{
    public SortedKeyedObservableCollection()
    {
    }
}

/// <summary>
///     Provides the base class for a generic sorted list.
/// </summary>
public class SortedKeyedObservableCollection<TKey, TValue> :
    SortedKeyedCollection<TKey, TValue>,
    IReadOnlyObservableCollection<TValue>
    where TKey : IComparable<TKey>
    where TValue : IKeyedItem<TKey>
{
    private readonly IDisposeTokenSource _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;
    protected bool _isDisposed;

    //
    // Constructs a new sorted list. The new list is initially empty and has
    // a default initial capacity.
    //
    public SortedKeyedObservableCollection() : this(null)
    {
    }

    /// <summary>
    /// A null token makes the collection create and own a token source, which is the only case
    /// where Dispose is allowed; a supplied token leaves disposal to its owner.
    /// </summary>
    public SortedKeyedObservableCollection(IDisposeToken disposeToken)
    {
        if (disposeToken is null)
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

    IDisposeToken IReadOnlyObservableCollection<TValue>.DisposeToken => _disposeToken;

    public TValue this[int index] => _sortedList.ElementAt(index).Value;

    protected override void Add(TValue item, out int index, out TKey key)
    {
        base.Add(item, out index, out key);

        OnCollectionChanged(
            new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        OnPropertyChanged(
            new PropertyChangedEventArgs("Item[]"));
    }

    protected override bool Remove(TValue item, out int index, out TKey key)
    {
        var changed = base.Remove(item, out index, out key);

        if (changed)
        {
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
            OnPropertyChanged(
                new PropertyChangedEventArgs("Item[]"));
        }

        return changed;
    }

    /// <summary>
    /// The old index is taken before removal and the new index after reinsertion, which matches
    /// Move semantics. With keys 2, 4 and 8, changing the item at 4 to 3 gives 1 for both indexes,
    /// so nothing is raised.
    /// </summary>
    protected override void ChangeItemKey(TValue item, TKey oldKey, out int oldIndex, out TKey newKey, out int newIndex)
    {
        base.ChangeItemKey(item, oldKey, out oldIndex, out newKey, out newIndex);

        if (oldIndex != newIndex)
        {
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIndex, oldIndex));
            OnPropertyChanged(
                new PropertyChangedEventArgs("Item[]"));
        }
    }

    /// <summary>
    /// Removes items one by one, so each raises its own Remove event at index 0 and is detached
    /// from key changes. Reset follows even if nothing was removed.
    /// </summary>
    public override void Clear()
    {
        while (_sortedList.Any())
        {
            Remove(_sortedList.Values.First());
        }

        OnCollectionChanged(
            new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        OnPropertyChanged(
            new PropertyChangedEventArgs("Item[]"));
    }

    #region Dispose Implementation

    private void _onDisposeTokenDisposing(object sender, EventArgs e)
    {
        _dispose();
    }

    /// <summary>
    /// The lock is the SyncRoot shared with Add, Remove and ChangeItemKey. The second check inside
    /// it lets only one caller set the flag, and any later call throws ObjectDisposedException.
    /// </summary>
    private void _dispose()
    {
        _throwIfDisposed();

        // thread safe checking
        lock (((ICollection)this).SyncRoot)
        {
            _throwIfDisposed();
            _isDisposed = true;
        }

        _propertyChanged = null;
        _collectionChanged = null;
    }

    /// <summary>
    /// Throws InvalidOperationException when the token came from the caller; otherwise it disposes
    /// the owned source, whose token raises Disposing to reach _dispose.
    /// </summary>
    public virtual void Dispose()
    {
        _throwIfDisposed();

        if (_disposeTokenSource is null)
        {
            throw new InvalidOperationException(
                "Unable to dispose: the DisposeToken is not managed by this collection.");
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

    #endregion

    #region INotifyPropertyChanged Members

    private void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        _propertyChanged?.Invoke(this, e);
    }

    private event PropertyChangedEventHandler _propertyChanged;

    /// <summary>
    /// INotifyPropertyChanged subscriptions pass through here, so they too are refused after
    /// disposal, while removal is never refused.
    /// </summary>
    protected event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            _throwIfDisposed();
            _propertyChanged += value;
        }

        remove => _propertyChanged -= value;
    }

    event PropertyChangedEventHandler System.ComponentModel.INotifyPropertyChanged.PropertyChanged
    {
        add => PropertyChanged += value;

        remove => PropertyChanged -= value;
    }

    #endregion

    #region INotifyCollectionChanged Members

    private void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        _collectionChanged?.Invoke(this, e);
    }

    /// <summary>
    ///     Occurs when the object state changes.
    /// </summary>
    private event NotifyCollectionChangedEventHandler _collectionChanged;

    /// <summary>
    ///     Occurs when the collection changes.
    /// </summary>
    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
        add
        {
            _throwIfDisposed();
            _collectionChanged += value;
        }

        remove => _collectionChanged -= value;
    }

    #endregion
}
