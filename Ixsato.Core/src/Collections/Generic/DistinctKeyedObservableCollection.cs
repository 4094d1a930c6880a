/*
 * Raises CollectionChanged whenever the one-item-per-key view of DistinctKeyedCollection changes.
 * It does so by overriding the protected Add, Remove and OnOldKeyRemoved and using the key
 * position they report as the event index. Events are raised after the lock is released, and only
 * when the visible first item of a key changes. The collection's lifetime follows a dispose token:
 * either one passed in, or one from a source the collection creates and can dispose itself. Once
 * the token's Disposing handler runs, all handlers are dropped and new subscriptions throw.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

using Ixsato.Core.Converters;
using Ixsato.Core.Helpers;

namespace Ixsato.Core.Collections.Generic;

public class DistinctKeyedObservableCollection<TKey, TValue>
    : DistinctKeyedCollection<TKey, TValue>,
        IReadOnlyObservableCollection<TValue>
    where TKey : IComparable<TKey>
    where TValue : IKeyedItem<TKey>
{
    protected bool _isDisposed;

    private readonly IDisposeTokenSource _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;

    public DistinctKeyedObservableCollection()
        : this(null)
    { }

    /// <summary>
    /// A null token makes the collection create and own a DisposeTokenSource. Either way, the
    /// token's Disposing event is the only path that marks the collection disposed.
    /// </summary>
    public DistinctKeyedObservableCollection(IDisposeToken disposeToken)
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

    IDisposeToken IReadOnlyObservableCollection<TValue>.DisposeToken => _disposeToken;

    /// <summary>
    /// Walks the enumeration to the index-th key, so each call is a linear scan; an index out of
    /// range throws ArgumentOutOfRangeException.
    /// </summary>
    public TValue this[int index] => this.ElementAt(index);

    /// <summary>
    /// Only a new key changes what readers see. An item appended to an existing bucket sits behind
    /// that bucket's first item, so no event is raised for it.
    /// </summary>
    protected override void Add(TValue value, out int index, out TKey key, out bool isNewDistinctValue)
    {
        lock (((ICollection)this).SyncRoot)
        {
            base.Add(value, out index, out key, out isNewDistinctValue);
        }

        if (isNewDistinctValue)
        {
            OnCollectionChanged(
                new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, value, index));
        }
    }

    /// <summary>
    /// Raises Remove when the key disappears, and Replace when the removed item was its bucket's
    /// visible first item and another item takes its place. Example: if key k at index 2 holds [a,
    /// b], removing a raises Replace(b for a) at index 2. Removing only b raises nothing, because a
    /// stays visible. A key that is not present returns false without calling the base.
    /// </summary>
    protected override bool Remove(TValue value, out int index, out TKey key, out bool isRemovedDistinctValue)
    {
        isRemovedDistinctValue = false;

        var result = false;
        var isReplaced = false;
        TValue oldValue = default;
        TValue? newValue = default;

        lock (((ICollection)this).SyncRoot)
        {
            key = KeyedItemHelper.GetKey<TKey, TValue>(value);
            index = IndexOfKey(key);
            if (index == -1)
            {
                return false;
            }

            if (TryGetValue(key, out oldValue))
            {
                // Equals, not reference identity, decides whether value counts as the visible
                // item.
                if (oldValue.Equals(value))
                {
                    isReplaced = true;
                }
            }

            result = base.Remove(value, out index, out key, out isRemovedDistinctValue);
            if (result && isReplaced && !isRemovedDistinctValue)
            {
                // Read under the lock so the new first item matches the state the removal just
                // produced.
                newValue = this[key];
            }
        }

        if (result)
        {
            if (isRemovedDistinctValue)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, value, index));
            }
            else if (isReplaced)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, oldValue, index));
            }
        }
        return result;
    }

    protected override void OnOldKeyRemoved(TValue item, TKey oldKey, int index, TValue oldValue)
    {
        // Announced as Remove announces it, before Add announces the item under its new key.
        if (!TryGetValue(oldKey, out var newValue))
        {
            // The old bucket is gone, so the row disappears at its former index.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index));
        }
        else if (oldValue.Equals(item))
        {
            // The old bucket survives but lost its visible item, and newValue is the item now
            // first. If the re-keyed item was not first, nothing visible changed and no event is
            // raised.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newValue, oldValue, index));
        }
    }

    /// <summary>
    /// Drains every bucket through the virtual Remove. This detaches each item's handler and fires
    /// the per-item Remove or Replace events before the final Reset.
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

    private void _onDisposeTokenDisposing(object sender, EventArgs e)
    {
        _dispose();
    }

    /// <summary>
    /// Checking before and inside the lock makes a second Disposing notification throw
    /// ObjectDisposedException. Handlers are cleared after the flag is set, so later
    /// OnCollectionChanged calls find none and return.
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
    /// Works only when the constructor created the token source. With a caller's token this throws,
    /// and the collection is disposed only through that token.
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

    private event PropertyChangedEventHandler? _propertyChanged;

    /// <summary>
    /// Subscribing after disposal throws ObjectDisposedException; unsubscribing is always allowed.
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

    event PropertyChangedEventHandler? INotifyPropertyChanged.PropertyChanged
    {
        add => PropertyChanged += value;
        remove => PropertyChanged -= value;
    }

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

    private event NotifyCollectionChangedEventHandler? _collectionChanged;

    /// <summary>
    /// Follows the same rule as PropertyChanged: adding a handler throws once disposed, removing
    /// one never does.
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

    #endregion

}
