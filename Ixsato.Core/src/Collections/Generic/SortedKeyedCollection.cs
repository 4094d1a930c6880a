/*
 * Keeps IKeyedItem values in a SortedList under the key KeyedItemHelper reports for each, and
 * re-sorts an item whenever it raises KeyChanged. Add subscribes the collection to the item's
 * KeyChanged, and Remove and Clear unsubscribe it. The handler moves the item from its old key to
 * its new one through ChangeItemKey, whose virtual overload reports the old and new positions to
 * the observable subclass. After deserialization the handler is attached again to every stored
 * item.
 */
using System.Collections;
using System.Runtime.Serialization;
using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Ixsato.Core.Helpers;

namespace Ixsato.Core.Collections.Generic;

/// <summary>
///     Provides the base class for a generic sorted list.
/// </summary>
[Serializable]
public class SortedKeyedCollection<TKey, TValue> :
    ICollection<TValue>,
    ICollection
    where TKey : IComparable<TKey> where TValue : IKeyedItem<TKey>
{
    /// <summary>
    /// Protected so that the observable subclass can index and drain the list directly.
    /// </summary>
    protected SortedList<TKey, TValue> _sortedList;
    private readonly object _syncLock = new();

    //
    // Constructs a new sorted list. The new list is initially empty and has
    // a default initial capacity.
    //
    public SortedKeyedCollection()
    {
        _sortedList = new SortedList<TKey, TValue>();
    }

    public SortedKeyedCollection(IEnumerable<TValue> collection) : this()
    {
        foreach (var item in collection)
        {
            Add(item);
        }
    }

    public ICollection<TKey> Keys => _sortedList.Keys;

    public virtual TValue this[TKey key] => _sortedList == null ? default : _sortedList[key];

    public int Count => _sortedList.Count;
    protected IDictionary<TKey, TValue> Dictionary => _sortedList;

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

    /// <summary>
    /// Fetches the stored value so that removal goes through the virtual Remove and detaches the
    /// value's handler.
    /// </summary>
    public bool RemoveKey(TKey key)
    {
        return
            _sortedList.TryGetValue(key, out TValue item) &&
            Remove(item);
    }

    public void RemoveRange(IEnumerable<TValue> items)
    {
        foreach (var item in items)
        {
            Remove(item);
        }
    }

    /// <summary>
    /// Detaches each stored item's handler before clearing, so a cleared item's key change no
    /// longer reaches ChangeItemKey.
    /// </summary>
    public virtual void Clear()
    {
        foreach (var item in _sortedList.Values)
        {
            if (item is not null)
            {
                item.KeyChanged -= Item_KeyChanged;
            }
        }

        _sortedList.Clear();
    }

    public bool Contains(TValue item)
    {
        return _sortedList.ContainsKey(KeyedItemHelper.GetKey<TKey, TValue>(item));
    }

    public bool ContainsKey(TKey key)
    {
        return _sortedList.ContainsKey(key);
    }

    public IEnumerator<TValue> GetEnumerator()
    {
        return _sortedList.Values.GetEnumerator();
    }

    public bool TryGetValue(TKey key, out TValue item)
    {
        return _sortedList.TryGetValue(key, out item);
    }

    public int IndexOfKey(TKey key)
    {
        return _sortedList.IndexOfKey(key);
    }

    /// <summary>
    /// A duplicate key throws from SortedList.Add before any subscription, so that item is left
    /// unwatched. Removing the handler before adding it keeps repeated subscriptions from stacking.
    /// </summary>
    protected virtual void Add(TValue item, out int index, out TKey key)
    {
        index = -1;

        lock (((ICollection)this).SyncRoot)
        {
            key = KeyedItemHelper.GetKey<TKey, TValue>(item);
            _sortedList.Add(key, item);
            index = IndexOfKey(key);
        }

        item.KeyChanged -= Item_KeyChanged;
        item.KeyChanged += Item_KeyChanged;
    }

    /// <summary>
    /// Removal is by key position, so any stored item with an equal key is taken out. The passed
    /// item's handler is detached only after a removal succeeds.
    /// </summary>
    protected virtual bool Remove(TValue item, out int index, out TKey key)
    {
        var ok = false;
        index = -1;

        lock (((ICollection)this).SyncRoot)
        {
            key = KeyedItemHelper.GetKey<TKey, TValue>(item);
            index = IndexOfKey(key);
            if (0 <= index)
            {
                _sortedList.RemoveAt(index);
                ok = true;
            }
        }

        if (ok)
        {
            item.KeyChanged -= Item_KeyChanged;
        }

        return ok;
    }

    protected void ChangeItemKey(TValue item, TKey oldKey)
    {
        ChangeItemKey(item, oldKey, out _, out _, out _);
    }

    /// <summary>
    /// oldKey must be the key the item is stored under. If the new key already exists, the item is
    /// put back under oldKey before the ArgumentException is rethrown. Example: with keys 2, 4 and
    /// 8, changing the item at 2 to 6 gives oldIndex 0 and newIndex 1.
    /// </summary>
    protected virtual void ChangeItemKey(TValue item, TKey oldKey, out int oldIndex, out TKey newKey, out int newIndex)
    {
        lock (((ICollection)this).SyncRoot)
        {
        // The item was found. It needs to be replaced with a new key.
        // Get the index of the item.
        oldIndex = _sortedList.IndexOfKey(oldKey);
        // Remove the item from the list by its key.
        if (oldIndex < 0 || !_sortedList.Remove(oldKey))
        {
            throw new ArgumentException("Old item key not exist");
        }

        // Get the new key of the item.
        newKey = KeyedItemHelper.GetKey<TKey, TValue>(item);
        // Add the changed item with new key to the list.
        try
        {
            _sortedList.Add(newKey, item);
        }
        catch (ArgumentException)
        {
            _sortedList.Add(oldKey, item);
            throw;
        }
        // Get new index of the item.
        newIndex = _sortedList.IndexOfKey(newKey);
        }
    }

    /// <summary>
    /// Re-attaches the key-change handler to every item so the deserialized collection keeps
    /// re-sorting.
    /// </summary>
    [OnDeserialized]
    private void OnDeserializedMethod(StreamingContext context)
    {
        foreach (var item in _sortedList.Values)
        {
            item.KeyChanged += Item_KeyChanged;
        }
    }

    // Synchronization root for this object.
    bool ICollection.IsSynchronized => true;

    object ICollection.SyncRoot => _syncLock;

    void ICollection.CopyTo(Array array, int index)
    {
        _sortedList.Values.ToArray().CopyTo(array, index);
    }

    // ICollection<T> Members

    int ICollection<TValue>.Count => _sortedList.Count;

    bool ICollection<TValue>.IsReadOnly => ((ICollection<KeyValuePair<TKey, TValue>>)_sortedList).IsReadOnly;

    void ICollection<TValue>.CopyTo(TValue[] array, int arrayIndex)
    {
        _sortedList.Values.CopyTo(array, arrayIndex);
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return _sortedList.Values.GetEnumerator();
    }

    /// <summary>
    /// The sender must be the stored item: its old key locates the item, and its current key places
    /// it again.
    /// </summary>
    private void Item_KeyChanged(object sender, KeyChangedEventArgs<TKey> e)
    {
        ChangeItemKey((TValue)sender, e.OldKey);
    }
}
