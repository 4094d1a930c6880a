using System.Windows.Threading;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ixsato.Core;
using Ixsato.Revit.Services;

namespace Ixsato.Revit.Tests;

/// <summary>
/// One Revit stand-in application for all tests, started as the host starts an add-in. The
/// context service runs its work inline: the real one needs the host's main thread (id 1).
/// </summary>
internal static class RevitHost
{
    /// <summary>
    /// Each document made by NewDocument belongs to this one Application.
    /// </summary>
    public static readonly Application Application = new();
    public static readonly UIApplication UIApplication = new(Application);

    /// <summary>
    /// The add-in id is a new Guid on each run, so no test may depend on its value.
    /// </summary>
    static RevitHost()
    {        RevitApplicationService.Initialize(new UIControlledApplication(UIApplication, new AddInId(Guid.NewGuid())));
        // Registered after Initialize, so every later lookup of IRevitContextService gets the
        // inline service.
        ServiceManager.RegisterService<IRevitContextService>(new InlineContextService());
    }

    /// <summary>
    /// Resolved through ServiceManager on each access rather than stored.
    /// </summary>
    public static IRevitApplicationService Service => ServiceManager.GetService<IRevitApplicationService>();

    public static Document NewDocument() => new(Application);

    /// <summary>
    /// The element is added to the document before its parameters are attached, and it is returned
    /// typed as T so callers keep its Id.
    /// </summary>
    public static T Add<T>(this Document document, T element, params Parameter[] parameters) where T : Element
    {
        document.AddElement(element);
        foreach (var p in parameters) element.AddParameter(p);
        return element;
    }

    public static void Modify(this Document document, Action action)
    {
        // If the action throws, Commit is skipped and the using statement disposes the transaction
        // uncommitted.
        using var transaction = new Transaction(document, "test");
        transaction.Start();
        action();
        transaction.Commit();
    }

    private sealed class InlineContextService : IRevitContextService
    {
        /// <summary>
        /// Actions and functions run at once on the calling thread; an exception from them
        /// propagates directly instead of ending up in a faulted task.
        /// </summary>
        private static Task Run(Action action) { action(); return Task.CompletedTask; }
        private static Task<T> Run<T>(Func<T> func) => Task.FromResult(func());
        /// <summary>
        /// RunSynchronously needs a task that has not been started, such as one made with new Task;
        /// a started task makes it throw InvalidOperationException.
        /// </summary>
        private static Task Run(Task task) { task.RunSynchronously(); return task; }
        private static Task<T> Run<T>(Task<T> task) { task.RunSynchronously(); return task; }

        /// <summary>
        /// The invoke type and priority are accepted but ignored by every member here.
        /// </summary>
        public Task Start(Task task, InvokeType invokeType, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
        public Task Invoke(Action action, InvokeType invokeType, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(action);
        public Task<T> Start<T>(Task<T> task, InvokeType invokeType, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
        public Task<T> Invoke<T>(Func<T> func, InvokeType invokeType, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(func);
        public Task InvokeInExternalCommand(Action action) => Run(action);
        public Task<T> InvokeInExternalCommand<T>(Func<T> func) => Run(func);
        public Task InvokeInExternalCommand(Task task) => Run(task);
        public Task<T> InvokeInExternalCommand<T>(Task<T> task) => Run(task);
        public Task InvokeInExternalCommand(AddInId context, Action action) => Run(action);
        public Task<T> InvokeInExternalCommand<T>(AddInId context, Func<T> func) => Run(func);
        public Task InvokeInExternalCommand(AddInId context, Task task) => Run(task);
        public Task<T> InvokeInExternalCommand<T>(AddInId context, Task<T> task) => Run(task);
        /// <summary>
        /// No dispatcher exists in the tests, so callers get null.
        /// </summary>
        public Dispatcher GetDispatcher() => null;
        public Task InvokeInMainDispatcher(Action action, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(action);
        public Task<T> InvokeInMainDispatcher<T>(Func<T> func, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(func);
        public Task InvokeInMainDispatcher(Task task, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
        public Task<T> InvokeInMainDispatcher<T>(Task<T> task, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
        public Task InvokeInWorkDispatcher(Action action, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(action);
        public Task<T> InvokeInWorkDispatcher<T>(Func<T> func, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(func);
        public Task InvokeInWorkDispatcher(Task task, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
        public Task<T> InvokeInWorkDispatcher<T>(Task<T> task, DispatcherPriority p = DispatcherPriority.ApplicationIdle) => Run(task);
    }
}
