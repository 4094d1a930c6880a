/*
 * Exposes a DisposeTokenSource's disposal state and events to consumers without letting them
 * dispose it. IsDisposed, ThrowIfDisposed and SyncLock defer to the source, which calls OnDispose
 * before marking itself disposed and OnDisposed after.
 */
using Ixsato.Core.Extensions;
using System;

namespace Ixsato.Core.Collections.Generic
{
    public class DisposeToken : IDisposeToken
    {
        private readonly IDisposeTokenSource _source;

        private EventHandler _disposing;

        private EventHandler _disposed;

        public object SyncLock => _source.SyncLock;

        public bool IsDisposed => _source?.IsDisposed ?? false;

        internal DisposeToken(IDisposeTokenSource source)
        {
            _source = source ?? throw new ArgumentNullException("source");
        }

        public void ThrowIfDisposed()
        {
            _source?.ThrowIfDisposed();
        }

        /// <summary>
        /// Subscribing once the source is disposed throws ObjectDisposedException; unsubscribing
        /// never checks.
        /// </summary>
        public event EventHandler Disposing
        {
            add
            {
                ThrowIfDisposed();

                _disposing += value;
            }
            remove
            {
                _disposing -= value;
            }
        }

        public event EventHandler Disposed
        {
            add
            {
                ThrowIfDisposed();

                _disposed += value;
            }
            remove
            {
                _disposed -= value;
            }
        }

        internal void OnDispose()
        {
            _disposing.RaiseSafe(_raiseEventHandler);
        }

        internal void OnDisposed()
        {
            _disposed.RaiseSafe(_raiseEventHandler);
        }

        /// <summary>
        /// Calls one handler with this token as sender and empty args; this is the callback given
        /// to RaiseSafe.
        /// </summary>
        private void _raiseEventHandler(EventHandler d)
        {
            d(this, EventArgs.Empty);
        }
    }
}
