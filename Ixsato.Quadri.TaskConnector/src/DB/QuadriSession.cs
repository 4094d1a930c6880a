/*
 * Manages a Novapoint Session for one task, optionally bracketed by a TaskConnectionManager
 * transaction. Start creates and starts the Session and then, if batch was requested, starts a
 * transaction. Dispose ends the session if it is still valid, then ends the transaction. Disposing
 * a session that was never started only marks it disposed. The implicit conversion hands the
 * underlying Session to APIs that expect one.
 */
using Ixsato.Quadri.TaskConnector.Exceptions;
using Novapoint.Service.TaskConnector;
using System;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;

namespace Ixsato.Quadri.TaskConnector.DB
{
    /// <summary>
    /// QuadriSession Klasse. Sie verwaltet eine Novapoint-Session. (Start/Ende)
    /// </summary>
    public class QuadriSession: IDisposable
    {
        private Session _session;
        private Task _task;
        private bool _isDisposed;
        private bool _hasStarted;
        private bool _hasEnded;
        private bool _batch;

        public QuadriSession(Task task, bool batch = false)
        {
            _task = task ?? throw new ArgumentNullException(nameof(task));
            _batch = batch;
            _isDisposed = false;
            _hasStarted = false;
            _hasEnded = false;
        }

        public bool IsDisposed => _isDisposed;

        /// <summary>
        /// Startet eine Quadri-Transaktion, falls eine QuadriSession als batch erstellt wurde.
        /// </summary>
        private void _startBatch()
        {
            if (_batch)
                TaskConnectionManager.StartTransaction();
        }

        /// <summary>
        /// Beendet eine Quadri-Transaktion, falls eine QuadriSession als batch erstellt wurde.
        /// </summary>
        private void _endBatch()
        {
            if (_batch)
                TaskConnectionManager.EndTransaction();
        }

        public void Start()
        {
            // Repeated Start calls return without opening a second session or transaction.
            if (_hasStarted) 
                return;

            if (_isDisposed)
                throw new ObjectDisposedException(nameof(QuadriSession));

            _session = new Session();
            _session.StartSession(_task);
            // The transaction opens only after StartSession returns, so if StartSession throws, no
            // transaction is left open.
            _startBatch();
            _hasStarted = true;
        }

        private void _endSession()
        {
            if (!_hasStarted)
                return;

            if (_isDisposed)
                throw new ObjectDisposedException(nameof(QuadriSession));

            // An invalid session is not ended, but the batch transaction below is still ended.
            if (_session.IsValidSession())
                _session.EndSession();

            if (_batch)
                _endBatch();

            _hasEnded = true;
        }

        public void Dispose()
        {
            _endSession();
            _isDisposed = true;
        }


        public static implicit operator Session(QuadriSession qs)
        {
            // Yields null before Start, because _session is assigned only there.
            return qs._session;
        }
    }
}
