/*
 * Import step that, like ConnectNovapointStep, overwrites the import state's task list with the
 * tasks waiting for export, queried with DateTime.Now as both time bounds.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Autodesk.Revit.UI;
using System;
using System.Threading;


namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    internal class DisconnectNovapointStep : Step<ImportStateStep>
    {
        protected override void _execute(ImportStateStep state, Ixsato.Core.Progress.Progression Progression, CancellationToken token)
        {

            var UserGeneratedTasks = state.TaskService.ReadUserGeneratedTasks(out int numberOfTasks);
            var TasksReadyForExport = state.TaskService.ReadTasksWaitingForExport(DateTime.Now, DateTime.Now, out numberOfTasks);
            state.Tasks = TasksReadyForExport;
        }
    }
}
