/*
 * A read-only view backed directly by the parent collection, like ReadOnlyObservableCollection. It
 * raises its PropertyChanged and CollectionChanged notifications through the RaiseSafe extension
 * instead of a plain invocation. Parent events are not attached and no items are copied at
 * start-up.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Ixsato.Core.Extensions;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlySafeObservableCollection<T> : ReadOnlyObservableCollectionBase<T, T>
{
    public ReadOnlySafeObservableCollection(IReadOnlyObservableCollection<T> collection,
        IDisposeToken? disposeToken = null, Boolean syncDisposeParentCollection = false)
        : base(collection, disposeToken, syncDisposeParentCollection)
    {
    }

    protected override IReadOnlyObservableCollection<T> InitializeInternalCollection(IDisposeToken disposeToken)
    {
        return ParentCollection;
    }

    protected override void InitializeCollection()
    {
    }

    protected override Boolean AttachEventToParentCollection => false;

    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
        // The callback invokes the delegate it is given with this collection as sender and the
        // original arguments.
        __propertyChanged?.RaiseSafe(d => { d.Invoke(this, e); });
    }

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        __collectionChanged?.RaiseSafe(d => { d.Invoke(this, e); });
    }
}
