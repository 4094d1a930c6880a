/*
 * Holds a task connector TaskFolder read-only; the implicit conversion lets a TaskFolder stand
 * wherever a TaskFolderWrapper is expected, creating a fresh wrapper per conversion.
 */
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Wrapper
{
    public class TaskFolderWrapper
    {
        #region Constructors

        public TaskFolderWrapper(TaskFolder taskFolder)
        { TaskFolder = taskFolder; }
        #endregion

        #region Properties

        public TaskFolder TaskFolder { get; }
        #endregion

        #region Explicit operators

        public static implicit operator TaskFolderWrapper(TaskFolder taskFolder)
        { return new TaskFolderWrapper(taskFolder); }
        #endregion
    }
}
