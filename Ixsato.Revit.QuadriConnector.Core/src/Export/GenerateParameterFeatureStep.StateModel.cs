/*
 * Builds, for the current document only, a map from element id to the ids of its selected
 * parameters, and stores it in state.ParametersMap under that document. Only elements whose ids
 * appear among the solids in state.ConvertionResult are considered, so the geometry results must
 * already be filled in. _exportParameterForDocument sets the configuration service field that
 * _getParameterIdsFromConfiguration then reads. An empty map leaves the state unchanged and the
 * progression incomplete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using Ixsato.Core.Configuration.Generic;
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.Services;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Autodesk.Revit.DB;
using Ixsato.Revit.QuadriConnector.Properties;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{

    public class GenerateParameterFeatureStep: Step<ExportStateStep, CompositeProgression>
    {
        /// <summary>
        /// Holds the state's service between the two methods; it is null until
        /// _exportParameterForDocument runs.
        /// </summary>
        private IModelsConfigurationService _modelsConfigurationService;

        protected override void _execute(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            // Linked documents are not visited; only the current document's parameters are mapped.
            _exportParameterForDocument(state, state.CurrentRevitDocument, Progression, token);
        }

        private void _exportParameterForDocument(ExportStateStep state,
                                                 RevitDocumentInformation revitDocument,
                                                 IProgression Progression,CancellationToken token)
        {
            if (token.IsCancellationRequested)
                throw new OperationCanceledException(token);

            _modelsConfigurationService = state.ModelsConfigurationService;
            Document document = revitDocument.Document;
            
            // Element ids of interest are the ids of the solids already baked from the conversion
            // results.
            IDictionary<long, IList<long>> sortedList
                = _getParameterIdsFromConfiguration(revitDocument, state.ConvertionResult.GetAllLibGeometryToRevitOfInterest().Select(a=>a.Solid.Id).ToHashSet());

            // Nothing is stored and the progression is not completed when no element has a
            // selected parameter.
            if(sortedList.Count == 0)
                return;

            state.ParametersMap.Add(revitDocument.Document, sortedList);
            
            Progression.CompleteTotal();
        }

        private IDictionary<long, IList<long>> _getParameterIdsFromConfiguration(RevitDocumentInformation revitDocument, ISet<long> elementIds)
        {
            
            IModelsConfigurationService modelsConfigurationService = _modelsConfigurationService;

            // With no parameters selected the user sees an error and an empty map comes back, so
            // nothing is stored.
            if (modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.TypeSelectedParameter
                == TypeSelectedParameters.NoneSelectParameter)
            {                
                TaskService.Instance.PopUpError("You can't export parameters! Please select some parameters in Settings!");
                return new SortedDictionary<long, IList<long>>();
            }

            // The collected elements are narrowed to those whose id appears in the conversion
            // result's solids.
            var elements = revitDocument.Document
                .CollectCategories(
                    modelsConfigurationService.SelectedConfiguration.ElementFilterConfiguration.SelectedCategories /*select or all categories : based on selected config*/,
                    modelsConfigurationService.SelectedConfiguration.ParametersFilterConfiguration.VisibilityType,
                    modelsConfigurationService.SelectedConfiguration.ParametersFilterConfiguration.ParameterType,
                    modelsConfigurationService.SelectedConfiguration.ParametersFilterConfiguration.SelectedParameters,
                    true)
                .Where(e => elementIds.Contains(e.Id.IntegerValue)) // filter by selected categories - based on the convertion result!
                .ToList();

            // Elements are grouped by category. Groups whose category is a key of
            // SelectedParameters are kept, and within each one only the parameters whose id
            // matches a ParemeterId listed for that category. Worked example: if p1 and p2 are
            // selected and an element has p1 and p3, only p1 is kept.
            var grouped_by_category = elements

                // let's group these per Category
                .GroupBy(e => e.Category)
                .Where(
                    g =>
                        g.Key != null /*pre-cautions to protect against for elements without category.. should never happen*/
                         && modelsConfigurationService.SelectedConfiguration.ParametersFilterConfiguration.SelectedParameters
                        .ContainsKey(
                            new SerializableCategory(g.Key.Id.IntegerValue)
                            {
                                Name = g.Key.Name 
                            }
                        )
                        // will exclude items if their category does not have parameters - should never happen too?
                ).Select(g => (IList<Parameter> ) g.SelectMany(p => p.Parameters.Cast<Parameter>()
                    // only the parameters selected for the category
                    .Where(parameter => modelsConfigurationService.SelectedConfiguration.ParametersFilterConfiguration.SelectedParameters[
                            new SerializableCategory(g.Key.Id.IntegerValue) { Name = g.Key.Name }]
                        .Any(selected => selected.ParemeterId == parameter.Id.IntegerValue))).ToList())
                // and flatten this output as well - as all are lists with same type here
                .SelectMany(elm => elm);

            // let's group them in their respective QuadriElement
            var paramsPerElementWithParamsLinkFootprint = grouped_by_category.GroupBy(
                // group by id
                p => (long)p.Element.Id.IntegerValue,
                // only return single dimension - ignore their category
                g => g
            )
                // on the grouped set - flatten it again
                .ToDictionary(g => g.Key, g => (IList<long>) g.Select(p => (long)p.Id.IntegerValue).ToList());


            // Each element id maps to its kept parameter ids; an element with no kept parameter is
            // absent from the map.
            return paramsPerElementWithParamsLinkFootprint;

        }
    }

}
