/*
 * Selects approved tasks that are ready to correct in the model, belong to this add-in and are not
 * yet in the domain information, then converts each task's feature XML files into Revit geometry
 * and logs every created element against its task. Each task is then set to commit or sent back
 * for checking, and the domain information is saved at the end.
 */
using System;
using System.Linq;
using System.Threading;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Geometry;
using Ixsato.Revit.QuadriConnector.Core.Properties;
using Autodesk.Revit.DB;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    partial class GenerateGeometryFeatureStep: Step<ImportStateStep, CompositeProgression>
    {
        protected override void _execute(
            ImportStateStep state,
            CompositeProgression Progression,
            CancellationToken token)
        {
            // get all tasks which need addin interaction and which aren't already processed by this addin
            var tasks = state.Tasks.Where(qt =>
                                  qt.QuadriTask.Approvalstatus == ClashApprovalStatusEnum.Approved &&
                                  qt.QuadriTask.Moveholder == ClashMovementHolderEnum.ReadyToCorrectInModel &&
                                  qt.QuadriTask.Assetname == state.AddInService.ApplicationName)
                .Where(t=>!DomainInformation.ContainsTask(t.Id.ToString(),state.ExportData.DomainInformation)).ToList();

            // Each task gets an equal share, so 4 tasks give 0.25. With no tasks, Math.Max keeps
            // the divisor at 1, which avoids a division by zero.
            double fraction = 1 / Math.Max((double)tasks.Count, 1);
            var stepProgression = Progression.Constrain(fraction);

            // process each task
            foreach (Task task in tasks) {
                // A cancelled run leaves the loop early, but the domain information is still saved
                // after it.
                if (token.IsCancellationRequested) {
                    break;
                }
                // The task is recorded before conversion, so the ContainsTask filter above skips
                // it on later runs even if no geometry is found.
                DomainInformation.AddTask(task.Id.ToString(), state.ExportData.DomainInformation);

                // not processed this task yet, do it now!
                string taskRootPath = state.TaskLinkService.GetLocalPath(task.Rootid);
                bool converted = false;
                IProgression taskProgression = stepProgression.ProgressionFor("Convert Task " + DocumentConversion.GetId(task) + " with data from " + task.Rootid);
                // run all features
                foreach (Feature f in task.Features) {
                    string featureFilePath = taskRootPath +
                                             (taskRootPath.EndsWith(@"\", StringComparison.Ordinal) ? "" : @"\") +
                                             @"Filer\Features\utforande" + f.Guid + ".xml";

                    // Because |= always evaluates its right side, every feature is converted even
                    // after one succeeds. The result is true if any conversion returned true, and
                    // it stays false for a task with no features.
                    converted |= DocumentConversion.ConvertGeometry(
                        state.UiApplication, featureFilePath, qt => true, t => true, (qt, revitElementId) => {
                            // This runs for each created element and links the source element id
                            // and Revit file name (a null name becomes empty) to the new Revit
                            // element id under this task's id.
                            DomainInformation.AddElement(
                                DocumentInformation.GetDocumentIdentity(qt.Revitfilename ?? ""),
                                qt.Revitelementid, revitElementId, task.Id.ToString(),
                                t=> GetQuadriZoneVisualizationStrings(t,state.ExportData.DomainInformation),
                                state.ExportData.DomainInformation);
                        }, taskProgression, token);
                }

                if (converted) {
                    task.Moveholder = ClashMovementHolderEnum.ReadyToCommitInModel;
                }
                else {
                    task.Moveholder = ClashMovementHolderEnum.ReadyToCheck;
                    // A CRLF separator is added only when the note already has text, so a null or
                    // blank note becomes just this message.
                    task.Note += (!string.IsNullOrWhiteSpace(task.Note) ? "\r\n" : "") + "Not able to find any geometry features in the file. Re-sending task for checking.";
                }
            }
            state.ExportData.SaveDomainInformation();
        }
    }
}
