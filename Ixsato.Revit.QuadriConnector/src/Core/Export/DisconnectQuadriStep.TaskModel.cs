/*
 * Export step whose body matches ConnectQuadriStep: it reads the tasks waiting for export, with
 * DateTime.Now as both time bounds, and stores them as the export state's task list.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Autodesk.Revit.UI;
using System;
using System.Threading;





namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    class DisconnectQuadriStep : Step<ExportStateStep>
    {
        protected override void _execute(ExportStateStep state, Ixsato.Core.Progress.Progression Progression, CancellationToken token)
        {
            _disconnect(state);
        }



        private void _disconnect(ExportStateStep state)
        {

            var UserGeneratedTasks = state.TaskService.ReadUserGeneratedTasks(out int numberOfTasks);
            var TasksReadyForExport = state.TaskService.ReadTasksWaitingForExport(DateTime.Now, DateTime.Now, out numberOfTasks);
            // The assignment replaces whatever list an earlier step left in state.Tasks.
            state.Tasks = TasksReadyForExport;

        }


    }
}
