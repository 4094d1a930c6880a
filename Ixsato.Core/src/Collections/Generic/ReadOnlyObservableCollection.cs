/*
 * A read-only view that uses the parent collection itself as its internal collection, so reads and
 * relayed events come straight from the parent. It neither subscribes to the parent's change and
 * disposal events nor copies items at start-up.
 */
using System;

namespace Ixsato.Core.Collections.Generic;

public sealed class ReadOnlyObservableCollection<T> : ReadOnlyObservableCollectionBase<T, T>
{
    public ReadOnlyObservableCollection(IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken = null,
        Boolean syncDisposeParentCollection = false)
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
}
