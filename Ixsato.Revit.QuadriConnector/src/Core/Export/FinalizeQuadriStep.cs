/*
 * Final export step that writes the collected Revit features into the Novapoint task held by
 * ExportStateStep. It can first delete the task's existing features. It then walks each definition
 * zone, each document and, within a document, the host plus each link instance, asking the state
 * for matching features and creating them through the state's session. If a single feature fails,
 * the failure is collected and the step goes on; any other exception faults the state.
 */
using System;
using System.Threading;

using Novapoint.Service.TaskConnector;
using Exception = System.Exception;

using Autodesk.Revit.DB;

using Ixsato.Core.Step;
using Ixsato.Core.Progress;
using Ixsato.Revit.QuadriConnector.Core.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    internal class FinalizeQuadriStep : Step<ExportStateStep, CompositeProgression>
    {
        #region Initializers

        internal FinalizeQuadriStep() : base(Resources.FinalizeQuadriStep_Name)
        { }

        #endregion Initializers

        #region Methodes

        protected override void _execute(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            try
            {
                if (state.IsFaulted)
                {
                    Progression.RaiseAborted(string.Empty);
                    return;
                }

                if (state.DeleteAllElements)
                {
                    // Deletion runs before any creation below, so features created in this run are
                    // not removed by it.
                    state.Task.Delete(Novapoint.Service.TaskConnector.Task.DeleteMode.DeleteFeatures);
                }

                _createDefinitionZones(state, Progression, token);
            }
            catch (Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }

        private void _createDefinitionZones(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            // All zone progressions are added up front because the loop below reads them back by
            // index and casts them to CompositeProgression.
            for (int i = 0; i < state.DefinitionsZoneIds.Count; i++)
            {
                Progression.Add(new CompositeProgression());
            }

            for (int index = 0; index < state.DefinitionsZoneIds.Count; index++)
            {
                ElementId definitionZoneId = state.DefinitionsZoneIds[index];
                CompositeProgression progression = ((CompositeProgression)Progression[index]);

                // Cancellation is checked once per zone here; the resulting
                // OperationCanceledException is caught by _execute and recorded on the state like
                // any other failure.
                token.ThrowIfCancellationRequested();

                // Création des progressions pour chaque document

                for (int i = 0; i < state.Documents.Count; i++)
                {
                    Progression.Add(new CompositeProgression());
                }

                // Lance les tâches pour les documents
                for (int i = 0; i < state.Documents.Count; i++)
                {
                    RevitDocumentInformation document = state.Documents[i];
                    CompositeProgression documentProgression = ((CompositeProgression)Progression[i]);

                    try
                    {
                        _addRevitLinkInstance(state, document, definitionZoneId, documentProgression, token);
                    }
                    finally
                    {
                        // The zone's progression is set to complete in finally, so it advances
                        // even when a document's export throws.
                        progression.RaiseProgressChanged(1.0);
                    }
                }
            }
        }

        /// <summary>
        /// The host (no link instance) and each link instance get a child progression; features are
        /// added only when TryGetFeaturesList finds some for the document, instance and zone.
        /// </summary>
        private void _addRevitLinkInstance(ExportStateStep state, RevitDocumentInformation document, ElementId definitionsZoneId, CompositeProgression documentProgression, CancellationToken token)
        {
            // The leading null entry stands for the document itself with no link instance, so
            // TryGetFeaturesList is queried once for the host and once per link instance.
            var instances = new System.Collections.Generic.List<RevitLinkInstance> { null };
            instances.AddRange(state.RevitLinkInstances);

            for (int _ = 0; _ < instances.Count; _++)
            {
                documentProgression.Add(new Progression());
            }

            for (int idx = 0; idx < instances.Count; idx++)
            {
                RevitLinkInstance instance = instances[idx];
                Progression progression = ((Progression)documentProgression[idx]);

                try
                {
                    if (state.TryGetFeaturesList((RevitDocument)document, instance, definitionsZoneId, out System.Collections.Generic.IDictionary<long, Quadri.TaskConnector.Wrapper.FeatureWrapper> featureByElementIds))
                    {
                        // Progress inside _addToTask is reported on the document progression,
                        // while the per-instance child is only set to complete in finally.
                        _addToTask(state, featureByElementIds, documentProgression, token);
                    }
                }
                finally
                {
                    progression.RaiseProgressChanged(1.0);
                }
            }
        }

        private void _addToTask(ExportStateStep state, System.Collections.Generic.IDictionary<long, Quadri.TaskConnector.Wrapper.FeatureWrapper> featureByElementIds, IProgression Progression, CancellationToken token)
        {
            int elementCount = featureByElementIds.Count;
            int progression = 0;

            foreach (var feature in featureByElementIds)
            {
                try
                {
                    state.Task.CreateFeature((Session)state.Session, feature.Value.Feature);
                }
                catch
                {
                    // A feature whose creation throws is recorded by its element id as a string
                    // and skipped, so one bad element does not stop the remaining ones.
                    state.ElementIdOnError.Add(feature.Key.ToString());
                }

                token.ThrowIfCancellationRequested();

                // The counter is read before it is incremented, so reported values run from 0/n to
                // (n-1)/n: with 4 features they are 0, 0.25, 0.5 and 0.75. An empty dictionary
                // never enters the loop, so there is no division by zero.
                Progression.RaiseProgressChanged((double)progression++ / elementCount);
            }
        }
        #endregion Methodes
    }
}
