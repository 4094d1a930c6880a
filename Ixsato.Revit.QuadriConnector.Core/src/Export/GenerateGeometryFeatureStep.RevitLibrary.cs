/*
 * Builds the geometry features for an export and then uploads them. Without live links it walks
 * each filtered document and each of that document's link instances; with live links it uses only
 * the host. Each placement that has definition zones runs the zone export. The zone export creates
 * a temporary 3D view, crops it to the zone, builds a map from element ids to LOD factors from the
 * workset and category settings, runs the sub-step that adds the zone's geometries, and deletes
 * the view. Geometries collect in the shared state, so the upload step runs last and sends
 * whatever the zone exports added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ixsato.Core;
using Ixsato.Core.Step;
using Ixsato.Revit.Library.Direct;
using Ixsato.Revit.Library.Settings.Extensions;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Export.GenerateGeometryFeatureSubSteps;
using Ixsato.Revit.QuadriConnector.Core.Export.GetGeometrySubSteps;
using Ixsato.Revit.QuadriConnector.Core.Recipes;
using Autodesk.Revit.DB;
using RevitExtensions;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    public class GenerateGeometryFeatureStep : Step<ExportStateStep, CompositeStepProgress>
    {
        protected override void _execute(ExportStateStep state, CompositeStepProgress stepProgress,
            CancellationToken token)
        {
            // One progress slot for each filtered document plus one more; each document pass below
            // takes one child slot, and the live-link branch takes a single slot.
            stepProgress.SetNumberOfSteps(state.FilteredRevitDocuments.Count() + 1);

            // Without live links, every filtered document is exported through its link instances;
            // with live links, only the host's own definition zones are exported.
            if (!state.NewItem.Configuration.Api_has_liveLinks)
            {
                foreach (var revitDocument in state.FilteredRevitDocuments)
                {
                    if (state.RevitDocuments.IsLinkedDocument(revitDocument))
                    {
                        // For a linked document, the child progress is sized by the zones stored
                        // under that document; the export itself is the same call as in the else
                        // branch.
                        var subStepProgresses = stepProgress.NextCompositStepProgress(state.DefinitionZonesPerLinkInstance(revitDocument).Count());
                        _exportDocument(state, revitDocument, subStepProgresses, token);
                    }
                    else
                    {
                        // A non-linked document sizes its child progress from the zones stored
                        // under the null key, which also holds the host's zones.
                        var subStepProgresses = stepProgress.NextCompositStepProgress(state.DefinitionZonesPerLinkInstance(null).Count());
                        _exportDocument(state, revitDocument, subStepProgresses, token);
                    }
                }
            }
            else
            {
                // A null link instance stands for the host, so the zone export below uses the
                // identity transform and the host's own Document.
                var subStepProgresses = stepProgress.NextCompositStepProgress(state.DefinitionZonesPerLinkInstance(null).Count());
                // The zone export runs once when the host has definition zones.
                if (state.DefinitionZonesPerLinkInstance(null).Any())
                {
                    _exportDefinitionZones(state, null, state.HostDocument, state.HostDocument.Document, subStepProgresses, token);
                }
            }

            // -------------- export the result and send it to Quadri ----------------
            ProgressDialog.SetText("Hochladen");
            // Runs only after every zone export, so it sees all geometry features gathered in the
            // shared state.
            var geometryfeatureSubStep = new AddGeometryFeatureToTaskSubStep();
            Step.RunStep(geometryfeatureSubStep, state, token, out var _);
        }

        /// <summary>
        /// Exports one document once for each of its link instances, using each instance's own link
        /// document and transform. A document placed twice is therefore exported twice. A document
        /// with no link instances is an error and throws the exception built by _logException.
        /// </summary>
        private void _exportDocument(
            ExportStateStep state,
            RevitDocumentInformation revitDocument,
            CompositeStepProgress stepProgresses,
            CancellationToken token)
        {
            var linkInstances = revitDocument.GetLinkInstances();

            if (!linkInstances.Any())
            {
                throw _logException($@"
                    Das verlinkte Dokument {revitDocument.Name} ({revitDocument.Id}) ist nicht in diesem Dokument enthalten.
                ");
            }

            Logger.Debug.WriteWithMeasure(() => $@"
                exporting {revitDocument} - {revitDocument.Id}:
                | link instances: {linkInstances.Count}
                |   this document {state.RevitDocuments.HostDocument}: {state.RevitDocuments.HostDocument.GetLinkInstances().Count} link instances
                |   source configuration   : {state.SourceConfiguration.Id} - {state.SourceConfiguration.Name}
                |   checkin configuration  : {state.CheckinConfiguration.Id} - {state.CheckinConfiguration.Name}
                |   checkout configuration : {state.CheckoutConfiguration.Id} - {state.CheckoutConfiguration.Name}
                |   definition             : {state.Definition.Id} - {state.Definition.Name}
                |
                |   step progresses: {stepProgresses.Size}
            ");

            foreach (var linkInstance in linkInstances)
            {
                var documentOfWork = linkInstance.GetLinkDocument();

                // Every instance consumes a child progress slot, even one with no zones, so the
                // parent's counts stay aligned.
                var dzStepProgress = stepProgresses.NextCompositStepProgress(state.DefinitionZonesPerLinkInstance(linkInstance).Count());
                // Runs the zone export once when this link instance has definition zones.
                if (state.DefinitionZonesPerLinkInstance(linkInstance).Any())
                {
                    _exportDefinitionZones(state, linkInstance, revitDocument, documentOfWork, dzStepProgress, token);
                }
            }
        }

        /// <summary>
        /// Does nothing when the zone has neither workset nor category LOD settings. Otherwise the
        /// temporary view has to exist while the element ids are collected, because visibility is
        /// judged in that view. It is deleted only after the geometry sub-step has run.
        /// </summary>
        private void _exportDefinitionZones(
            ExportStateStep state,
            RevitLinkInstance revitLinkInstance,
            RevitDocumentInformation revitDocument,
            Document documentOfWork,
            CompositeStepProgress stepProgresses,
            CancellationToken token)
        {
            var revitDefinitionZone = state.GetDefinitionZone(revitLinkInstance, revitDocument, documentOfWork);
            if (revitDefinitionZone.WorksetLodConfigurations.Any() ||
                revitDefinitionZone.CategoryLodConfigurations.Any())
            {
                var view3D = _createView3D(documentOfWork, token);
                // Link instances bring their placement transform; the host, passed as null, uses
                // the identity.
                var transform = revitLinkInstance?.GetTransform() ?? Transform.Identity;
                _setSectionBox(view3D, revitDefinitionZone.GetDefinitionZoneElement(), transform);
                // Settings come from revitDocument, while elements and visibility are queried in
                // documentOfWork through the cropped view.
                var elementIdsPerLodFactor = _getElementIdsFromConfiguration(revitDocument, documentOfWork, view3D);
                foreach (var _ in revitDefinitionZone.WorksetLodConfigurations)
                {
                    // Advances one progress step for each workset setting and each category
                    // setting of the zone before the geometry sub-step runs.
                    stepProgresses.NextStepProgress();
                }

                foreach (var _ in revitDefinitionZone.CategoryLodConfigurations)
                {
                    stepProgresses.NextStepProgress();
                }

                var addGeometriesFromZoneSubStep = new AddGeometriesFromZoneSubStep(revitLinkInstance, documentOfWork,
                    revitDocument, elementIdsPerLodFactor, state.Id);
                Step.RunSubStep(addGeometriesFromZoneSubStep, state, token, out var _);

                // Removes the temporary view from documentOfWork once the zone's geometries have
                // been added.
                documentOfWork.Delete(view3D.Id);
            }
        }

        /// <summary>
        /// Uses the first view family type whose family is ThreeDimensional; First throws
        /// InvalidOperationException when the document has none. The view itself comes from a
        /// sub-step that runs with a null state.
        /// </summary>
        private View3D _createView3D(Document document, CancellationToken token)
        {
            var iSetupFilter =
                from c in document.GetAllInstances<ViewFamilyType>()
                where (ViewFamily.ThreeDimensional == c.ViewFamily)
                select c;
            var createView3DSubStep = new CreateView3DSubStep(document, iSetupFilter.First().Id);
            var view = Step.RunSubStep<View3D>(createView3DSubStep, null, token, out var result);

            return view;
        }

        /// <summary>
        /// Prefers the section box of the 3D view that owns the zone element, mapped through
        /// documentTransform. Otherwise it uses a FamilyInstance's model bounding box as it is,
        /// without the transform. Any other element throws.
        /// </summary>
        private void _setSectionBox(View3D view3D, Element definitionZone, Transform documentTransform)
        {
            BoundingBoxXYZ boundingBox = new BoundingBoxXYZ();
            // The owner view is looked up in the view's own document; a missing element or a
            // non-3D view gives null and falls through to the next case.
            var ownerView = view3D.Document.GetElement(definitionZone.OwnerViewId) as View3D;
            if (ownerView?.GetSectionBox() is { } sectionBox)
            {
                boundingBox.Max = documentTransform.OfPoint(sectionBox.Max);
                boundingBox.Min = documentTransform.OfPoint(sectionBox.Min);
                boundingBox.Enabled = true;
            }
            else if (definitionZone is FamilyInstance fi)
            {
                boundingBox.Max = definitionZone.get_BoundingBox(null).Max;
                boundingBox.Min = definitionZone.get_BoundingBox(null).Min;
                boundingBox.Enabled = true;
            }
            else
            {
                throw _logException("No View Section Box present and not a Family Instance.");
            }

            view3D.SetSectionBox(boundingBox);
        }

        /// <summary>
        /// Returns a sorted map from element id, as a long, to LOD factor. Worksets are processed
        /// first and categories second. Category factors overwrite workset factors. Example:
        /// element 101 gets 0.5 from its workset, then 2.0 from its category, and ends at 2.0.
        /// </summary>
        private SortedList<long, double> _getElementIdsFromConfiguration(RevitDocumentInformation revitDocument,
            Document document, View3D view3D)
        {
            var ids = new SortedList<long, double>();

            // auxillary local methods to avoid redundant code 
            void fillMap(Document document, View3D view3D, ISerializableLodObject serializableLod, long wid)
            {
                // The previous active view is saved so it can be restored after filtering.
                var activeView = document.ActiveView;
                // the wsfilter methods need the id to be in the viewElements, so we have to set it to active to be sure
                document.SetActiveView(view3D);
                Logger.Debug.WriteWithMeasure(() => $@"
                            Szenarios: {document.Szenarios()}; Workset: {document.GetElement(new ElementId(wid)).Name}; LoD: {serializableLod.LodFactor.Factor}
                        ");
                // Builds a predicate on element ids that is true for elements of workset wid that
                // are visible in view3D for the document's scenarios.
                var wsfilter = IsElementVisible.ForScenariosInWorksetInView(document, document.Szenarios(), wid, true,
                    view3D);
                Func<Element, bool> fSetting = g => wsfilter.Invoke(g.Id);
                var geometryIds = document.GetElementIdsWithFilter(fSetting).ToList();
                document.SetActiveView(activeView);

                // If an element sits in several positive worksets, the first one processed sets
                // its factor.
                foreach (var elementId in geometryIds)
                {
                    // Workset elements keep the first workset factor; category factors set later
                    // overwrite it.
                    if (!ids.ContainsKey(elementId.AsInt64()))
                    {
                        ids.Add(elementId.AsInt64(), serializableLod.LodFactor.Factor);
                    }
                }
            }

            // The indexer overwrites existing entries, so category factors replace workset factors
            // and later groups replace earlier ones.
            void fillMap2(IEnumerable<ElementId> elementIds, double serializableLod)
            {
                foreach (var elementId in elementIds.Distinct())
                {
                    ids[elementId.AsInt64()] = serializableLod;
                }
            }

            var wsToAdd =
                from sw in revitDocument.SerializableConfiguration.WorksetLodConfigurations
                let wid = sw.WorksetId.Id
                select new KeyValuePair<SerializableWorksetLod, long>(sw, wid);
            // only add elements, when the lod is not zero
            foreach (var pair in wsToAdd)
            {
                var serializableLod = pair.Key;
                var wid = pair.Value;

                // A workset whose factor is zero or negative collects no elements; its own id is
                // recorded with 0.0 instead. Add throws ArgumentException if that key is already
                // present.
                if (serializableLod.LodFactor.Factor > 0)
                {
                    fillMap(document, view3D, serializableLod, wid);
                }
                else
                {
                    ids.Add(wid, 0.0);
                }
            }


            // Categories with a factor of zero or less are dropped here, so they never reach the
            // element query.
            var categoriesToAdd =
                from swp in revitDocument.SerializableConfiguration.CategoryLodConfigurations
                where swp.LodFactor.Factor > 0.0
                let cid = swp.CategoryId.Id
                select new KeyValuePair<SerializableCategoryLod, ElementId>(swp,
                    new ElementId(cid));
            // Yields pairs of a LOD factor and the element ids for it, found through view3D and
            // the category settings.
            var elementsPerLDF = document.GetElementsDistinctByLodFactorAndCategoryFilter(view3D, categoriesToAdd);

            foreach (var pair in elementsPerLDF)
            {
                var lodFactor = pair.Key;
                var elementIds = pair.Value;

                // Groups whose factor is zero or less leave the map unchanged.
                if (lodFactor > 0.0)
                {
                    fillMap2(elementIds, lodFactor);
                }
            }


            return ids;
        }
    }
}
