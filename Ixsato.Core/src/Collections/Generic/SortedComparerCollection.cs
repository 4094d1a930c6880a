/*
 * Stores values in a SortedList keyed by a caller-supplied selector and ordered by a
 * caller-supplied comparer, so lookup, Contains and enumeration order all work on the derived key
 * rather than on the value. Public Add and Remove call protected overloads that also report the
 * key and its sorted position. SortedComparerObservableCollection overrides those overloads and
 * raises Add and Remove notifications with that index once the base list has changed. The
 * overloads hold the SyncRoot lock while reading the key and changing the list, and the
 * notifications are raised after the lock is released.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixsato.Core.Collections.Generic;

public class SortedComparerCollection<TKey, TValue> :
    ICollection<TValue>,
    ICollection
{
    private readonly SortedList<TKey, TValue> _sortedList;
    private readonly Func<TValue, TKey> _keySelector;
    private readonly object _syncLock = new();

    //
    // Constructs a new sorted list. The new list is initially empty and has
    // a default initial capacity.
    //
    public SortedComparerCollection(Func<TValue, TKey> keySelector, IComparer<TKey> comparer)
    {
        _keySelector = keySelector ?? throw new ArgumentNullException(nameof(keySelector));
        if (comparer is null)
        {
            throw new ArgumentNullException(nameof(comparer));
        }

        _sortedList = new SortedList<TKey, TValue>(comparer);
    }

    public IComparer<TKey> Comparer => _sortedList.Comparer;

    /// <summary>
    /// A missing key makes SortedList throw KeyNotFoundException; default is returned only when the
    /// list field is null.
    /// </summary>
    public virtual TValue this[TKey key] => _sortedList == null ? default : _sortedList[key];

    public int Count => _sortedList.Count;

    protected IDictionary<TKey, TValue> Dictionary => _sortedList;

    protected SortedList<TKey, TValue> SortedListBase => _sortedList;

    public virtual void Add(TValue item)
    {
        Add(item, out _, out _);
    }

    public void AddRange(IEnumerable<TValue> items)
    {
        foreach (var item in items)
        {
            Add(item);
        }
    }

    public virtual bool Remove(TValue item)
    {
        return Remove(item, out _, out _);
    }

    public void RemoveRange(IEnumerable<TValue> items)
    {
        foreach (var item in items)
        {
            Remove(item);
        }
    }

    public virtual void Clear()
    {
        _sortedList.Clear();
    }

    public bool TryGetValue(TKey key, out TValue item)
    {
        return _sortedList.TryGetValue(key, out item);
    }

    /// <summary>
    /// Compares by key only, so a different value whose selector yields an existing key counts as
    /// contained.
    /// </summary>
    public bool Contains(TValue item)
    {
        return _sortedList.ContainsKey(GetKey(item));
    }

    public bool ContainsKey(TKey key)
    {
        return _sortedList.ContainsKey(key);
    }

    public IEnumerator<TValue> GetEnumerator()
    {
        return _sortedList.Values.GetEnumerator();
    }

    /// <summary>
    /// Fetches the stored value first so that removal goes through the virtual Remove, and an
    /// override such as the observable one still receives the value.
    /// </summary>
    public bool RemoveKey(TKey key)
    {
        return
            _sortedList.TryGetValue(key, out var item) &&
            Remove(item);
    }

    public int IndexOfKey(TKey key)
    {
        return _sortedList.IndexOfKey(key);
    }

    /// <summary>
    /// The selector must return a non-null key that is not already present, or SortedList.Add
    /// throws and nothing is stored. The index is the key's position after insertion: with keys 1,
    /// 5 and 9, adding key 7 gives index 2.
    /// </summary>
    protected virtual void Add(TValue item, out int index, out TKey key)
    {
        lock (((ICollection)this).SyncRoot)
        {
            key = GetKey(item);
            _sortedList.Add(key, item);
            index = _sortedList.Keys.IndexOf(key);
        }
    }

    /// <summary>
    /// The index is read before removal, so it names the position the value held. An absent key
    /// gives -1, Remove returns false and nothing changes. Any stored value with the same key is
    /// removed, not only the same instance.
    /// </summary>
    protected virtual bool Remove(TValue item, out int index, out TKey key)
    {
        var changed = false;
        lock (((ICollection)this).SyncRoot)
        {
            key = GetKey(item);
            index = _sortedList.Keys.IndexOf(key);
            changed = _sortedList.Remove(key);
        }

        return changed;
    }

    /// <summary>
    /// The new key is read again from the selector, so call this after the item's key source has
    /// changed, passing the key the item was stored under.
    /// </summary>
    protected void ChangeItemKey(TValue item, TKey oldKey)
    {
        // The item was found. It needs to be replaced with a new key.
        if (!_sortedList.ContainsKey(oldKey))
        {
            throw new ArgumentException("Old item key not exist");
        }
        // Remove the item from the list by its key.
        if (!_sortedList.Remove(oldKey))
        {
            throw new ArgumentException("Old item not exist");
        }

        _sortedList.Add(GetKey(item), item);
    }

    protected TKey GetKey(TValue item)
    {
        return _keySelector(item);
    }

    // Synchronization root for this object.
    bool ICollection.IsSynchronized => true;

    /// <summary>
    /// Private lock object taken by the Add and Remove overloads; the getters and enumerators do
    /// not take it.
    /// </summary>
    object ICollection.SyncRoot => _syncLock;

    void ICollection.CopyTo(Array array, int arrayIndex)
    {
        _sortedList.Values.ToArray().CopyTo(array, arrayIndex);
    }

    // ICollection<T> Members

    bool ICollection<TValue>.IsReadOnly => ((ICollection<KeyValuePair<TKey, TValue>>)_sortedList).IsReadOnly;

    void ICollection<TValue>.CopyTo(TValue[] array, int arrayIndex)
    {
        _sortedList.Values.CopyTo(array, arrayIndex);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _sortedList.Values.GetEnumerator();
    }
}

public class SortedComparerObservableCollection<TKey, TValue> :
    SortedComparerCollection<TKey, TValue>,
    IReadOnlyObservableCollection<TValue>
{
    private readonly IDisposeTokenSource _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;
    protected bool _isDisposed;
    private readonly object _lock = new();

    /// <summary>
    /// When no token is given, the collection creates its own token source, and Dispose then works;
    /// otherwise the caller's token controls the lifetime. Either way, _dispose runs when the token
    /// raises Disposing.
    /// </summary>
    public SortedComparerObservableCollection(Func<TValue, TKey> keySelector, IComparer<TKey> comparer, IDisposeToken disposeToken) : base(keySelector, comparer)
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

    public SortedComparerObservableCollection(Func<TValue, TKey> keySelector, IComparer<TKey> comparer) : this(
        keySelector, comparer, disposeToken: null)
    {
    }

    public IList<TKey> Keys => SortedListBase.Keys;

    public TValue this[int index] => SortedListBase.ElementAt(index).Value;

    protected override void Add(TValue item, out int index, out TKey key)
    {
        base.Add(item, out index, out key);

        OnCollectionChanged(
            new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
        OnPropertyChanged(
            new PropertyChangedEventArgs("Item[]"));
    }

    /// <summary>
    /// Notifications are raised only when a value was actually removed, and they use the index the
    /// value held before removal.
    /// </summary>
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
    /// Removes the first value repeatedly, so each removal raises its own Remove notification at
    /// index 0. A final Reset follows even when the list was already empty.
    /// </summary>
    public override void Clear()
    {
        while (SortedListBase.Any())
        {
            Remove(SortedListBase.Values.First());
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
    /// The flag is checked before the lock and again inside it, so only one caller sets it, and a
    /// later call throws ObjectDisposedException. Dropping both handler lists afterwards ends all
    /// notifications.
    /// </summary>
    private void _dispose()
    {
        _throwIfDisposed();

        // thread safe checking
        lock (_lock)
        {
            _throwIfDisposed();
            _isDisposed = true;
        }

        _propertyChanged = null;
        _collectionChanged = null;
    }

    /// <summary>
    /// Only an owned token source can be disposed from here. A collection built on a caller's token
    /// throws InvalidOperationException and ends when that token is disposed.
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
    /// Subscriptions made through INotifyPropertyChanged pass through here, so adding a handler
    /// after disposal throws, while removing one always works.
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

    IDisposeToken IReadOnlyObservableCollection<TValue>.DisposeToken => _disposeToken;
}
