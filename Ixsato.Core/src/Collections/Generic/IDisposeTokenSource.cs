/*
 * Disposable owner of an IDisposeToken, exposing the same lock, state and guard.
 */
using System;

namespace Ixsato.Core.Collections.Generic
{
    public interface IDisposeTokenSource : IDisposable
    {
        object SyncLock { get; }
        IDisposeToken DisposeToken { get; }
        bool IsDisposed { get; }
        void ThrowIfDisposed();
    }
}
