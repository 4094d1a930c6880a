/*
 * Builds the parameter feature for an export from the geometry already collected. For each
 * filtered document, or only the host when live links are on, it takes the element ids of that
 * document's geometry features. It keeps the elements whose category is configured and maps each
 * one to the ids of its configured parameters that are set by the user. A sub-step then collects
 * those parameters, and a final step adds the parameter feature to the task. The geometry features
 * must already be in the state when this runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Ixsato.Core;
using Ixsato.Core.Step;
using Ixsato.Revit.Library.Direct;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Export.GenerateParameterFeatureSubSteps;
using Ixsato.Revit.QuadriConnector.Core.Recipes;
using Autodesk.Revit.DB;
using RevitExtensions;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    public class GenerateParameterFeatureStep : Step<ExportStateStep, CompositeStepProgress>
    {
        protected override void _execute(ExportStateStep state, CompositeStepProgress stepProgress,
            CancellationToken token)
        {
            // One slot for each filtered document plus one; each document that has geometries
            // advances one step at the end of its pass.
            stepProgress.SetNumberOfSteps(state.FilteredRevitDocuments.Count() + 1);

            if (!state.NewItem.Configuration.Api_has_liveLinks)
            {
                foreach (var revitDocument in state.FilteredRevitDocuments)
                {
                    _exportParameterForDocument(state, revitDocument, stepProgress, token);
                }
            }
            else
            {
                _exportParameterForDocument(state, state.HostDocument, stepProgress, token);
            }

            var parameterfeatureSubStep = new AddParameterFeatureToTaskSubStep();
            Step.RunStep(parameterfeatureSubStep, state, token, out var _);
        }

        private void _exportParameterForDocument(
            ExportStateStep state,
            RevitDocumentInformation revitDocument,
            IStepProgress stepProgress,
            CancellationToken token)
        {
            // Element ids are taken from the geometry features of this document only.
            var elementIds = state.GeometryFeatures.Where(cr => cr.RevitDocument == revitDocument)
                .SelectMany(cr => cr.Geometries.SelectMany(g => g.Items))
                .Select(g => new ElementId(g.Id)).ToList();

            Logger.Debug.WriteWithMeasure(
                () => $"document {revitDocument.Document.Title} has got elementIds.count = {elementIds.Count}");

            // A document with no geometries logs that and returns before advancing progress.
            if (!elementIds.Any())
            {
                Logger.Info.WriteWithMeasure(
                    () => $"Keine Geometrien im Dokument {revitDocument.Id} - {revitDocument.Name} vorhanden.");
                return;
            }

            Logger.Debug.WriteWithMeasure(() => $@"
                exporting {revitDocument} - {revitDocument.Id}:
                |   configuration: {state.SourceConfiguration.Id} - {state.SourceConfiguration.Name}
                |   definition   : {state.Definition.Id} - {state.Definition.Name}
                |
                |   step progresses: {stepProgress.Size}
                |
                |   elementIds: {elementIds.Count}
                |   document specific configuration: {revitDocument.SerializableConfiguration.Id}
                |   categoryConfigurations : {revitDocument.SerializableConfiguration.CategoryConfigurations.Count}
            ");

            // Ids are passed as a set of longs, so an element that appears in several geometries
            // is looked up once.
            var parametersPerElementId =
                _getParameterIdsFromConfiguration(revitDocument, new HashSet<long>(elementIds.Select(id => id.AsInt64())));
            // Parameters are collected from DocumentOfWorksharedDocument, and only when at least
            // one element ended up with parameter ids.
            if (parametersPerElementId.Any())
            {
                Step.RunSubStep(
                    new CollectParametersFromZoneSubStep(parametersPerElementId,
                        revitDocument.DocumentOfWorksharedDocument),
                    state, token, out var _);
            }

            stepProgress.NextStepProgress();
        }

        /// <summary>
        /// Returns a map from element id to parameter definition ids. For example, element 42 in a
        /// configured category whose instance list holds two parameters, one of them set by the
        /// user, maps to that one parameter's id. Elements whose list comes out empty are left out.
        /// </summary>
        private IDictionary<long, IList<long>> _getParameterIdsFromConfiguration(RevitDocumentInformation revitDocument,
            ISet<long> elementIds)
        {
            // Keyed by category id; ToDictionary throws ArgumentException if two configurations
            // share a category id.
            var categoryIDictionary =
                (from el in revitDocument.SerializableConfiguration.CategoryConfigurations
                    select new KeyValuePair<SerializableCategory, SerializableParameters>(el.CorporateCategory,
                        el.CorporateParameters))
                .ToDictionary(kvp => kvp.Key.Id, kvp => kvp.Value);

            var bla1 = revitDocument.Document
                .GetElementsOfPartialCollection<Element, long>(x => x.Id.AsInt64(), elementIds);
            var bla2 = bla1
                .Where(e =>
                {
                    var c = e.Category;
                    // Drops elements with no category, with a category id that is not an integer
                    // value, or with a category that has no configuration.
                    return c != null && c.Id.IsIntegerValue() && categoryIDictionary.ContainsKey(c.Id.AsInt64());
                });
            var elements = bla2
                .GroupBy(e => e.Category);
            var elements1 = elements
                .Select(g =>
                {
                    var c = g.Key;
                    var parameterConfigIds = g.ToDictionary(
                        e => e.Id.AsInt64(),
                        e =>
                        {
                            IEnumerable<Parameter> whereToLook = categoryIDictionary[c.Id.AsInt64()].Instance;
                            // Only strict subclasses of ElementType use the type parameter list;
                            // all other elements use the instance list.
                            if (e.GetType().IsSubclassOf(typeof(ElementType)))
                            {
                                whereToLook = categoryIDictionary[c.Id.AsInt64()].Type;
                            }

                            // With FromTitle, the element maps to a single value, AsInt64 of the
                            // document title, and the parameter lists are not used.
                            if (categoryIDictionary[c.Id.AsInt64()].FromTitle)
                            {
                                return new List<long> { e.Document.Title.AsInt64() };
                            }

                            return whereToLook.Where(p => p.IsSetByUser()).Select(p => p.Definition.Id.AsInt64())
                                .ToList();
                        });
                    var i = g.Select(e => new KeyValuePair<long, IList<long>>(e.Id.AsInt64(), parameterConfigIds[e.Id.AsInt64()]));
                    return i;
                });
            var elements2 = elements1.SelectMany(kvp => kvp);
            // Elements that have no parameter ids are removed here, before the result is built.
            var wantedParameterIds1 = elements2.Where(p => 0 < p.Value.Count);

            var b = wantedParameterIds1
                .ToDictionary(
                    g => g.Key,
                    g => g.Value);

            return b;
        }
    }
}
