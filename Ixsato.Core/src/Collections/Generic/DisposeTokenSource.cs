/*
 * Owns one DisposeToken and performs its single disposal, raising the token's Disposing and
 * Disposed events around setting IsDisposed.
 */
using System;

namespace Ixsato.Core.Collections.Generic
{
    public class DisposeTokenSource : IDisposeTokenSource, IDisposable
    {
        private readonly DisposeToken _disposeToken;

        private readonly object _syncLock = new object();

        object IDisposeTokenSource.SyncLock => _syncLock;

        public bool IsDisposed { get; private set; }

        public IDisposeToken DisposeToken => _disposeToken;

        public DisposeTokenSource()
        {
            _disposeToken = new DisposeToken(this);
        }

        /// <summary>
        /// Checked before and inside the lock so only the first call raises events. Disposing
        /// handlers run while IsDisposed is still false, Disposed handlers after it is true.
        /// </summary>
        public void Dispose()
        {
            if (IsDisposed)
                return;

            lock (_syncLock)
            {
                if (IsDisposed)
                    return;

                _disposeToken.OnDispose();

                IsDisposed = true;

                _disposeToken.OnDisposed();
            }

            GC.SuppressFinalize(this);
        }

        public void ThrowIfDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException("Object Disposed");
        }
    }
}
