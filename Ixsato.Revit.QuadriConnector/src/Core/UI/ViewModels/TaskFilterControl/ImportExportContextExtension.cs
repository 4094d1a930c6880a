using Cyvovo.Novapoint.NDAPI;
using Ixsato.Core.Collections.Generic;
using Ixsato.Quadri.TaskConnector.Helpers;
using Ixsato.Quadri.TaskConnector.Wrapper;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl
{
    public static class ImportExportContextExtension
    {
        /// <summary>
        /// Reads the Quadri task tree of the general design tasks (the tasks the export writes to and the import reads
        /// from) in the background: one view model per task under the category's root, each with its child tasks.
        /// Without a running Quadri the list is empty.
        /// </summary>
        public static Task<ReadOnlyObservableCollection<TaskWrapperVM>> GetTasks(this ImportExportContext context)
        {
            return Task.Run(() =>
            {
                var tasks = new ObservableCollection<TaskWrapperVM>();
                if (QuadriConnectionHelper.TryConnectToQuadri())
                {
                    foreach (var task in TaskWrapper.CreateFromTaskCategory(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN).ChildTaskWrapper)
                        tasks.Add(new TaskWrapperVM(task));
                }
                return new ReadOnlyObservableCollection<TaskWrapperVM>(tasks);
            });
        }
    }
}
