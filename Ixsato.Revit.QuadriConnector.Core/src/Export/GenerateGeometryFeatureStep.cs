using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    /// <summary>
    /// For each definition zone and document (the host, and each link through its instances): the elements the models
    /// configuration selects (by category or workset, with their level of detail) become geometry features.
    /// </summary>
    public class GenerateGeometryFeatureStep : Step<ExportStateStep, CompositeProgression>
    {
        public GenerateGeometryFeatureStep(string title) : base(title)
        { }

        protected override void _execute(ExportStateStep state, CompositeProgression Progression, CancellationToken token)
        {
            if (state.IsFaulted)
            {
                Progression.RaiseAborted(string.Empty);
                return;
            }

            try
            {
                foreach (var definitionZoneId in state.DefinitionsZoneIds)
                {
                    foreach (var document in state.Documents)
                    {
                        var lodByElementIds = _getLodByElementIds(state.ModelsConfigurationData, document);
                        foreach (var instance in _getInstances(state, document))
                        {
                            token.ThrowIfCancellationRequested();
                            var options = new GeometryFeatureGeneratorOptions
                            {
                                ViewId = instance is null ? definitionZoneId : _getLinkViewId(document, definitionZoneId),
                                Transform = instance?.GetTotalTransform()
                            };
                            var features = new GeometryFeatureGenerator(document.Document).Generate(lodByElementIds, options, null, token);
                            state.SetFeaturesList(document, instance, definitionZoneId,
                                features.ToDictionary(kvp => kvp.Key, kvp => (FeatureWrapper)kvp.Value));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                state.SetException(ex);
                Progression.RaiseAborted(string.Empty);
            }
        }

        /// <summary>
        /// The host document is exported as itself (no instance), a linked document through each of its instances.
        /// </summary>
        private static IEnumerable<RevitLinkInstance> _getInstances(ExportStateStep state, RevitDocumentInformation document) =>
            document.Document == state.MainDocument?.Document
                ? new RevitLinkInstance[] { null }
                : state.RevitLinkInstances.Where(rli => rli.GetLinkDocument() == document.Document);

        /// <summary>
        /// A linked document is exported through its first 3D view.
        /// </summary>
        private static ElementId _getLinkViewId(RevitDocumentInformation document, ElementId definitionZoneId) =>
            new FilteredElementCollector(document.Document).OfClass(typeof(View3D)).Cast<View3D>()
                .FirstOrDefault(v => !v.IsTemplate)?.Id ?? definitionZoneId;

        /// <summary>
        /// The level of detail of each element of the document that the configuration exports, by the rule of the element
        /// filter page: an element of a category the page shows ticked, at the level of detail its model configuration holds
        /// for the category, else the configuration's default; else an element of a workset the model configuration holds,
        /// at that workset's.
        /// </summary>
        private static IDictionary<long, double> _getLodByElementIds(ModelsConfigurationData configurationData, RevitDocumentInformation document)
        {
            var configuration = document.ModelConfiguration;
            var result = new Dictionary<long, double>();
            if (configurationData is null)
                return result;

            foreach (var element in new FilteredElementCollector(document.Document).WhereElementIsNotElementType().ToElements())
            {
                if (element.Category is not null && CategoryVM.IsCheckedCategory(configurationData, element.Category) != ElementFilterType.No)
                    result[element.Id.Value] = document.GetCategoryLod(element.Category, configurationData);
                else if (configuration?.Worksets.FirstOrDefault(w => w.Id == element.WorksetId.IntegerValue) is { } workset)
                    result[element.Id.Value] = workset.LodValue;
            }

            return result;
        }
    }
}
