/*
 * Appends attribute pairs to the features that the geometry step stored. For every definition
 * zone, document and instance, where the instance is null for the host or one of the link
 * instances, it asks the state for a feature list and skips combinations that have none. Each
 * feature key is resolved as an element id in that document. A faulted state skips the step; an
 * exception is recorded on the state and aborts the progression.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.DB;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Export
{
    /// <summary>
    /// Gives each generated feature the attributes of its element: name, guid, category and the element's parameters
    /// that have a value.
    /// </summary>
    public class GenerateParameterFeatureStep : Step<ExportStateStep>
    {
        public GenerateParameterFeatureStep(string title) : base(title)
        { }

        protected override void _execute(ExportStateStep state, Progression Progression, CancellationToken token)
        {
            if (state.IsFaulted)
                return;

            try
            {
                foreach (var definitionZoneId in state.DefinitionsZoneIds)
                foreach (var document in state.Documents)
                foreach (var instance in new RevitLinkInstance[] { null }.Concat(state.RevitLinkInstances))
                {
                    if (!state.TryGetFeaturesList(document, instance, definitionZoneId, out var features))
                        continue;

                    foreach (var feature in features)
                    {
                        token.ThrowIfCancellationRequested();
                        var element = document.Document.GetElement(new ElementId(feature.Key));
                        // _getAttributes is an iterator, so its pairs are produced only as
                        // AddRange enumerates them.
                        feature.Value.Feature.Attributes.AddRange(_getAttributes(element));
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
        /// Emits name and unique id first, then category id and name when there is a category, then
        /// one pair per parameter.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> _getAttributes(Element element)
        {
            yield return new KeyValuePair<string, string>("OBJ_NAME", element.Name);
            yield return new KeyValuePair<string, string>("OBJ_GUID", element.UniqueId);
            if (element.Category is not null)
            {
                yield return new KeyValuePair<string, string>("OBJ_TYPE_ID", element.Category.Id.Value.ToString());
                yield return new KeyValuePair<string, string>("OBJ_TYPE_NAME", element.Category.Name);
            }

            foreach (Parameter parameter in element.Parameters)
            {
                // A parameter is kept only if it has a definition, a value, and a non-empty
                // display string; one whose AsValueString is null or empty is dropped.
                if (parameter.Definition is not null && parameter.HasValue && parameter.AsValueString() is { Length: > 0 } value)
                    yield return new KeyValuePair<string, string>(parameter.Definition.Name, value);
            }
        }
    }
}
