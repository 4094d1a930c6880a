/*
 * Groups items by the key each one reports and keeps a sorted list from each key to a bucket of
 * every item with that key. Only the first item of each bucket is shown, so enumeration, Count,
 * CopyTo and the indexer all see one item per key, in key order. The public Add and Remove forward
 * to protected overloads whose out parameters give the key, its position and whether a key
 * appeared or vanished; derived classes use these to raise notifications. Each stored item's
 * KeyChanged event is handled by moving the item out of its old bucket and adding it again. Every
 * mutation locks the object returned by SyncRoot.
 */
using System.Collections;

using Ixsato.Core.Converters;
using Ixsato.Core.Events;
using Ixsato.Core.Helpers;

using System.Runtime.Serialization;

namespace Ixsato.Core.Collections.Generic;

[Serializable]
public class DistinctKeyedCollection<
    TKey, 
    TValue
    >
    : ICollection<TValue>,
        ICollection
    where TKey : IComparable<TKey>
    where TValue : IKeyedItem<TKey>
{

    /// <summary>
    /// The collection expression in Add creates each bucket as a List&lt;TValue&gt;, and the
    /// deserialization hook relies on this when it casts buckets to IList&lt;TValue&gt;. A key
    /// stays in the list only while its bucket holds at least one item, because Remove and
    /// ChangeItemKey drop emptied buckets.
    /// </summary>
    readonly SortedList<TKey, ICollection<TValue>> _sortedList;
    /// <summary>
    /// Derived classes share this lock through ICollection.SyncRoot. Monitor locks are re-entrant,
    /// so their overrides can lock it around base calls that lock it again.
    /// </summary>
    readonly object _syncLock = new object();

    public DistinctKeyedCollection( )
    {
        _sortedList = new SortedList<TKey, ICollection<TValue>>( );
    }

    public IList<TKey> Keys
    {
        get {
            return _sortedList.Keys;
        }
    }

    /// <summary>
    /// Returns the first item stored under key; a missing key throws KeyNotFoundException from the
    /// sorted list.
    /// </summary>
    public virtual TValue this[ TKey key ]
    {
        get
        {
            if( _sortedList != null )
            {
                return _sortedList[ key ].First( );
            }

            return default( TValue );
        }
    }

    /// <summary>
    /// Counts distinct keys, not stored items: two items with the same key count once.
    /// </summary>
    public int Count
    {
        get {
            return _sortedList.Count;
        }
    }

    /// <summary>
    /// Built anew on each read, mapping each key to its bucket's first item.
    /// </summary>
    protected IDictionary<TKey, TValue> Dictionary
    {
        get {
            return _sortedList.ToDictionary( t => t.Key, t => t.Value.First( ) );
        }
    }

    protected SortedList<TKey, ICollection<TValue>> SortedListBase
    {
        get {
            return _sortedList;
        }
    }

    /// <summary>
    /// Goes through the virtual overload, so a derived class's notifications fire for each added
    /// item.
    /// </summary>
    public virtual void Add( TValue value )
    {
        Add( value, out _, out _, out _ );
    }

    /// <summary>
    /// Adds one item at a time in input order, so an exception part way through leaves the earlier
    /// items added.
    /// </summary>
    public void AddRange( IEnumerable<TValue> values )
    {
        foreach( var value in values )
        {
            Add( value );
        }
    }

    public virtual bool Remove( TValue value )
    {
        return Remove( value, out _, out _, out _ );
    }

    public void RemoveRange( IEnumerable<TValue> values )
    {
        foreach( var value in values )
        {
            Remove( value );
        }
    }

    /// <summary>
    /// Detaches the key-change handler from every item before dropping the buckets, so a later key
    /// change on a cleared item no longer reaches ChangeItemKey.
    /// </summary>
    public virtual void Clear( )
    {
        foreach( var list in _sortedList.Values )
        {
            foreach( var item in list )
            {
                item.KeyChanged -= Item_KeyChanged;
            }
        }

        _sortedList.Clear( );
    }

    public bool TryGetValue( TKey key, out TValue value )
    {
        if( _sortedList.TryGetValue( key, out var distinctCollection ) )
        {
            value = distinctCollection.First( );
            return true;
        }

        value = default;
        return false;
    }

    /// <summary>
    /// Returns a copy of the key's bucket, so later changes to the collection do not affect it; a
    /// missing key throws KeyNotFoundException.
    /// </summary>
    public IEnumerable<TValue> GetValues( TKey key )
    {
        return _sortedList[ key ].ToList( );
    }

    /// <summary>
    /// On a missing key, values is an empty sequence rather than null.
    /// </summary>
    public bool TryGetValues( TKey key, out IEnumerable<TValue> values )
    {
        var result = _sortedList.TryGetValue( key, out var distinctCollection );
        values = result ? distinctCollection.ToList( ) : Enumerable.Empty<TValue>( );
        return result;
    }

    /// <summary>
    /// Matches by key only: returns true whenever any stored item has the same key as value, even
    /// if value itself was never added.
    /// </summary>
    public bool Contains( TValue value )
    {
        return _sortedList.ContainsKey( KeyedItemHelper.GetKey<TKey, TValue>( value ) );
    }

    public bool ContainsKey( TKey key )
    {
        return _sortedList.ContainsKey( key );
    }

    /// <summary>
    /// Yields the first item of each bucket in ascending key order.
    /// </summary>
    public IEnumerator<TValue> GetEnumerator( )
    {
        return _sortedList.Select( t => t.Value.First( ) ).GetEnumerator( );
    }

    public int IndexOfKey( TKey key )
    {
        return _sortedList.IndexOfKey( key );
    }

    /// <summary>
    /// Finds or creates the bucket for value's key under the lock and appends value to it;
    /// isNewDistinctValue is true only when the bucket was created. index is the key's position
    /// after insertion: with keys {1, 3}, adding an item with key 2 gives index 1. The handler is
    /// detached before it is attached, so an item added again stays subscribed only once.
    /// </summary>
    protected virtual void Add( 
        TValue value, 
        out int index, 
        out TKey key, 
        out bool isNewDistinctValue )
    {
        isNewDistinctValue = false;
        index = -1;
        lock( ( ( ICollection ) this ).SyncRoot )
        {
            key = KeyedItemHelper.GetKey<TKey, TValue>( value );
            if( !_sortedList.TryGetValue( key, out var distinctCollection ) )
            {
                isNewDistinctValue = true;
                _sortedList.Add( key, distinctCollection = [] );
            }

            index = IndexOfKey( key );
            distinctCollection.Add( value );
        }

        value.KeyChanged -= Item_KeyChanged;
        value.KeyChanged += Item_KeyChanged;
    }

    /// <summary>
    /// Removes one matching item from its key's bucket, dropping the key and setting
    /// isRemovedDistinctValue if the bucket becomes empty. index is the key's position before
    /// removal, or -1 when the key is absent.
    /// </summary>
    protected virtual bool Remove( 
        TValue value, 
        out int index, 
        out TKey key,
        out bool isRemovedDistinctValue )
    {
        isRemovedDistinctValue = false;
        index = -1;
        var result = false;
        lock( ( ( ICollection ) this ).SyncRoot )
        {
            key = KeyedItemHelper.GetKey<TKey, TValue>( value );
            if( _sortedList.TryGetValue( key, out var distinctCollection ) )
            {
                index = IndexOfKey( key );
                if( index >= 0 )
                {
                    result = distinctCollection.Remove( value );
                    if( result && !distinctCollection.Any( ) )
                    {
                        _sortedList.Remove( key );
                        isRemovedDistinctValue = true;
                    }
                }
            }
        }

        if( result )
        {
            value.KeyChanged -= Item_KeyChanged;
        }

        return result;
    }

    /// <summary>
    /// oldKey is needed because the item already reports its new key, so the overridable Remove
    /// cannot find it. Throws ArgumentException if the old bucket or the item is missing. An
    /// emptied old bucket is dropped, derived classes are told of the removal through
    /// OnOldKeyRemoved, and the item is added again through the overridable Add, which reattaches
    /// the handler and, in derived classes, raises notifications.
    /// </summary>
    protected void ChangeItemKey( TValue item, TKey oldKey )
    {
        int index;
        TValue oldValue;
        lock( ( ( ICollection ) this ).SyncRoot )
        {
        if( !_sortedList.TryGetValue( oldKey, out var distinctCollection ) )
        {
            throw new ArgumentException( "Old item key not exist" );
        }

        index = IndexOfKey( oldKey );
        oldValue = distinctCollection.First( );
        if( !distinctCollection.Remove( item ) )
        {
            throw new ArgumentException( "Old item not exist" );
        }

        if( !distinctCollection.Any( ) )
        {
            _sortedList.Remove( oldKey );
        }
        }

        OnOldKeyRemoved( item, oldKey, index, oldValue );
        Add( item );
    }

    /// <summary>
    /// Runs after a re-keyed item has left oldKey's bucket, outside the lock. index is oldKey's
    /// position and oldValue the bucket's first item, both from before the removal.
    /// </summary>
    protected virtual void OnOldKeyRemoved( TValue item, TKey oldKey, int index, TValue oldValue )
    {
    }

    /// <summary>
    /// Subscribes the key-change handler on every stored item after deserialization, so key changes
    /// keep moving items between buckets.
    /// </summary>
    [OnDeserialized]
    void OnDeserializedMethod( StreamingContext context )
    {
        foreach( var list in _sortedList.Values )
        {
            foreach( var dataRow in ( IList<TValue> ) list )
            {
                dataRow.KeyChanged += Item_KeyChanged;
            }
        }
    }

    #region Private implementation

    /// <summary>
    /// Reports true because the mutation paths lock SyncRoot; reads and enumeration take no lock.
    /// </summary>
    bool ICollection.IsSynchronized {
        get {
            return true;
        }
    }

    object ICollection.SyncRoot {
        get {
            return _syncLock;
        }
    }

    /// <summary>
    /// Copies one item per key, each bucket's first, in key order, starting at index.
    /// </summary>
    void ICollection.CopyTo( Array array, int index )
    {
        var selectList = _sortedList.Values.Select( l => l.First( ) ).ToArray( );
        selectList.CopyTo( array, index );
    }

    int ICollection<TValue>.Count => _sortedList.Count;

    bool ICollection<TValue>.IsReadOnly => ( ( ICollection<KeyValuePair<TKey, ICollection<TValue>>> ) _sortedList ).IsReadOnly;

    /// <summary>
    /// Uses the same projection as ICollection.CopyTo; the array needs room for Count items from
    /// arrayIndex onward.
    /// </summary>
    void ICollection<TValue>.CopyTo( TValue[ ] array, int arrayIndex )
    {
        var selectList = _sortedList.Values.Select( l => l.First( ) ).ToList( );
        selectList.CopyTo( array, arrayIndex );
    }

    IEnumerator IEnumerable.GetEnumerator( )
    {
        return _sortedList.Select( t => t.Value.First( ) ).GetEnumerator( );
    }

    /// <summary>
    /// Casts sender to TValue, so the event must be raised by the stored item itself.
    /// </summary>
    void Item_KeyChanged( object sender, KeyChangedEventArgs<TKey> e )
    {
        ChangeItemKey( ( TValue ) sender, e.OldKey );
    }

    #endregion

}
