/*
 * Export step that loads the tasks waiting for export from the task service into the shared export
 * state, so later steps work on that list; _execute simply hands the state to _connect.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Novapoint.Service.TaskConnector;
using Novapoint.Service.TaskConnector.InformationModel;
using Novapoint.Service.TaskConnector.InformationModel.Quadri;
using System;
using System.Threading;
using Novapoint.Service.TaskConnector.Query;
using Novapoint.Service.TaskConnector.Update;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    class ConnectQuadriStep : Step<ExportStateStep>
    {
        protected override void _execute(ExportStateStep state, Ixsato.Core.Progress.Progression Progression, CancellationToken token)
        {
            _connect(state);
        }

        private void _connect(ExportStateStep state)
        {

            var UserGeneratedTasks = state.TaskService.ReadUserGeneratedTasks(out int numberOfTasks);
            // Both time bounds are DateTime.Now, each read at the moment of the call, and
            // numberOfTasks is overwritten with the count from this second query.
            var TasksReadyForExport = state.TaskService.ReadTasksWaitingForExport(DateTime.Now, DateTime.Now, out numberOfTasks);
            state.Tasks = TasksReadyForExport;
        }
    }
}
