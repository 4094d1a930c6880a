/*
 * Runs a callback on a WPF dispatcher's thread. When the current thread already has access, the
 * callback is called inline; otherwise it is marshalled through the dispatcher. The four
 * InvokeWithCheckAccess overloads block until the callback ends. BeginInvokeWithCheckAccess
 * returns a Task from both branches, so callers can await either path the same way.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixsato.Core.Extensions;

public static class DispatcherExtension
{
    /// <summary>
    /// Invoque le dispatcher selon le contexte appliqué
    /// </summary>
    public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback)
    {
        if (dispatcher.CheckAccess())
            callback();
        else
            dispatcher.Invoke(callback);
    }

    /// <summary>
    /// Invoque le dispatcher selon le contexte appliqué
    /// </summary>
    public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority)
    {
        // Priority (and, in the overloads below, cancellation and timeout) only affects the
        // marshalled branch; the inline call ignores it.
        if (dispatcher.CheckAccess())
            callback();
        else
            dispatcher.Invoke(callback, priority);
    }

    /// <summary>
    /// Invoque le dispatcher selon le contexte appliqué
    /// </summary>
    public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority, CancellationToken cancellationToken)
    {
        if (dispatcher.CheckAccess())
            callback();
        else
            dispatcher.Invoke(callback, priority, cancellationToken);
    }

    /// <summary>
    /// Invoque le dispatcher selon le contexte appliqué
    /// </summary>
    public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority, TimeSpan timeout, CancellationToken cancellationToken)
    {
        if (dispatcher.CheckAccess())
            callback();
        else
            dispatcher.Invoke(callback, priority, cancellationToken, timeout);
    }

    public static Task BeginInvokeWithCheckAccess(this Dispatcher dispatcher, Action action)
    {
        Task task;
        if (dispatcher.CheckAccess())
        {
            // On the owning thread the action runs synchronously inside a Task, so the returned
            // Task has already finished, or faulted and is holding the exception.
            task = new Task(action);
            task.RunSynchronously();
        }
        else
            task = dispatcher.BeginInvoke(action).Task;

        return task;
    }
}
