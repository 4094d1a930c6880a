/*
 * Read side of a disposal signal: a lock object, the disposed state, a throwing guard and the
 * disposal events.
 */
using System;

namespace Ixsato.Core.Collections.Generic
{
    public interface IDisposeToken
    {
        object SyncLock { get; }
        bool IsDisposed { get; }
        void ThrowIfDisposed();
        event EventHandler Disposing;
        event EventHandler Disposed;
    }
}
