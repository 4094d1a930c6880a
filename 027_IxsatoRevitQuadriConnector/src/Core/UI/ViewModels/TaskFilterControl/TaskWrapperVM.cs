using Ixsato.Quadri.TaskConnector.Wrapper;

using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl
{
    public class TaskWrapperVM
        : TreeCheckItem
    {
        #region Fields
        private readonly TaskWrapper _task;
        #endregion

        public TaskWrapperVM(TaskWrapper task)
        {
            _task = task;

            Initialize();
        }

        #region Properties
        public TaskWrapper Task => _task;
        #endregion

        #region Methods
        private void Initialize()
        {
            // A null Drawings sequence counts as zero; Count() enumerates the whole sequence.
            ItemCount = Task.Drawings?.Count() ?? 0;
        }
        #endregion
    }
}
