/*
 * Runs caller-supplied, unstarted tasks one at a time on a dedicated thread that owns a WPF
 * Dispatcher. The thread is created on first use and again after a shutdown. When the dispatcher
 * goes idle, a one-shot timer is armed for one second, and any new post disarms it. If the timer
 * fires while no task is counted as pending, the dispatcher is shut down.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixsato.Revit.WorkDispatcher {
  public class WorkDispatcherService {
    static readonly object _staticLock = new object();

    private static WorkDispatcherService _instance;
    /// <summary>
    /// Double-checked locking: once the single instance exists, the outer null test skips the lock.
    /// </summary>
    public static WorkDispatcherService Instance {
      get {
        if (_instance == null) {
          lock (_staticLock) {
            if (_instance == null) {
              _instance = new WorkDispatcherService();
            }
          }
        }
        return _instance;
      }
    }

    int _workDispatcherCountWaitAction;

    readonly object _syncLockWorkDispatcher = new object();
    readonly System.Threading.Timer _workDispatcherTimer;
    Dispatcher _workDispatcher;

    WorkDispatcherService() {
      // The timer starts disarmed, and only the idle hook arms it.
      _workDispatcherTimer = new System.Threading.Timer(
        (obj) => {
          _stopWorkDispatcher();
        }, null,
        System.Threading.Timeout.InfiniteTimeSpan,
        System.Threading.Timeout.InfiniteTimeSpan);
    }

    public Task<T> InvokeInWorkDispatcher<T>(Task<T> task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle) {
      // The base overload returns the object it was given, so the cast back to Task<T> holds.
      return (Task<T>)InvokeInWorkDispatcher((Task)task, dispatcherPriority);
    }

    /// <summary>
    /// The task must not be started yet, since RunSynchronously throws for a started task. It runs
    /// and completes on the dispatcher thread.
    /// </summary>
    public Task InvokeInWorkDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle) {
      task.ConfigureAwait(false);
      lock (_syncLockWorkDispatcher) {
        _getWorkDispatcher()
          .BeginInvoke(new Action(() => {

            try {
              task.RunSynchronously();
            } finally {
              lock (_syncLockWorkDispatcher) {
                _workDispatcherCountWaitAction--;
              }
            }

          }), dispatcherPriority);
        // Counted when posted, under the same lock as the stop timer, so the dispatcher is not
        // shut down while a task is queued or running.
        _workDispatcherCountWaitAction++;
      }

      return task;
    }

    Dispatcher _getWorkDispatcher() {

      lock (_syncLockWorkDispatcher) {
        // A dispatcher whose shutdown has begun accepts no more work, so it is replaced by a new
        // thread.
        if (_workDispatcher == null 
            || _workDispatcher.HasShutdownStarted) {
          _startWorkDispatcher();
        }

        return _workDispatcher;
      }
    }



    void _startWorkDispatcher() {
      lock (_syncLockWorkDispatcher) {
        if (_workDispatcher == null 
            || _workDispatcher.HasShutdownStarted) {
          // The caller blocks until the new thread has captured its dispatcher, so _workDispatcher
          // is set before the lock is released.
          var mre = new ManualResetEvent(false);
          Dispatcher dispatcher = null;
          var thread = new Thread(() => {
            dispatcher = Dispatcher.CurrentDispatcher;
            dispatcher.Hooks.DispatcherInactive += _onDispatcherInactive;
            // Removing the idle handler before adding it keeps at most one subscription.
            dispatcher.Hooks.OperationPosted += (sender, e) => {
              try {
                _cancelWorkDispatcherStopTimer();
              } finally {
                ((Dispatcher)sender).Hooks.DispatcherInactive -= _onDispatcherInactive;
                ((Dispatcher)sender).Hooks.DispatcherInactive += _onDispatcherInactive;
              }
            };
            mre.Set();
            Dispatcher.Run();
          });
          thread.Start();
          mre.WaitOne();
          _workDispatcher = dispatcher;
        }
      }
    }

    /// <summary>
    /// After arming the timer, the handler removes itself, so it fires once per idle period until
    /// the next post re-subscribes it.
    /// </summary>
    void _onDispatcherInactive(object sender, EventArgs e) {
      try {
        _resetWorkDispatcherStopTimer();
      } finally {
        ((Dispatcher)sender).Hooks.DispatcherInactive -= _onDispatcherInactive;
      }
    }

    void _cancelWorkDispatcherStopTimer() {
      _workDispatcherTimer.Change(
        System.Threading.Timeout.InfiniteTimeSpan,
        System.Threading.Timeout.InfiniteTimeSpan);
    }

    void _resetWorkDispatcherStopTimer() {
      _workDispatcherTimer.Change(
        TimeSpan.FromSeconds(1),
        System.Threading.Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Runs on a timer thread; skips shutdown while a task is counted as queued or running.
    /// </summary>
    void _stopWorkDispatcher() {
      lock (_syncLockWorkDispatcher) {
        if (_workDispatcher != null
            && _workDispatcherCountWaitAction == 0) {
          _workDispatcher.InvokeShutdown();
        }

      }
    }
  }
}
