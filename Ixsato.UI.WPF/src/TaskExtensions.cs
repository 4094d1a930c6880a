using System.Threading.Tasks;

namespace Ixsato.UI.WPF
{
    public static class TaskExtensions
    {
        /// <summary>
        /// Lets a task run on without awaiting it, for callers that cannot await (event handlers,
        /// OnApplyTemplate). A fault is observed here, so it is not rethrown later by the
        /// finalizer of the unobserved task.
        /// </summary>
        public static void FireAndForget(this Task task)
        {
            task.ContinueWith(t => _ = t.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
