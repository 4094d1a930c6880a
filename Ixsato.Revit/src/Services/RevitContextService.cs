/*
 * Runs delegates and tasks in a chosen Revit execution context: the WPF main dispatcher, a
 * separate work dispatcher, a Revit external event, or the default task scheduler. One instance is
 * registered with ServiceManager, and Initialize adds one ExternalCommandContext per add-in id
 * next to a default context kept under Guid.Empty. Each ExternalCommandContext pairs an
 * ExternalEvent with a queue that a background task fills before it raises the event. When Revit
 * calls the handler, the queue is drained on the Revit thread. Tasks passed in must still be
 * unstarted, because every route starts them itself.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using Ixsato.Core;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.WorkDispatcher;
using Autodesk.Revit.DB;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;


namespace Ixsato.Revit.Services
{
    public class RevitContextService : IRevitContextService
    {
        /// <summary>
        /// Maps an add-in GUID to its external-event context; Guid.Empty holds the default context
        /// used by the overloads that take no AddInId.
        /// </summary>
        SortedDictionary<Guid, ExternalCommandContext> _externalCommandContexts;
        /// <summary>
        /// Captured in the constructor so that later calls from any thread can post work to the
        /// thread that created the service.
        /// </summary>
        Dispatcher _mainDispatcher;

        // >>>> Class method

        public static void Initialize(ControlledApplication application)
        {
            // The service is created only on the first call; later calls from other add-ins reuse
            // it and only add their own context.
            IRevitContextService service;
            if (!ServiceManager.TryGetService(out service, null, true)) {
                service = new RevitContextService();
                ServiceManager.RegisterService(service);
            }
            // The cast fails if another IRevitContextService implementation was registered, and in
            // that case no per-add-in context is added.
            RevitContextService revitContextService = service as RevitContextService;
            if (revitContextService != null) {
                Guid guid = application.ActiveAddInId.GetGUID();
                // A repeated Initialize for the same add-in id leaves its existing context in
                // place instead of throwing on a duplicate key.
                if (!revitContextService._externalCommandContexts.ContainsKey(guid)) {
                    revitContextService._externalCommandContexts.Add(guid, new ExternalCommandContext());
                }
            }
        }

        // <<<< Class method

        private RevitContextService()
        {
            // Check if the current thread is the main thread
            if (Dispatcher.CurrentDispatcher.Thread.ManagedThreadId != 1) {
                // Construction succeeds only when the current dispatcher's thread has managed
                // thread id 1.
                throw new System.Exception("Invalid thread");
            }

            _externalCommandContexts = new SortedDictionary<Guid, ExternalCommandContext>();
            // The default context is created here, so Guid.Empty is always present for
            // _invokeInExternalCommand(Task).
            _externalCommandContexts.Add(Guid.Empty, new ExternalCommandContext());

            _mainDispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Routes an unstarted task to the execution context chosen by invokeType and returns that
        /// same task, so callers can await it. dispatcherPriority matters only for the two
        /// dispatcher routes.
        /// </summary>
        public Task Start(Task task, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            switch (invokeType) {
                case InvokeType.MainDispatcher:
                    InvokeInMainDispatcher(task, dispatcherPriority);
                    break;
                case InvokeType.WorkDispatcher:
                    InvokeInWorkDispatcher(task, dispatcherPriority);
                    break;
                case InvokeType.MainDispatcherCommand:
                    InvokeInExternalCommand(task);
                    break;
                case InvokeType.Asynchrone:
                    // Schedules the task with Task.Start on the current task scheduler rather than
                    // on a Revit-owned thread.
                    task.Start();
                    break;
                default:
                    throw new ArgumentException("invokeType is invalid");
            }

            return task;
        }

        public Task Invoke(Action action, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            Task task = new Task(action);
            return Start(task, invokeType, dispatcherPriority);
        }

        public Task<T> Start<T>(Task<T> task, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            // The cast always succeeds because Start returns the instance it was given.
            return (Task<T>)Start((Task)task, invokeType, dispatcherPriority);
        }

        public Task<T> Invoke<T>(Func<T> func, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            Task<T> task = new Task<T>(func);
            return Start(task, invokeType, dispatcherPriority);
        }

        #region InvokeInExternalCommand

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <param name="action">action to execute</param>
        /// <returns>Task invokeInExternalCommand</returns>
        public Task InvokeInExternalCommand(Action action)
        {
            // The task is only created here and stays cold; it is run later by RunSynchronously on
            // the Revit thread that drains the queue.
            Task task = new Task(action, TaskCreationOptions.LongRunning);
            task.ConfigureAwait(false);
            _invokeInExternalCommand(task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <typeparam name="T">Return type of func</typeparam>
        /// <param name="func">func to execute</param>
        /// <returns>Task of T invokeInExternalCommand</returns>
        public Task<T> InvokeInExternalCommand<T>(Func<T> func)
        {
            Task<T> task = new Task<T>(func, TaskCreationOptions.LongRunning);
            task.ConfigureAwait(false);
            _invokeInExternalCommand(task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <param name="task">task to execute</param>
        /// <returns>invokeInExternalCommand</returns>
        public Task InvokeInExternalCommand(Task task)
        {
            _invokeInExternalCommand(task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <typeparam name="T">Return type of task</typeparam>
        /// <param name="task">task to execute</param>
        /// <returns>Task invokeInExternalCommand</returns>
        public Task<T> InvokeInExternalCommand<T>(Task<T> task)
        {
            _invokeInExternalCommand(task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <param name="context">context from external command that will be used</param>
        /// <param name="action">action to execute</param>
        /// <returns>Task invokeInExternalCommand</returns>
        public Task InvokeInExternalCommand(AddInId context, Action action)
        {
            Task task = new Task(action, TaskCreationOptions.LongRunning);
            task.ConfigureAwait(false);
            _invokeInExternalCommand(context, task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <typeparam name="T">Return type of func</typeparam>
        /// <param name="context">context from external command that will be used</param>
        /// <param name="func">func to execute</param>
        /// <returns>Task of T invokeInExternalCommand</returns>
        public Task<T> InvokeInExternalCommand<T>(AddInId context, Func<T> func)
        {
            Task<T> task = new Task<T>(func, TaskCreationOptions.LongRunning);
            task.ConfigureAwait(false);
            _invokeInExternalCommand(context, task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <param name="context">context from external command that will be used</param>
        /// <param name="task">task to execute</param>
        /// <returns>invokeInExternalCommand</returns>
        public Task InvokeInExternalCommand(AddInId context, Task task)
        {
            _invokeInExternalCommand(context, task);
            return task;
        }

        /// <summary>
        /// Executed in OnIdling on main context
        /// </summary>
        /// <typeparam name="T">Return type of task</typeparam>
        /// <param name="context">context from external command that will be used</param>
        /// <param name="task">task to execute</param>
        /// <returns>Task invokeInExternalCommand</returns>
        public Task<T> InvokeInExternalCommand<T>(AddInId context, Task<T> task)
        {
            _invokeInExternalCommand(context, task);
            return task;
        }

        private void _invokeInExternalCommand(Task task)
        {
            _externalCommandContexts[Guid.Empty].InvokeInExternalCommand(task);
        }

        private void _invokeInExternalCommand(AddInId context, Task task)
        {
            // An add-in id that never went through Initialize has no context, and the call throws
            // ArgumentException.
            if (!_externalCommandContexts.TryGetValue(context.GetGUID(), out var externalCommandContext)) {
                throw new ArgumentException(nameof(context));
            }

            externalCommandContext.InvokeInExternalCommand(task);
        }

        /// <summary>
        /// Owns one ExternalEvent and a FIFO queue of tasks. The manual reset event is set while
        /// _executeExternalCommand is draining the queue, and the queue and that flag are only
        /// changed together under the same lock.
        /// </summary>
        private class ExternalCommandContext
        {
            private ExternalCommand _externalCommand;
            private ExternalEvent _externalEvent;
            private readonly Queue<Task> _externalCommandQueueTaskWaiting = new();
            private readonly ManualResetEvent _externalCommandManualResetEvent = new(false);

            public ExternalCommandContext()
            {
                _externalCommand = new ExternalCommand();
                _externalCommand.Executed += _externalCommand_Executed;
                _externalEvent = ExternalEvent.Create(_externalCommand);
            }

            public void InvokeInExternalCommand(Task task)
            {
                // Enqueuing runs on its own long-running task, so the caller never blocks, even
                // when it is on the Revit thread.
                new Task(() =>
                {
                    lock (_externalCommandManualResetEvent)
                    {
                        _externalCommandQueueTaskWaiting.Enqueue(task);
                        _externalEvent.Raise();

                        // If a drain is already running, it is certain to dequeue this task,
                        // because the drain's empty check and Reset take the same lock. No polling
                        // is needed in that case.
                        if (_externalCommandManualResetEvent.WaitOne(0))
                        {
                            return;
                        }
                    }

                    // Asynchrone sleep. Fix deadlock, because Revit use synchrone message, for ExternalEvent
                    do
                    {
                        // Until Revit starts the handler or the event is no longer pending, a
                        // WM_SETCURSOR message is sent to the Revit window about every 50 ms. The
                        // 50 ms comes from the WaitOne timeout.
                        IntPtr revitWindow = RevitExtension.GetRevitWindowIntPtr();
                        SendMessage(revitWindow, 0x0020 /* WM_SETCURSOR */, IntPtr.Zero, IntPtr.Zero);
                    } while (_externalEvent.IsPending && !_externalCommandManualResetEvent.WaitOne(50));
                }, TaskCreationOptions.LongRunning).Start();
            }

            private void _executeExternalCommand()
            {
                // The flag is set before the first dequeue. An enqueuer that takes the lock after
                // this point returns without polling and relies on this loop.
                _externalCommandManualResetEvent.Set();
                while (true)
                {
                    Task firstTask = null;
                    lock (_externalCommandManualResetEvent)
                    {
                        if (_externalCommandQueueTaskWaiting.Count > 0)
                        {
                            firstTask = _externalCommandQueueTaskWaiting.Dequeue();
                        }
                        else
                        {
                            // The flag is cleared inside the lock. A task enqueued after this
                            // finds the flag unset, and it raises and polls for a new handler
                            // call.
                            _externalCommandManualResetEvent.Reset();
                            break;
                        }
                    }

                    try
                    {
                        // Each task runs inline on the Revit thread in queue order. Its own
                        // exceptions are stored in the task; RunSynchronously throws here only for
                        // a task that was already started, for example, and that error is traced
                        // and skipped.
                        firstTask.RunSynchronously();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine(e.Message);
                    }
                }
                
            }

            private void _externalCommand_Executed(object? sender, EventArgs e)
            {
                _executeExternalCommand();
            }

            [DllImport("user32.dll")]
            private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        }

        #endregion

        #region ExternalCommand

        /// <summary>
        /// Revit calls Execute on its API thread when the ExternalEvent fires; the handler only
        /// forwards the call to the owning ExternalCommandContext through the Executed event.
        /// </summary>
        private class ExternalCommand : IExternalEventHandler
        {
            public void Execute(UIApplication app)
            {
                Executed(this, EventArgs.Empty);
            }

            /// <summary>
            /// Gives a fixed name, "RevitContextService_ExternalCommand", which is the same for
            /// every context.
            /// </summary>
            public string GetName() => nameof(RevitContextService) + "_" + nameof(ExternalCommand);

            public event EventHandler Executed;
        }

        #endregion

        #region InvokeInMainDispatcher

        public Dispatcher GetDispatcher()
        {
            return _mainDispatcher;
        }

        public Task InvokeInMainDispatcher(Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            Task task = new Task(action);
            task.ConfigureAwait(false);
            _invokeInMainDispatcher(task, dispatcherPriority);
            return task;
        }

        public Task<T> InvokeInMainDispatcher<T>(Func<T> func, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            Task<T> task = new Task<T>(func);
            task.ConfigureAwait(false);
            _invokeInMainDispatcher(task, dispatcherPriority);
            return task;
        }

        public Task InvokeInMainDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            task.ConfigureAwait(false);
            _invokeInMainDispatcher(task, dispatcherPriority);
            return task;
        }

        public Task<T> InvokeInMainDispatcher<T>(Task<T> task, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            task.ConfigureAwait(false);
            _invokeInMainDispatcher(task, dispatcherPriority);
            return task;
        }

        public void _invokeInMainDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
#pragma warning disable CA2012 // Utilisez ValueTasks avec prudence
            // Posts without waiting, so the caller returns at once. The task then runs inline on
            // the main dispatcher thread at the given priority, and the returned task completes
            // when that run ends.
            _mainDispatcher.BeginInvoke(dispatcherPriority, new Action(() =>
            {
                task.RunSynchronously();
            }));
#pragma warning restore CA2012 // Utilisez ValueTasks avec prudence
        }

        #endregion

        #region InvokeInWorkDispatcher

        public Task InvokeInWorkDispatcher(Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            // Wraps the delegate in an unstarted task and hands it to the WorkDispatcherService
            // singleton, which returns the task it was given.
            return WorkDispatcherService.Instance.InvokeInWorkDispatcher(new Task(action), dispatcherPriority);
        }

        public Task<T> InvokeInWorkDispatcher<T>(Func<T> func, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            return WorkDispatcherService.Instance.InvokeInWorkDispatcher(new Task<T>(func), dispatcherPriority);
        }

        public Task InvokeInWorkDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            return WorkDispatcherService.Instance.InvokeInWorkDispatcher(task, dispatcherPriority);
        }

        public Task<T> InvokeInWorkDispatcher<T>(Task<T> task, DispatcherPriority dispatcherPriority = DispatcherPriority.Send)
        {
            return WorkDispatcherService.Instance.InvokeInWorkDispatcher(task, dispatcherPriority);
        }

        #endregion
    }
}
