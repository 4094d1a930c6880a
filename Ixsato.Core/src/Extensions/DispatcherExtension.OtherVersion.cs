/*
 * Runs delegates on a dispatcher's thread, executing them inline when the caller is already on
 * that thread and queuing them to it otherwise.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Ixsato.Core.Extensions
{
    public static class DispatcherExtension
    {
        public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback)
        {
            // On the dispatcher thread the callback runs directly; elsewhere Invoke blocks until
            // it has run there, and its exceptions reach the caller either way.
            if(dispatcher.CheckAccess())
            {
                callback();
                return;
            }

            dispatcher.Invoke(callback);
        }

        public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority)
        {
            if(dispatcher.CheckAccess())
            {
                callback();
                return;
            }

            dispatcher.Invoke(callback, priority);
        }

        public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority, CancellationToken cancellationToken)
        {
            // On the direct path the priority and cancellation token are not applied.
            if(dispatcher.CheckAccess())
            {
                callback();
                return;
            }

            dispatcher.Invoke(callback, priority, cancellationToken);
        }

        public static void InvokeWithCheckAccess(this Dispatcher dispatcher, Action callback, DispatcherPriority priority, TimeSpan timeout, CancellationToken cancellationToken)
        {
            if(dispatcher.CheckAccess())
            {
                callback();
                return;
            }

            // Dispatcher.Invoke takes the token before the timeout, the reverse of this method's
            // parameter order.
            dispatcher.Invoke(callback, priority, cancellationToken, timeout);
        }

        public static Task BeginInvokeWithCheckAccess(this Dispatcher dispatcher, Action action)
        {
            Task result;
            // Inline, the task runs before returning, so callers get a finished task with any
            // exception stored in it; otherwise the task completes when the queued operation does.
            if(dispatcher.CheckAccess())
            {
                result = new Task(action);
                result.RunSynchronously();
            }
            else  result = dispatcher.BeginInvoke(action).Task;

            return result;
        }
    }
}
