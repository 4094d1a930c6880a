/*
 * Declares how work is routed to execution contexts and handed back as awaitable tasks. Start and
 * Invoke choose a target through an InvokeType value. The other families target a fixed context:
 * an external command, a main dispatcher or a work dispatcher. Each fixed family accepts an
 * Action, a Func<T>, a Task or a Task<T>, and returns Task or Task<T> so callers can await
 * completion or a result.
 */
using Autodesk.Revit.DB;
using System;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixsato.Revit.Services
{
    public interface IRevitContextService
    {
        /// <summary>
        /// Every dispatcher-based method defaults to DispatcherPriority.ApplicationIdle, which in
        /// WPF runs queued work only after input and rendering are done.
        /// </summary>
        Task Start(Task task, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task Invoke(Action action, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> Start<T>(Task<T> task, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> Invoke<T>(Func<T> func, InvokeType invokeType, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task InvokeInExternalCommand(Action action);

        Task<T> InvokeInExternalCommand<T>(Func<T> func);

        Task InvokeInExternalCommand(Task task);

        Task<T> InvokeInExternalCommand<T>(Task<T> task);

        /// <summary>
        /// These overloads add an AddInId to name the add-in context; the earlier four leave it
        /// out.
        /// </summary>
        Task InvokeInExternalCommand(AddInId context, Action action);

        Task<T> InvokeInExternalCommand<T>(AddInId context, Func<T> func);

        Task InvokeInExternalCommand(AddInId context, Task task);

        Task<T> InvokeInExternalCommand<T>(AddInId context, Task<T> task);

        // DISPATCHER
        Dispatcher GetDispatcher();

        // MAIN DISPATCHER
        Task InvokeInMainDispatcher(Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> InvokeInMainDispatcher<T>(Func<T> func, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task InvokeInMainDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> InvokeInMainDispatcher<T>(Task<T> task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        // WORK DISPATCHER
        Task InvokeInWorkDispatcher(Action action, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> InvokeInWorkDispatcher<T>(Func<T> func, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task InvokeInWorkDispatcher(Task task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> InvokeInWorkDispatcher<T>(Task<T> task, DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
    }

    /// <summary>
    /// Passed to Start and Invoke to choose where work runs; the four members have no explicit
    /// numbers, so they take values 0 to 3.
    /// </summary>
    public enum InvokeType
    {
        MainDispatcher,
        WorkDispatcher,
        MainDispatcherCommand,
        Asynchrone,
    }
}
