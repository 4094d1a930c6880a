/*
 * Converts the Revit elements that the selected models configuration picks into geometry results
 * and appends each batch to state.ConvertionResult. The current document is exported first,
 * through a new isometric 3D view with its section box off. Next comes the linked document of each
 * link instance found in the state's document information collection. Last, each link's definition
 * zones are exported, each through a plan view plus a 3D view boxed to the zone. Element ids and
 * their LodValue come from _getElementIdsFromConfiguration, which reads the service that _execute
 * stores in a field. Cancellation is rethrown; other failures are reported through TaskService and
 * only that batch is lost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Configuration.Generic;
using Ixsato.Core.Hashing;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Quadri.TaskConnector.Services;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Autodesk.Revit.DB;
using QuadriConnector.Revit.Common;
using Ixsato.Revit.QuadriConnector.Properties;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{

    /// <summary>
    /// A CompositeProgression lets each conversion batch claim its own progress part, sized to that
    /// batch's element count.
    /// </summary>
    public class GenerateGeometryFeatureStep: Step<ExportStateStep, CompositeProgression>
    {
        /// <summary>
        /// Set at the start of _execute and read by _getElementIdsFromConfiguration; it stays null
        /// until _execute runs, so that helper dereferences null if called earlier with a view.
        /// </summary>
        private IModelsConfigurationService _modelsConfigurationService;

        /// <summary>
        /// The order matters. The host comes first, then each link instance's document, and only
        /// after all of them the definition zones, whose section boxes use the host document's
        /// active project location transform.
        /// </summary>
        protected override void _execute(ExportStateStep state, CompositeProgression progression, CancellationToken token)
        {
            Document document = state.CurrentRevitDocument.Document;

            _modelsConfigurationService = state.ModelsConfigurationService;

            IReadOnlyObservableCollection<RevitDocumentInformation> revitDocumentInformationCollection =
                state.RevitDocumentInformationCollection;
            
            // The host's entry is found by indexing the collection with its Document; it is
            // exported through a whole-model 3D view, not through zones.
            _exportDocument(state, state.RevitDocumentInformationCollection[document], progression, token);

            // Entries without a RevitLinkInstance, such as the host's, are dropped; a linked
            // document reached through two entries is exported once per entry.
            List<RevitLinkInstance> revitLinkInstances = state.RevitDocumentInformationCollection
                .Where(rDIC  => rDIC.RevitLinkInstance != null)
                .Select(rDIC => rDIC.RevitLinkInstance).ToList();

            foreach (RevitLinkInstance revitLinkInstance in revitLinkInstances)
            {
                Document revitLinkInstanceDocument = revitLinkInstance.GetLinkDocument();

                    _exportDocument(state, state.RevitDocumentInformationCollection[revitLinkInstanceDocument], progression, token);
                
            }

            foreach (RevitLinkInstance revitLinkInstance in revitLinkInstances)
            {
                Document linkedDocument = revitLinkInstance.GetLinkDocument();

                IReadOnlyObservableCollection<RevitDocumentInformation> revitDocumentInformation =
                    state.RevitDocumentInformationCollection;

                // Zones are exported only for links whose document has an entry; the host entry's
                // Document supplies the project location used to place each zone's section box.
                if (revitDocumentInformation.TryGetValue(linkedDocument, out RevitDocumentInformation revitDocument))
                    _exportDefinitionZones(state, revitLinkInstance,
                        revitDocumentInformation[linkedDocument],
                        revitDocumentInformation[document].Document, progression, token);
            }
        }

        /// <summary>
        /// Exports one document as a single batch. A fresh 3D view scopes the element collection,
        /// the selected elements are converted, and the finally block removes the view whether the
        /// batch succeeds, fails or is empty.
        /// </summary>
        private void _exportDocument(ExportStateStep state,    
            RevitDocumentInformation revitDocument,
            CompositeProgression progressions,
            CancellationToken token)
        {
            if (token.IsCancellationRequested)
                throw new OperationCanceledException(token);

            IModelsConfigurationService modelsConfigurationService = state.ModelsConfigurationService;

            Document Document = revitDocument.Document;

            View3D newView
                = _createView3D(Document,  token);
            
            try
            {                
                // _createView3D leaves a two-unit section box on the view; turning it off keeps
                // that box from limiting which elements the view-scoped collector returns.
                newView.IsSectionBoxActive = false;

                // Keys are element id values and values are their LodValue; the LodValue can come
                // from a workset or a category, depending on the filter type.
                SortedList<long, double> elementIdsFromConfiguration
                    = _getElementIdsFromConfiguration(revitDocument, Document, newView);

                if (token.IsCancellationRequested)
                    throw new OperationCanceledException(token);

                // Only the keys reach the converter; the per-element LodValue gathered above is
                // not passed on here.
                var ids = elementIdsFromConfiguration.
                    Select(kvp => new ElementId(kvp.Key))
                    .ToList();

                // Returning here still runs the finally block, so the view is deleted even when
                // nothing was selected.
                if(ids.Count == 0)
                    return;

                GeometryConvert geometry = new (revitDocument);

                using IProgression uploadProgression = progressions.CreatePart(ids.Count);

                // Physical model guids come from the cutting model, or an empty list when
                // QuadriCuttingModel is null. LOD distance and LodValue come from the optimization
                // configuration, and collision search from the application settings.
                GeometryConvertionResult processedGeometry =
                    geometry.StartConversion(
                        ids,
                        state.ModelsConfigurationService.SelectedConfiguration.CuttingModelConfiguration.QuadriCuttingModel?
                            .PhysicalModels
                            .Select(pm => pm.PhysicalModelIfcDataGuid)
                            .ToList()
                            ?? new List<string>(),
                        modelsConfigurationService.SelectedConfiguration.ModelsOptimizationService.LodConfiguration.LodOptimizationDistance,
                        Settings.Default.SearchForCollisions,
                        modelsConfigurationService.SelectedConfiguration.ModelsOptimizationService.LodConfiguration.LodValue,
                        uploadProgression,
                        token);
                

                // Later steps read this list; the parameter step takes its element ids from the
                // solids gathered here.
                state.ConvertionResult.Add(processedGeometry);

                
                if (token.IsCancellationRequested)
                    throw new OperationCanceledException(token);

            } catch (OperationCanceledException) {throw;}            // throw here to prevent the AP from reporting a success
            catch (Exception e)
            {
                // The error is recorded on the file's task item and shown to the user; the method
                // then returns normally, so the next document is still exported.
                TaskService.Instance.SetErrors(state.File.FileSetItem, e.Message, e.StackTrace);
                MessageBox.Show(e.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                // The view is removed only when the document reports its id as a temporary view
                // element id.
                if (Document.IsTemporaryViewElementId(newView.Id))
                    Document.Delete(newView.Id);
            }
        }
                

        /// <summary>
        /// For each definition zone of the link instance, builds a plan and a sectioned 3D view and
        /// converts the elements inside that box.
        /// </summary>
        private void _exportDefinitionZones(ExportStateStep state,
            RevitLinkInstance revitLinkInstance,
            RevitDocumentInformation revitDocument,
            Document documentOfWork,     
            CompositeProgression progressions, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                throw new OperationCanceledException(token);

            IModelsConfigurationService modelsConfigurationService = state.ModelsConfigurationService;
            Document Document = revitDocument.Document;


            // Every item is cast to SerializableDefinitionZone, so an item of another type throws
            // InvalidCastException before any zone is processed.
            IList<ISerializableConfigurationData> subDefintionZone = state.ModelsConfigurationService.SelectedConfiguration.CuttingModelConfiguration.SubDefinitionZoneCollection;

            // Only zones whose LinkId matches the link instance processed are kept.
            subDefintionZone = subDefintionZone.Where(xx => ((SerializableDefinitionZone)xx).LinkId == revitLinkInstance.Id).ToList();

            // These ids are looked up in the linked document, not in the host.
            List<ElementId> definitionZoneIds =  subDefintionZone.Select(
                sdz =>  ( (SerializableDefinitionZone)sdz ).ElementId).ToList();

            // Fallback plan type: the first element type in the views category whose family is
            // FloorPlan or AreaPlan.
            ViewFamilyType defaultFloorPlanType = new FilteredElementCollector(Document)
                .OfCategory(BuiltInCategory.OST_Views)
                .WhereElementIsElementType()
                .ToElements()
                .Cast<ViewFamilyType>()
                .Where(x => x.ViewFamily is ViewFamily.FloorPlan or ViewFamily.AreaPlan)
                .FirstOrDefault();

            foreach (ElementId definitionZoneId in definitionZoneIds)
            {
                if (token.IsCancellationRequested)
                    throw new OperationCanceledException(token);

                Element definitionZone = Document.GetElement(definitionZoneId);

                // The document's default floor plan type is preferred. Otherwise the fallback is
                // used, and since it was already filtered to plan families, it passes the
                // ThreeDimensional check whenever it is not null.
                ViewFamilyType currentViewType = definitionZone.Document.GetDefaultElementTypeId( ElementTypeGroup.ViewTypeFloorPlan) 
                                                 is ElementId evft && Document.GetElement(evft) is ViewFamilyType cvft
                    ? cvft
                    : defaultFloorPlanType is ViewFamilyType dvft && dvft.ViewFamily != ViewFamily.ThreeDimensional
                    ? dvft : null;

        
                // Returning here ends the loop, so every remaining zone of this link is skipped,
                // not only the current one.
                if (currentViewType == null)
                {
                    MessageBox.Show("Document has no plan views"); 
                    return;
                }

                //Create floorplan with definition zone
                View newView = PlanViewExtension.Create(Document, currentViewType.Id, definitionZone.LevelId, false);

                try
                {

                    // A plan view in phase status New gets its VIEW_PHASE set to the last phase
                    // that is still a valid object.
                    if(newView is PlanView planView && planView.GetPhaseStatus()== PhaseStatus.New)
                    {
                        Phase phase = null;

                        if (Document.Phases.Cast<Phase>().LastOrDefault( p => p.IsValidObject ) is Phase lp)   
                            phase = lp;                        
                        else if (Document.Phases.Cast<Phase>().FirstOrDefault( p => p.IsValidObject ) is Phase fp)
                            phase = fp;

                        planView.get_Parameter(BuiltInParameter.VIEW_PHASE).Set(phase.Id);
                    }

                    if (token.IsCancellationRequested)
                        throw new OperationCanceledException(token);

                    Parameter allWorksets = newView.get_Parameter(BuiltInParameter.VIEW_DISCIPLINE);
                    allWorksets.Set(
                        revitDocument.WorksetTable.GetWorkset(
                                new WorksetId((int)(BuiltInWorkset.Architecture))).Id.IntegerValue);

                    if (token.IsCancellationRequested)
                        throw new OperationCanceledException(token);

                    newView.AreAnalyticalModelCategoriesHidden = true;
                    newView.AreAnnotationCategoriesHidden = true;
                    newView.AreImportCategoriesHidden = true;
                    newView.AreModelCategoriesHidden = true;
                    // Creating and cropping 3D Views
                    View3D view3D = _createView3D(Document, token);

                    try
                    {

                        // The section box is the zone's bounding box mapped into the coordinates
                        // given by the host's project location.
                        _setSectionBox(view3D, definitionZone, documentOfWork.ActiveProjectLocation.GetTotalTransform());
                        
                         // The name joins the zone name with the selected configuration's name and
                         // id. A failure here is caught below and reported like any conversion
                         // error.
                         view3D.Name = $"ThreeD_QDR_{definitionZone.Name}_({modelsConfigurationService.SelectedConfiguration.Name}_{modelsConfigurationService.SelectedConfiguration.Id})";

                        // region Document level configuration
                        SortedList<long, double> elementIdsFromConfiguration =
                            _getElementIdsFromConfiguration(revitDocument, Document, view3D);

                        var ids = elementIdsFromConfiguration
                            .Select(e => new ElementId(e.Key))
                            .ToList();

                    // continue still runs both finally blocks, so the 3D view and the plan view
                    // are deleted before the next zone.
                    if (ids.Count == 0)
                                continue;


                        GeometryConvert geometry = new(revitDocument);
                        using IProgression uploadProgression = progressions.CreatePart(ids.Count);

                        GeometryConvertionResult processedGeometry =
                            geometry.StartConversion(
                                ids,
                                state.ModelsConfigurationService.SelectedConfiguration.CuttingModelConfiguration.QuadriCuttingModel?
                                    .PhysicalModels
                                    .Select(pm => pm.PhysicalModelIfcDataGuid)
                                    .ToList()
                                ?? new List<string>(),
                            modelsConfigurationService.SelectedConfiguration.ModelsOptimizationService.LodConfiguration.LodOptimizationDistance,
                            Settings.Default.SearchForCollisions,
                            modelsConfigurationService.SelectedConfiguration.ModelsOptimizationService.LodConfiguration.LodValue,
                            uploadProgression, token);

                        state.ConvertionResult.Add(processedGeometry);

                        if (token.IsCancellationRequested)
                            throw new OperationCanceledException(token);
                        
                    }
                    catch (OperationCanceledException) { throw; }
                    catch (Exception e)
                    {
                        // Unlike the whole-document path, the error is only recorded, with no
                        // message box; the loop goes on to the next zone.
                        TaskService.Instance.SetErrors(state.File.FileSetItem, e.Message, e.StackTrace);
                    }
                    finally
                    {
                        // The 3D view is deleted before the plan view; each is removed only if
                        // reported as a temporary view element id.
                        if (definitionZone.Document.IsTemporaryViewElementId(view3D.Id)) Document.Delete(view3D.Id);
                    }
                }
                finally
                {

                    if (definitionZone.Document.IsTemporaryViewElementId(newView.Id)) Document.Delete(newView.Id);
                } 
            }
        }

        /// <summary>
        /// Builds a 3D view that the callers rely on for scoping: coarse detail, flat colors, model
        /// categories shown, and analytical, annotation and import categories hidden.
        /// </summary>
        private View3D _createView3D(Document document, CancellationToken token)
        {
            if (token.IsCancellationRequested)
                throw new OperationCanceledException(token);

            // The view type is taken from the document's active view.
            View3D newView
                = View3D.CreateIsometric(document, document.ActiveView.GetTypeId());
            
            
            if (token.IsCancellationRequested)
                throw new OperationCanceledException(token);

            try
            {


                // A placeholder box from -1 to 1 on each axis; callers either switch it off or
                // replace it with a zone box.
                var newP1 = new XYZ(-1.0d, -1.0d, -1.0d);
                var newP2 = new XYZ(1.0d, 1.0d, 1.0d);

                BoundingBoxXYZ boundingBox3DXYZ = new BoundingBoxXYZ()
                {
                    Min = newP1,
                    Max = newP2,
                };

                newView.SetSectionBox(boundingBox3DXYZ);
                
                // Model categories are hidden here and shown again below, so they end up visible.
                newView.CropBoxActive = true;
                newView.CropBoxVisible = false;
                newView.AreModelCategoriesHidden = true;
                
                newView.DetailLevel = ViewDetailLevel.Coarse;
                newView.DisplayStyle = DisplayStyle.FlatColors;
                newView.AreAnalyticalModelCategoriesHidden = true;
                newView.AreAnnotationCategoriesHidden = true;
                newView.AreImportCategoriesHidden = true;
                newView.AreModelCategoriesHidden = false;



            }
            catch (Exception)
            {
                // ignored
            }
            // Any failure while setting the options above is swallowed, and the view is returned
            // with whatever settings were applied before the throw.
            return newView;
        }        

        /// <summary>
        /// Fits the view's section box around a definition zone, slightly enlarged and expressed
        /// through the inverse of the given transform.
        /// </summary>
        private void _setSectionBox(View3D view3D, Element definitionZone, Transform documentTransform)
        {            
            // With no bounding box the view keeps whatever section box it already had.
            BoundingBoxXYZ elementBox = definitionZone.get_BoundingBox(null);

            if (elementBox == null)
                return;

            // Each face moves outward by this amount. Worked example: a zone box from (0,0,0) to
            // (10,5,3) under an identity transform becomes (-0.01,-0.01,-0.01) to
            // (10.01,5.01,3.01).
            const double specialOffset = 0.01d;
            var corners = new List<XYZ>();
            // All eight corners are transformed, not just Min and Max, so a rotated transform
            // still yields a box that encloses the whole zone.
            foreach (double x in new[] { elementBox.Min.X - specialOffset, elementBox.Max.X + specialOffset })
                foreach (double y in new[] { elementBox.Min.Y - specialOffset, elementBox.Max.Y + specialOffset })
                    foreach (double z in new[] { elementBox.Min.Z - specialOffset, elementBox.Max.Z + specialOffset })
                        corners.Add(documentTransform.Inverse.OfPoint(new XYZ(x, y, z)));

            // Min and max are taken per axis over the eight transformed corners, giving an
            // axis-aligned box.
            var min = new XYZ(corners.Min(c => c.X), corners.Min(c => c.Y), corners.Min(c => c.Z));
            var max = new XYZ(corners.Max(c => c.X), corners.Max(c => c.Y), corners.Max(c => c.Z));

            BoundingBoxXYZ boundingBox3DXYZ = new()
            {
                Min = new XYZ(Math.Min(min.X, max.X), Math.Min(min.Y, max.Y), Math.Min(min.Z, max.Z)),
                Max = new XYZ(Math.Max(min.X, max.X), Math.Max(min.Y, max.Y), Math.Max(min.Z, max.Z))
            };

            view3D.SetSectionBox(boundingBox3DXYZ);
        }


        /// <summary>
        /// Returns element id value mapped to LodValue for the non-type elements visible in the
        /// view that pass the configured workset or category filter.
        /// </summary>
        private SortedList<long, double> _getElementIdsFromConfiguration(
            RevitDocumentInformation revitDocument,
            Document document,
            View3D view3D)
        {

            // A null view yields an empty map before the configuration is read.
            if (view3D == null)
                return new SortedList<long, double>(100);

            IModelsConfigurationService modelsConfigurationService = _modelsConfigurationService;

                
            // With no parameters selected, no elements are returned, so geometry export also
            // yields nothing.
            if (modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.TypeSelectedParameter
                == TypeSelectedParameters.NoneSelectParameter)
            {
                return new SortedList<long, double>(100);
            }
                                

            SortedList<long, double> returnIds;

            // filter by workset            
            if (modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.SelectedFilterType
                == ExportFilterType.WorkSetFilter)
            {
                // Each configured workset becomes its id paired with its LodValue.
                List<KeyValuePair<long, double>> worksetIds = modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.WorksetLodCollection
                    .Select(sw => new KeyValuePair<long, double>(sw.WorksetElementId, sw.LodValue)).ToList();

                if (worksetIds.Count == 0)
                    return new SortedList<long, double>(100);

                // A workset listed twice makes ToDictionary throw ArgumentException, which the
                // callers catch and report.
                Dictionary<long, double> worksetLods = worksetIds.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                // One workset filter per configured workset, OR-ed together so an element in any
                // of them passes.
                IList<ElementFilter> elementFilters = worksetIds
                    .Select(wid => new ElementWorksetFilter(new WorksetId((int)wid.Key)))
                    .Select(pf => (ElementFilter)pf)
                    .ToList();

                using LogicalOrFilter logicalOrFilter = new(elementFilters);

                // filling the sorted list
                using FilteredElementCollector filteredElementCollector
                        = new (document, view3D.Id);

                // 100 is only the starting capacity; the list grows as needed.
                returnIds = new SortedList<long, double>(100);

                // The collector is scoped to the view, so only elements the view shows are
                // considered.
                foreach (Element element in filteredElementCollector
                         .WherePasses(logicalOrFilter)
                         .WhereElementIsNotElementType()
                         .ToElements())
                {
                    // Worked example: with worksets A at 300 and B at 400, an element on B gets
                    // 400.
                    if (worksetLods.TryGetValue(element.WorksetId.IntegerValue, out double lod))
                        returnIds[element.Id.IntegerValue] = lod;
                }

                return  returnIds;
            }


            // filter by category
            if (modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.SelectedFilterType
                 == ExportFilterType.CategoriesFilter)
            {
                // Each selected category becomes its LongCategoryId paired with that category's
                // LodValue.
                List<KeyValuePair<long, double>> categoryIds = modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.CategoryLodCollection
                    .Select(sc => new KeyValuePair<SerializableCategory, double>(sc, sc.LodValue))
                    .Select(scv => new
                        KeyValuePair<long, double>(scv.Key.LongCategoryId, scv.Value)).ToList();

                if (categoryIds.Count == 0)
                    return new SortedList<long, double>(100);

                // As with worksets, a category listed twice makes ToDictionary throw.
                Dictionary<long, double> categoryLods = categoryIds.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

                using ElementMulticategoryFilter categoryFilter = new(
                    categoryIds.Select(kvp => new ElementId(kvp.Key)).ToList());

                using FilteredElementCollector filteredElementCollector
                        = new (document, view3D.Id);

                returnIds = new SortedList<long, double>(100);

                // The multicategory filter keeps elements of any listed category that the view
                // shows.
                foreach (Element element in filteredElementCollector
                         .WherePasses(categoryFilter)
                         .WhereElementIsNotElementType()
                         .ToElements())
                {
                    // Elements without a category are skipped; the others take their category's
                    // LodValue.
                    if (element.Category is Category c
                        && categoryLods.TryGetValue(c.Id.IntegerValue, out double lod))
                        returnIds[element.Id.IntegerValue] = lod;
                }

                return returnIds;
            }

            // A filter type matching neither case, such as a default zero, selects nothing.
            return new SortedList<long, double>();
        }
    }
}
