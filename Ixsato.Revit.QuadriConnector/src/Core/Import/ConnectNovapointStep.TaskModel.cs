/*
 * Import step that fills the import state's task list with the tasks the task service reports as
 * waiting for export, queried with DateTime.Now as both time bounds; GenerateGeometryFeatureStep
 * then narrows this list by approval status, movement holder and asset name.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Service;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector;
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;
using Novapoint.Service.TaskConnector.Enums;
using Novapoint.Service.TaskConnector.Query;
using Novapoint.Service.TaskConnector.Update;
using System;
using System.Security;
using System.Threading;


namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    class ConnectNovapointStep : Step<ImportStateStep>
    {
        protected override void _execute(ImportStateStep state, Ixsato.Core.Progress.Progression Progression, CancellationToken token)
        {

            var UserGeneratedTasks = state.TaskService.ReadUserGeneratedTasks(out int numberOfTasks);
            var TasksReadyForExport = state.TaskService.ReadTasksWaitingForExport(DateTime.Now, DateTime.Now, out numberOfTasks);
            // Replaces any earlier list rather than merging with it.
            state.Tasks = TasksReadyForExport;
        }
    }
}
