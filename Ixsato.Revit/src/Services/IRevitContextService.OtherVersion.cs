/*
 * Contract for running work in a chosen context: the main dispatcher, a work dispatcher, or inside
 * an external command, optionally tied to an AddInId. Every member except GetDispatcher returns a
 * Task, which callers can await for completion or a result. Start and Invoke choose the target
 * through an InvokeType value, while the InvokeIn methods name the target directly. Each form has
 * overloads for a plain delegate or an existing Task, in untyped and generic T versions.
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
        /// Priority defaults to ApplicationIdle, which WPF runs only after higher-priority work
        /// such as input and rendering has been processed.
        /// </summary>
        Task Start(Task task, InvokeType invokeType,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task Invoke(Action action, InvokeType invokeType,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> Start<T>(Task<T> task, InvokeType invokeType,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task<T> Invoke<T>(Func<T> func, InvokeType invokeType,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task InvokeInExternalCommand(Action action);
        Task<T> InvokeInExternalCommand<T>(Func<T> func);
        Task InvokeInExternalCommand(Task task);
        Task<T> InvokeInExternalCommand<T>(Task<T> task);

        /// <summary>
        /// These overloads take an AddInId as the command context, unlike the four above, which
        /// take none.
        /// </summary>
        Task InvokeInExternalCommand(AddInId context, Action action);
        Task<T> InvokeInExternalCommand<T>(AddInId context, Func<T> func);
        Task InvokeInExternalCommand(AddInId context, Task task);
        Task<T> InvokeInExternalCommand<T>(AddInId context, Task<T> task);

        /// <summary>
        /// Returns a Dispatcher rather than a Task, so callers can queue work on it themselves.
        /// </summary>
        Dispatcher GetDispatcher();
        Task InvokeInMainDispatcher(Action action,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task<T> InvokeInMainDispatcher<T>(Func<T> func,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task InvokeInMainDispatcher(Task task,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task<T> InvokeInMainDispatcher<T>(Task<T> task,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);

        Task InvokeInWorkDispatcher(Action action,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task<T> InvokeInWorkDispatcher<T>(Func<T> func,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task InvokeInWorkDispatcher(Task task,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
        Task<T> InvokeInWorkDispatcher<T>(Task<T> task,
            DispatcherPriority dispatcherPriority = DispatcherPriority.ApplicationIdle);
    }
}
