/*
 * Blocks until an async request finishes: it starts the request on the thread pool through
 * Task.Run, then waits through WaitCompleted and returns any result.
 */
using System;
using System.Threading.Tasks;
using static Ixsato.Core.Extensions.TaskExtension;

namespace Ixsato.Core.Helpers;

public static class TaskHelper
{
    #region WaitSynchronously

    public static T WaitSynchronously<T>(Func<Task<T>> request)
        => Task.Run(() => request()).WaitCompleted().Result;

    public static void WaitSynchronously(Func<Task> request)
        => Task.Run(() => request()).WaitCompleted();
    #endregion
}
