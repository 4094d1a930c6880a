/*
 * Holds the state of one export run: the main document and linked documents read from the models
 * configuration, the link instances in the main document whose link document is one of those
 * documents, the definition zones and the task. Features generated during the run are stored per
 * document, link instance and definition zone through SetFeaturesList. They are read back with
 * GetFeaturesList, which validates strictly and throws, or with TryGetFeaturesList, which only
 * checks validity and returns false. All three build their key with _getKey, so a null link
 * instance maps to the same entry on every path. SetFeaturesList must have run for a key before
 * GetFeaturesList can read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.Cleanup;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Export.Actions;
using Ixsato.Revit.QuadriConnector.Core.Export.CategoryTransformers;
using Autodesk.Revit.DB;
using JetBrains.Annotations;
using Novapoint.Service.TaskConnector;
using Document = Autodesk.Revit.DB.Document;
using Task = Novapoint.Service.TaskConnector.Task;

namespace Ixsato.Revit.QuadriConnector.Core.Export;

public class ExportStateStep : StateStepBase
{
    #region Constructor

    /// <summary>
    /// The documents come from the models configuration (its document and the links it knows), the link
    /// instances from the main document; each definition zone is exported on its own.
    /// </summary>
    public ExportStateStep(System.Windows.Threading.Dispatcher uIDispatcher, ModelsConfigurationData modelsConfigurationData,
        Task task, IEnumerable<ElementId> definitionsZoneIds) : base(uIDispatcher)
    {
        // Generate supplies both the main document and the document list through out parameters,
        // so both are known before the link instances are filtered.
        RevitDocumentInformation.Generate(modelsConfigurationData, out var mainDocument, out var documents);
        MainDocument = mainDocument;
        Documents = documents;
        // Only link instances whose link document equals one of the listed documents are kept, so
        // other link instances later fail the membership check in _throwIfInvalidLinkInstance.
        RevitLinkInstances = mainDocument is null
            ? new List<RevitLinkInstance>()
            : new FilteredElementCollector(mainDocument.Document).OfClass(typeof(RevitLinkInstance)).Cast<RevitLinkInstance>()
                .Where(rli => documents.Any(d => d.Document == rli.GetLinkDocument())).ToList();
        // ToList copies the zone ids, so the caller's sequence is enumerated only once here.
        DefinitionsZoneIds = definitionsZoneIds.ToList();
        Task = task;
        ModelsConfigurationData = modelsConfigurationData;
        ElementIdOnError = new List<string>();
        // Starts empty and gains entries only through SetFeaturesList.
        _features = new Dictionary<Tuple<RevitDocument, long, long>, IDictionary<long, FeatureWrapper>>();
    }

    #endregion

    #region Fields

    /// <summary>
    /// Features are grouped by document, link instance id and definition zone id, then keyed
    /// by element id.
    /// </summary>
    private readonly IDictionary<Tuple<RevitDocument, long, long>, IDictionary<long, FeatureWrapper>> _features;

    #endregion

    #region Properties

    public RevitDocumentInformation MainDocument { get; }
    public IReadOnlyList<RevitDocumentInformation> Documents { get; }
    public IReadOnlyList<RevitLinkInstance> RevitLinkInstances { get; }
    public IReadOnlyList<ElementId> DefinitionsZoneIds { get; }
    public Task Task { get; set; }
    public bool DeleteAllElements { get; set; } = true;

    public ModelsConfigurationData ModelsConfigurationData { get; }

    /// <summary>
    /// Null until it is assigned from inside this assembly, since the setter is internal.
    /// </summary>
    public QuadriSession Session { get; internal set; }
    
    public List<string>? ElementIdOnError { get; set; }

    #endregion

    #region Methods

    /// <summary>
    /// Throws when any part of the key is invalid or unknown; a valid key missing from the map
    /// raises KeyNotFoundException.
    /// </summary>
    public IDictionary<long, FeatureWrapper> GetFeaturesList
    (
        RevitDocument revitDocument,
        RevitLinkInstance revitLinkInstance,
        ElementId definitionZoneId
    )
    {
        // The checks run in this order, so the first failing part determines which
        // ArgumentException is thrown.
        _throwIfInvalidDocument(revitDocument);
        _throwIfInvalidLinkInstance(revitLinkInstance);
        _throwIfInvalidDefinitionZone(definitionZoneId);

        var key = _getKey(revitDocument, revitLinkInstance, definitionZoneId);

        // The indexer throws KeyNotFoundException when SetFeaturesList never stored this key.
        return _features[key];
    }

    /// <summary>
    /// Returns false instead of throwing, and does not check membership in Documents or
    /// RevitLinkInstances.
    /// </summary>
    public bool TryGetFeaturesList
    (
        RevitDocument revitDocument,
        RevitLinkInstance revitLinkInstance,
        ElementId definitionZoneId,
        out IDictionary<long, FeatureWrapper> featureList
    )
    {
        if (!revitDocument.IsValid())
        {
            featureList = default;
            return false;
        }

        // A null link instance is allowed and means the host document.
        if (revitLinkInstance is not null && !revitLinkInstance.IsValidObject)
        {
            featureList = default;
            return false;
        }

        // This uses the same rule as _throwIfInvalidDefinitionZone, but returns false instead of
        // throwing.
        if (definitionZoneId is null || definitionZoneId == ElementId.InvalidElementId)
        {
            featureList = default;
            return false;
        }

        var key = _getKey(revitDocument, revitLinkInstance, definitionZoneId);

        // When the key is absent, TryGetValue leaves featureList null and returns false.
        return _features.TryGetValue(key, out featureList);
    }

    /// <summary>
    /// Stores the features generated for a document, link instance and definition zone.
    /// </summary>
    internal void SetFeaturesList(RevitDocument revitDocument, RevitLinkInstance revitLinkInstance, ElementId definitionZoneId,
        IDictionary<long, FeatureWrapper> featureList)
    {
        // An existing entry for the same key is overwritten, and no validation runs, so keys
        // stored here may still be rejected by GetFeaturesList.
        _features[_getKey(revitDocument, revitLinkInstance, definitionZoneId)] = featureList;
    }

    private void _throwIfInvalidDocument(RevitDocument revitDocument)
    {
        if (!revitDocument.IsValid())
        {
            throw new ArgumentException("Invalid revitDocument.");
        }

        // Acceptance depends only on membership in Documents, checked after validity.
        if (Documents.Contains(revitDocument))
        {
            return;
        }

        throw new ArgumentException("Revit Document not found in Documents.");
    }

    private void _throwIfInvalidDefinitionZone(ElementId definitionZoneId)
    {
        if (definitionZoneId is not null && definitionZoneId != ElementId.InvalidElementId)
            return;

        throw new ArgumentException("Invalid definitionZoneId.");
    }

    private void _throwIfInvalidLinkInstance(RevitLinkInstance revitLinkInstance)
    {
        if (revitLinkInstance is not null && !revitLinkInstance.IsValidObject)
        {
            throw new ArgumentException("Invalid revitLinkInstance.");
        }

        // A null link instance passes both checks and stands for the host document.
        if (revitLinkInstance is not null && !RevitLinkInstances.Contains(revitLinkInstance))
        {
            throw new ArgumentException("RevitLinkInstance not found in RevitLinkInstances.");
        }
    }

    /// <summary>
    /// Example: a document D, a link instance with id 1234 and zone 56 give (D, 1234, 56), while a
    /// null link instance gives (D, UnloadedRevitLinkInstanceId, 56). Tuple compares its parts, so
    /// equal parts reach the same entry.
    /// </summary>
    private Tuple<RevitDocument, long, long> _getKey(RevitDocument revitDocument, RevitLinkInstance revitLinkInstance,
        ElementId definitionZoneId)
    {
        var key = new Tuple<RevitDocument, long, long>(
            revitDocument,
            revitLinkInstance?.Id.Value ?? AppConstants.UnloadedRevitLinkInstanceId,
            definitionZoneId.Value
        );
        return key;
    }

    #endregion

    #region InnerTypes

    #endregion
}
