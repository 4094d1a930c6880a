/*
 * Bakes imported geometry into Revit. Conversion results are grouped by task; for each feature,
 * each geometry is paired with its mesh data and passed to
 * ModelBaking.CreateAndBakeGeometryToRevit. The target is the document whose PathName equals the
 * result's DocumentId. Progress goes both to a progression part sized by the number of feature
 * geometries and to TaskService. One failure ends the whole loop and is reported with the task
 * name of the result being processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Quadri.TaskConnector.Services;
using Ixsato.Revit.QuadriConnector.Properties;
using Autodesk.Revit.DB;
using Novapoint.Core.Files;
using Novapoint.Service.TaskConnector;
using Task = Novapoint.Service.TaskConnector.Task;

namespace Ixsato.Revit.QuadriConnector.Core.Import
{
    public class AddGeometryToRevitStep: Step<ImportStateStep, CompositeProgression>
    {
        protected override void _execute(ImportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            GeometryConvertionResult[] geometries = state.File.Geometries;
            // The summed group counts equal the number of conversion results; the value is null
            // when Geometries is null, but the loop that reads .Value does not run then.
            int? totalTasks = state.File.Geometries?
                .GroupBy(cr => cr.Task)
                .Sum(gr => gr.Count());
            int totalCompletedTasks = 0;

            // These aggregates run before the null check below and fall back to zero for a null
            // array.
            double totalProgression = geometries?.SelectMany(g => g.GeometryConvertionResultItem)
                .SelectMany(s => s.FeatureGeometry).Count() ?? 0;

            // Feature geometries per result item: 12 geometries over 4 items gives 3. A null or
            // empty array gives 0/0, which is NaN for doubles.
            double progressPerGeometryConversionResult =
                totalProgression / (geometries?.SelectMany(s => s.GeometryConvertionResultItem).Count() ?? 0);


            // The progression part counts one unit per feature geometry.
            IProgression progress = Progression.CreatePart(totalProgression);

            // Declared outside the try so the catch can name the task of the result that failed.
            GeometryConvertionResult convertionResult = null;
            try
            {
                if (geometries != null)
                    foreach (IGrouping<Task,GeometryConvertionResult>  geometry in geometries?.GroupBy(cr=>cr.Task))
                    {
                        foreach (GeometryConvertionResult geoResult in geometry) 
                        {
                            convertionResult = geoResult;                                

                            // Reported before the result is processed, with the count completed so
                            // far.
                            TaskService.Instance.SetProgress(state.File.FileSetItem, totalTasks.Value, 
                                totalCompletedTasks, geoResult.Task.TaskName);

                            foreach (
                                KeyValuePair<QuadriFeature, IEnumerable<FeatureGeometry>> feature in
                                geoResult.Features)
                            {
                                QuadriFeature quadriFeature = feature.Key;
                                string featureName = quadriFeature.IfcGuid;
                                if (string.IsNullOrWhiteSpace(featureName))
                                {
                                    featureName = quadriFeature.Id.ToString();
                                }

                                foreach (KeyValuePair<FeatureGeometry,MeshData> g in
                                         feature.Value.Select(g => new KeyValuePair<FeatureGeometry, MeshData>(
                                             g, geoResult.GetMeshData(quadriFeature, g)))
                                             )
                                {
                                    FeatureGeometry featureGeometry = g.Key;
                                    MeshData mesh = g.Value;

                                    // The target document is matched by PathName against the
                                    // result's DocumentId, once for each geometry.
                                    DocumentInformation documentInformation = state.DocumentInformation
                                                                            .FirstOrDefault( d => d.Document.PathName == convertionResult.DocumentId );

                                    // break leaves this feature's geometry loop, so its remaining
                                    // geometries are skipped, but the feature still counts as
                                    // completed below.
                                    if (documentInformation == null)
                                    {
                                        break;
                                    }
                                    
                                    Document document = documentInformation.Document;
                                    
                                    // A mesh lacking triangles or vertices is skipped without
                                    // advancing progress.
                                    if (mesh.Triangles == null || mesh.Vertices == null)
                                    {
                                        continue;
                                    }          
                                    
                                    // The last argument is an integer percentage: 3 completed of 8
                                    // gives 300 / 8 = 37.
                                    Graphics.LibGeometryConverter converterResult =
                                        new Ixsato.Revit.QuadriConnector.Core.Services.ModelBaking(document,
                                            geoResult.QuadriObjectsFactory).CreateAndBakeGeometryToRevit(mesh, quadriFeature, documentInformation.RevitLinkInstance, totalCompletedTasks * 100 / totalTasks ?? 0);
                                    // No result, or a result without a solid, is skipped without
                                    // advancing progress.
                                    if (converterResult == null)
                                    {
                                        continue;
                                    }
                                    if (converterResult.Solid == null)
                                    {
                                        continue;
                                    }
                                    

                                    // Progress has to happen at the feature level since each Task receives IFeatureGeometr[ies] and not FeatureGeometry
                                    progress.CompleteOne(featureGeometry);
                                    // The reported fraction is the per-item ratio times the
                                    // geometries completed so far.
                                    TaskService.Instance.SetProgress(state.File.FileSetItem, totalTasks.Value, totalCompletedTasks, $"{geoResult.Task.TaskName}", progressPerGeometryConversionResult * progress.Part.Completed);
                                }
                                // This counter advances once per feature, across all results.
                                totalCompletedTasks++;
                                TaskService.Instance.SetProgress(state.File.FileSetItem, totalTasks.Value, totalCompletedTasks, $"{geoResult.Task.TaskName}", progressPerGeometryConversionResult * progress.Part.Completed);
                            }
                            TaskService.Instance.SetProgress(state.File.FileSetItem, totalTasks.Value, totalCompletedTasks, $"{geoResult.Task.TaskName}", progressPerGeometryConversionResult * progress.Part.Completed);
                        }

                    }
            }
            catch (OperationCanceledException) {throw;} // throw here to prevent the Ap from reporting a success
            catch (Exception e)
            {
                // The task name of the result in progress is appended to the stack trace to locate
                // the failure.
                TaskService.Instance.SetErrors(state.File.FileSetItem, e.Message, $"{e.StackTrace}\n\t{convertionResult?.Task?.Name}");
            }
        }
    }
}
