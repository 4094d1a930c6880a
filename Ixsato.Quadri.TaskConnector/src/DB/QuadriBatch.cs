/*
 * Wraps one TaskConnectionManager transaction in a start-once, end-once lifecycle. In auto mode
 * the constructor starts the transaction and Dispose ends it, while StartBatch and EndBatch throw
 * InvalidOperationException. In manual mode the caller calls StartBatch and then EndBatch, and
 * Dispose ends a transaction that was started but not yet ended. The started and ended flags only
 * move from false to true, so each instance opens at most one transaction.
 */
using System;

namespace Ixsato.Quadri.TaskConnector.DB
{
    /// <summary>
    /// QuadriBatch. Verwaltet Quadri-Transaktionen
    /// </summary>
    public class QuadriBatch: IDisposable
    {
        /// <summary>
        /// Fixed at construction; it decides whether the public StartBatch and EndBatch calls are
        /// allowed or throw.
        /// </summary>
        private readonly bool _autoStartDispose;
        private bool _isDisposed;
        private bool _hasStarted;
        private bool _hasEnded;

        public QuadriBatch(bool autoStartDispose = false)
        {
            _autoStartDispose = autoStartDispose;
            if (_autoStartDispose)
                _startBatch();
        }

        public bool HasStarted { get => _hasStarted; private set => _hasStarted = value; }
        public bool HasEnded { get => _hasEnded; private set => _hasEnded = value; }
        public bool IsDisposed { get => _isDisposed; private set => _isDisposed = value; }

        public void StartBatch()
        {
            if (_autoStartDispose)
                throw new InvalidOperationException();

            _startBatch();
        }

        private void _startBatch() 
        {
            _throwIfDisposed();
            // A batch can start only once: a second start, or a start after the batch has ended,
            // throws.
            if (HasStarted || HasEnded)
                throw new InvalidOperationException();

            Novapoint.Service.TaskConnector.TaskConnectionManager.StartTransaction();
            HasStarted = true;
        }

        public void EndBatch()
        {
            if (_autoStartDispose)
                throw new InvalidOperationException();

            _endBatch();
        }

        private void _endBatch() 
        {
            _throwIfDisposed();
            // Ending requires an earlier start and no earlier end.
            if (!HasStarted || HasEnded)
                throw new InvalidOperationException();

            Novapoint.Service.TaskConnector.TaskConnectionManager.EndTransaction();
            HasEnded = true;
        }


        private void _throwIfDisposed()
        {
            if (IsDisposed)
                throw new ObjectDisposedException(nameof(QuadriBatch));
        }

        public void Dispose()
        {
            _throwIfDisposed();

            if (HasStarted && !HasEnded && !_autoStartDispose)
                _endBatch();

            // In auto mode the constructor has already started the batch, so this call closes that
            // transaction.
            if (_autoStartDispose)
                _endBatch();
            
            IsDisposed = true;
        }
    }
}
