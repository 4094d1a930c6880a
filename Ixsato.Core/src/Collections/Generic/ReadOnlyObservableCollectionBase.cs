/*
 * Base for read-only views over a parent observable collection. It builds an internal collection
 * through InitializeInternalCollection, feeds it parent changes through the overridable Add,
 * Remove, Replace, Move and Reset hooks, and republishes the internal collection's events as its
 * own. Lifetime depends on a dispose token, either supplied by the caller or owned through the
 * collection's own source. Disposal of that token, or of the parent's token, unsubscribes
 * everything and can dispose the parent too. Derived classes that need fields inside
 * InitializeInternalCollection pass initialize false and call Initialize after setting them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace Ixsato.Core.Collections.Generic;

public abstract class ReadOnlyObservableCollectionBase<T_In, T_Out> : IReadOnlyObservableCollection<T_Out>
{
    /// <summary>
    /// Set only when no token was passed in; its presence is what lets Dispose and the
    /// parent-disposed handler dispose this collection.
    /// </summary>
    private readonly IDisposeTokenSource? _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;
    private readonly Boolean _syncDisposeParentCollection;
    private IReadOnlyObservableCollection<T_In>? _parentCollection;
    private IReadOnlyObservableCollection<T_Out>? _internalCollection;
    /// <summary>
    /// Guards _dispose against running twice; IsDisposed reads the token instead.
    /// </summary>
    private Boolean _isDisposed;
    
    protected abstract IReadOnlyObservableCollection<T_Out> InitializeInternalCollection(IDisposeToken disposeToken);
    
#region Current fields
    /// <summary>
    /// Protected so derived classes can raise the events in their own way while the base keeps the
    /// subscriber list.
    /// </summary>
    protected PropertyChangedEventHandler? __propertyChanged;
    protected NotifyCollectionChangedEventHandler? __collectionChanged;
#endregion

    public IDisposeToken DisposeToken => _disposeToken;

    public Boolean IsDisposed => _disposeToken.IsDisposed;

    protected virtual Boolean AttachEventToParentCollection => true;

    protected IReadOnlyObservableCollection<T_In> ParentCollection => _parentCollection!;
    /// <summary>
    /// InternalCollection is null until Initialize runs, and ParentCollection becomes null in
    /// OnDisposing; the null-forgiving access assumes neither is read outside those bounds.
    /// </summary>
    protected IReadOnlyObservableCollection<T_Out> InternalCollection => _internalCollection!;

    public ReadOnlyObservableCollectionBase(IReadOnlyObservableCollection<T_In> collection, IDisposeToken? disposeToken,
        Boolean syncDisposeParentCollection)
        : this(collection, true, disposeToken, syncDisposeParentCollection)
    {
    }

    public ReadOnlyObservableCollectionBase(IReadOnlyObservableCollection<T_In> collection, Boolean initialize,
        IDisposeToken? disposeToken, Boolean syncDisposeParentCollection)
    {
        if (disposeToken != null)
        {
            _disposeToken = disposeToken;
            // A caller token that is already disposed is rejected before any handler is attached.
            _disposeToken.ThrowIfDisposed();
        }
        else
        {
            _disposeTokenSource = new DisposeTokenSource();
            _disposeToken = _disposeTokenSource.DisposeToken;
        }

        // Whatever disposes the token, this handler turns that into _dispose for this collection.
        _disposeToken.Disposing += _onTokenDisposing;

        _syncDisposeParentCollection = syncDisposeParentCollection;

        _parentCollection = collection ?? throw new ArgumentNullException(nameof(collection));

        // With initialize false the derived constructor must call Initialize itself, or the
        // internal collection stays null and reads fail.
        if (initialize)
        {
            Initialize();
        }
    }

    private void _onTokenDisposing(Object? sender, EventArgs e)
    {
        _dispose();
    }

    /// <summary>
    /// Parent events are attached first. The internal collection's events are hooked before
    /// InitializeCollection fills it, so the initial fill goes out through this collection's own
    /// events.
    /// </summary>
    protected virtual void Initialize()
    {
        if (AttachEventToParentCollection)
        {
            _parentCollection!.CollectionChanged += _onParentCollectionChanged;
            _parentCollection.DisposeToken.Disposed += _onParentDisposeTokenDisposed;
        }

        _internalCollection = InitializeInternalCollection(_disposeToken);
        _internalCollection.PropertyChanged += _onInternalCollectionPropertyChanged;
        _internalCollection.CollectionChanged += _onInternalCollectionChanged;

        InitializeCollection();
    }

    private void _onParentDisposeTokenDisposed(Object? sender, EventArgs e)
    {
        // When this collection owns its token, disposing the source raises Disposing, which
        // reaches _dispose through _onTokenDisposing.
        if (_disposeTokenSource != null && !_disposeTokenSource.IsDisposed)
        {
            _disposeTokenSource.Dispose();
        }
        else
        {
            // With a caller-supplied or already disposed token, the Disposing handler is removed
            // first. A later disposal of that token then does not call _dispose a second time,
            // which would throw.
            _disposeToken.Disposing -= _onTokenDisposing;
            _dispose();
        }
    }
    
    protected virtual void InitializeCollection()
    {
        // ToList takes a snapshot of the parent and presents it as one block added at index 0.
        Add(0, ParentCollection.ToList());
    }

    public T_Out this[Int32 index]
    {
        get
        {
            _disposeToken.ThrowIfDisposed();
            // Reads and enumeration throw once the token is disposed.
            return _internalCollection![index];
        }
    }
    
    public Int32 Count
    {
        get
        {
            _disposeToken.ThrowIfDisposed();
            return _internalCollection!.Count;
        }
    }

    public IEnumerator<T_Out> GetEnumerator()
    {
        _disposeToken.ThrowIfDisposed();
        return _internalCollection!.GetEnumerator();
    }
    
    IEnumerator IEnumerable.GetEnumerator()
    {
        _disposeToken.ThrowIfDisposed();
        return _internalCollection!.GetEnumerator();
    }

    protected virtual void Add(Int32 newStartingIndex, IList newItems)
    {
    }

    protected virtual void Remove(Int32 oldStartingIndex, IList oldItems)
    {
    }

    /// <summary>
    /// Default Replace and Move are a Remove followed by an Add, so derived classes that implement
    /// only those two still follow every parent change.
    /// </summary>
    protected virtual void Replace(Int32 oldStartingIndex, IList oldItems, Int32 newStartingIndex, IList newItems)
    {
        Remove(oldStartingIndex, oldItems);
        Add(newStartingIndex, newItems);
    }

    protected virtual void Move(Int32 oldStartingIndex, Int32 newStartingIndex, IList items)
    {
        Remove(oldStartingIndex, items);
        Add(newStartingIndex, items);
    }

    protected virtual void Reset()
    {
    }

    public void Dispose()
    {
        // This method can dispose only when the token came from the collection's own source; a
        // caller's token must be disposed by its owner.
        if (_disposeTokenSource == null)
        {
            throw new InvalidOperationException(
                "Unable to dispose: the DisposeToken is not managed by this collection.");
        }

        _disposeTokenSource.Dispose();
    }

    private void _dispose()
    {
        if (_isDisposed)
        {
            // A second disposal throws, so every path into _dispose must run at most once.
            throw new InvalidOperationException("This collection is already disposed");
        }

        // _isDisposed is set only after OnDisposing completes, so overrides run while the
        // collection still counts as live here.
        OnDisposing();
        _isDisposed = true;
        OnDisposed();
    }

    protected virtual void OnDisposing()
    {
        _parentCollection!.DisposeToken.Disposed -= _onParentDisposeTokenDisposed;
        _parentCollection!.CollectionChanged -= _onParentCollectionChanged;
        _internalCollection!.PropertyChanged -= _onInternalCollectionPropertyChanged;
        _internalCollection!.CollectionChanged -= _onInternalCollectionChanged;
        // Dropping the handler fields releases every subscriber at once.
        __propertyChanged = null;
        __collectionChanged = null;
        
        // The parent is disposed only when that was requested at construction and its token is not
        // already disposed, which covers disposal triggered by the parent itself.
        if (_syncDisposeParentCollection && !_parentCollection!.DisposeToken.IsDisposed)
        {
            _parentCollection.Dispose();
        }

        // Derived overrides of OnDisposing that read ParentCollection must do so before calling
        // this base version.
        _parentCollection = null;
    }

    protected virtual void OnDisposed()
    {
    }
    
    protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        __propertyChanged?.Invoke(this, e);
    }

    protected event PropertyChangedEventHandler? PropertyChanged
    {
        add
        {
            // Subscribing after disposal throws; unsubscribing is always allowed.
            _disposeToken.ThrowIfDisposed();
            __propertyChanged += value;
        }
        remove { __propertyChanged -= value; }
    }

    #region Explicit implementations

    /// <summary>
    /// The interface event routes through the protected PropertyChanged, so both share
    /// __propertyChanged.
    /// </summary>
    event PropertyChangedEventHandler? INotifyPropertyChanged.PropertyChanged
    {
        add
        {
            _disposeToken.ThrowIfDisposed();
            PropertyChanged += value;
        }
        remove { PropertyChanged -= value; }
    }

    protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        __collectionChanged?.Invoke(this, e);
    }

    public event NotifyCollectionChangedEventHandler? CollectionChanged
    {
        add
        {
            _disposeToken.ThrowIfDisposed();
            __collectionChanged += value;
        }
        remove { __collectionChanged -= value; }
    }

    #endregion

    #region Event handlers

    private void _onParentCollectionChanged(Object? sender, NotifyCollectionChangedEventArgs e)
    {
        switch (e.Action)
        {
            case NotifyCollectionChangedAction.Add:
                Add(e.NewStartingIndex, e.NewItems!);
                break;
            case NotifyCollectionChangedAction.Remove:
                Remove(e.OldStartingIndex, e.OldItems!);
                break;
            case NotifyCollectionChangedAction.Replace:
                Replace(e.OldStartingIndex, e.OldItems!, e.NewStartingIndex, e.NewItems!);
                break;
            case NotifyCollectionChangedAction.Move:
                // For a move the same items are removed from the old position and added at the new
                // one, so NewItems serves as the moved block.
                Move(e.OldStartingIndex, e.NewStartingIndex, e.NewItems!);
                break;
            case NotifyCollectionChangedAction.Reset:
                // Derived Reset clears the view and InitializeCollection rebuilds it from the
                // parent; a view with an empty InitializeCollection must rebuild inside Reset.
                Reset();
                InitializeCollection();
                break;
        }
    }

    private void _onInternalCollectionPropertyChanged(Object? sender, PropertyChangedEventArgs e)
    {
        // Only a null or empty name, Count and the "Index[]" name are passed on; other property
        // names of the internal collection stay hidden.
        if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == nameof(Count) ||
            e.PropertyName == "Index[]")
        {
            OnPropertyChanged(e);
        }
    }

    private void _onInternalCollectionChanged(Object? sender, NotifyCollectionChangedEventArgs e)
    {
        // Events are re-raised with this collection as sender, not the internal one.
        OnCollectionChanged(e);
    }

    #endregion
}
