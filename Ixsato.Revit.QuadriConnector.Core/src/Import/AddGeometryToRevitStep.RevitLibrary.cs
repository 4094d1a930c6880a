/*
 * Imports converted geometry into Revit one task at a time. Results are grouped by task, and a
 * sub-step runs for each group, but only when the import mode is DirectOnly and direct mode is not
 * disabled in the state; otherwise no task is imported. When a task raises an ImportException, the
 * user is asked whether to continue, and any answer other than Yes skips all remaining tasks.
 * Other exceptions are not caught here.
 */
using System;
using System.Linq;
using System.Threading;
using Ixsato.Core;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Revit.Library.UIX;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.UI.WPF;
using Autodesk.Revit.DB;
using Novapoint.Service.TaskConnector;
using RevitExtensions;
using MessageBox = System.Windows.MessageBox;
using MessageBoxButton = System.Windows.MessageBoxButton;
using MessageBoxResult = System.Windows.MessageBoxResult;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    public class AddGeometryToRevitStep : Step<ImportStateStep, CompositeStepProgress>
    {
        protected override void _execute(ImportStateStep state, CompositeStepProgress stepProgress,
            CancellationToken token)
        {
            var geometryConvertionResults = state.geometryConvertionResults;

            Logger.DebugMeasure();
            var geometryConverterResultsPerTask = geometryConvertionResults.GroupBy(cr => cr.Task).ToList();
            // Counts all geometries across every feature of every result, for the log line only.
            var numberOfGeometries = geometryConvertionResults.Sum(cr =>
                cr.QuadriFeaturesAndGeometries.Sum(kvp => kvp.Value.Count()));
            Logger.Debug.WriteWithMeasure(() => $@"
                grouped {numberOfGeometries} geometries in {geometryConverterResultsPerTask.Count} tasks
            ");

            foreach (var task in geometryConverterResultsPerTask)
            {
                // GroupBy keeps results with a null task as their own group, which is shown as
                // "Unknown" in the prompt.
                var taskName = task.Key?.Name ?? "Unknown";
                if (ApplicationConstants.ImportMode == ImportMode.DirectOnly && !state.disableDirectMode)
                {
                    try
                    {
                        Step.RunStep(new AddGeometryToRevitStep_SubStep(task), state, token, out var myResult);
                    }
                    catch (ImportException)
                    {
                        var contin = MessageBox.Show(
                            $"Problems occurred during the import for Task {taskName}. Do you want to continue?",
                            ApplicationConstants.AppResourceManager.GetString("ApplicationTitle"),
                            MessageBoxButton.YesNo);
                        // Continuing moves on to the next task; the failed task's partial work is
                        // not undone here.
                        if (contin != MessageBoxResult.Yes)
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
}
