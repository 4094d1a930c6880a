/*
 * Base read-only observable list contract: indexed access, change notifications, disposal, and the
 * dispose token that governs its lifetime.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixsato.Core.Collections.Generic
{
    public interface IReadOnlyObservableCollection<out T> : IReadOnlyList<T>, INotifyPropertyChanged, INotifyCollectionChanged, IDisposable
    {
        IDisposeToken DisposeToken { get; }
    }
}
