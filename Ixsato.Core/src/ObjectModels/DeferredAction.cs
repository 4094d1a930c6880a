using System;
using System.Threading;
using System.Threading.Tasks;

namespace Ixsato.Core.ObjectModels
{
	/// <summary>
	/// Allow to defer the execution of an action, if the call to TryExecute is executed many time during the defered action period, 
	/// the deferred action is only executed once after the last call of TryExecute; This mode is useful to avoid treatment inside a loop
	/// where the action does the same thing on every iteration of the loop.
	/// </summary>
	public class DeferredAction
	{
		/// <summary>
		/// The delay is in milliseconds and is passed to Task.Delay, where -1 waits indefinitely
		/// and other negative values throw.
		/// </summary>
		private readonly int _delay;
		private Action _currentAction;
		private CancellationTokenSource _cts;

		/// <summary>
		/// Creates a new instance of <see cref="DeferredAction"/> with an specified delay
		/// </summary>
		/// <param name="delay">The delay to wait before executing ( in milliseconds )</param>
		public DeferredAction(int delay)
        {
            _delay = delay;
        }

        /// <summary>
        /// Triggers the cancel of the execution of the DeferredActionProcess
        /// </summary>
        public void Cancel()
        {
			_cts?.Cancel();
            Started = false;
        }

		/// <summary>
		/// Indicates that the deferred action is not yet executed and is waiting for the delay to complete
		/// </summary>
		public bool Started
		{
			get;
			private set;
		}

		/// <summary>
		/// Tries to execute the specified <see cref="Action"/>, if this method is called multiple times, it simply resets the delay.
		/// </summary>
		/// <param name="action">The action that must be executed</param>
		/// <param name="cts">An optional external cancellation token that you can use if you want to control the execution</param>
		public void TryExecute(Action action, CancellationTokenSource cts = null)
		{
			// Only the action from the latest call runs, because earlier pending delays are
			// cancelled below.
			_currentAction = action;
            // Cancelling a pending delay makes its continuation see IsCanceled and skip the
            // action. When nothing is pending, the old source is disposed instead.
            if(Started)
            {
                _cts?.Cancel();
            }
            else
            {
                _cts?.Dispose();
            }

			// A source passed in by the caller is used as is, and a later call here will cancel or
			// dispose it.
			_cts = cts ?? new CancellationTokenSource();
            
			Started = true;

            // ContinueWith runs whether the delay completes or is cancelled, hence the IsCanceled
            // check. For example, with a 200 ms delay, calls at 0, 100 and 250 ms run the action
            // once, at about 450 ms.
            Task.Delay(_delay, _cts.Token).ContinueWith(
                (Task t) => 
                {
                    if(t.IsCanceled is false)
                    {
                        // The action is queued on the thread pool, and Started is cleared without
                        // waiting for it to finish.
                        Task.Run(action);
                        Started = false;
                    }
                }
            );
		}

		/// <summary>
		/// Restarts the delay with the current action only while one is pending; when idle it does
		/// nothing.
		/// </summary>
		public void Report()
        {
            if(Started)
            {
				this.TryExecute(_currentAction);
			}
		}

		/// <summary>
		/// If the action is currently waiting the end of the delay, this method cancels the delay and calls the <see cref="Action"/> immediately
		/// </summary>
		public void Execute()
        {
            if(Started)
            {
                // Cancelling first stops the timed continuation from running the action a second
                // time. Here the action runs synchronously on the caller's thread.
                Cancel();
                _currentAction?.Invoke();
            }
        }

		/// <summary>
		/// Try to start the deferred action each time it was interrupted, only works for non null <see cref="Action"/>, otherwise throws an exception
		/// </summary>
		/// <exception cref="System.InvalidOperationException"></exception>
		public void Restart()
		{
			// Unlike Report, this also starts a new delay when nothing is pending.
			if (_currentAction != null)
			{
				TryExecute(_currentAction);
			}
			else
			{
				throw new InvalidOperationException("You must have called TryExecute at least one time to be able to restart the delay");
			}
		}

		/// <summary>
		/// Creates a new <see cref="DeferredAction"/> and starts the delay for the specified action
		/// </summary>
		/// <param name="action">The <see cref="Action"/> to be executed</param>
		/// <param name="cancellationTokenSource">An optional external cancellation token that you can use if you want to control the execution</param>
		/// <returns></returns>
		public static DeferredAction Start(Action action, int delay, CancellationTokenSource? cancellationTokenSource = null)
        {
            var defer = new DeferredAction(delay);
            defer.TryExecute(action, cancellationTokenSource);
            return defer;
        }
    }
}
