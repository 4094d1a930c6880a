/*
 * Tracks which document the configuration data currently applies to and keeps one
 * StoredModelsConfigurations per document, created on first request and cached by the document's
 * hash code. Any call that names a document makes that document's state current.
 * ConfigurationCollection and SelectedConfiguration then work on that state, and change
 * notifications let bindings follow. Application events clear the current state when the active
 * document changes and drop cached entries for closed documents. Service references arrive through
 * ServiceManager callbacks, so falling back to the active document only works once the application
 * service is initialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.DB.Events;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.Services;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Services;

internal partial class ModelsConfigurationService : IModelsConfigurationService, INotifyPropertyChanged
{
  #region Fields

  /// <summary>
  /// Filled by GetModelsConfigurationDataFactory and pruned in the document-closed handler.
  /// </summary>
  private readonly SortedList<int, StoredModelsConfigurations> _storedModelConfigurationsByDocument;

  private IRevitApplicationService _revitApplicationService;

  private IRevitContextService _revitContextService;

  private Document _document;

  private StoredModelsConfigurations _storedModelsConfigurations;

  #endregion

  #region Events

  public event PropertyChangedEventHandler PropertyChanged;

  #endregion

  #region Constructors and destructors

  public ModelsConfigurationService()
  {
    _storedModelConfigurationsByDocument = new SortedList<int, StoredModelsConfigurations>();
    // Event subscriptions are made only once the application service is initialized. Before that,
    // document changes go untracked.
    Ixsato.Core.ServiceManager.OnInitialized<IRevitApplicationService>(s =>
    {
      _revitApplicationService = s;
      s.ActiveDocumentChanged += _application_ActiveDocumentChanged;
      s.DocumentClosed += _application_DocumentClosed;
    });
    Ixsato.Core.ServiceManager.OnInitialized<IRevitContextService>(s => _revitContextService = s);
  }

  #endregion

  #region Public properties

  public Document Document
  {
    get => _document;
    private set => _document = value;
  }

  /// <summary>
  /// A new state means a new collection and selection, so all three dependent properties are
  /// announced together.
  /// </summary>
  private StoredModelsConfigurations StoredModelsConfigurationsProperty
  {
    get => _storedModelsConfigurations;
    set
    {
      if (_storedModelsConfigurations == value)
      {
        return;
      }

      _storedModelsConfigurations = value;
      _onPropertyChanged(nameof(Document), nameof(ConfigurationCollection), nameof(SelectedConfiguration));
    }
  }

  public IReadOnlyObservableCollection<ModelsConfigurationData> ConfigurationCollection => StoredModelsConfigurationsProperty?.ConfigurationCollection;

  public ModelsConfigurationData SelectedConfiguration
  {
    get => StoredModelsConfigurationsProperty?.SelectedConfiguration;
    // Assumes a document has already been resolved: the getter tolerates a missing state, but this
    // setter dereferences it.
    set => StoredModelsConfigurationsProperty.SelectedConfiguration = value;
  }

  #endregion

  /// <summary>
  /// Resolves the document only to make its state current, then reads that state's selection. A
  /// null document means the active one.
  /// </summary>
  public ModelsConfigurationData GetSelectedConfiguration(Document document)
  {
    GetModelsConfigurationDataFactory<ModelsConfigurationDataFactory>(document);
    return SelectedConfiguration;
  }

  public void SetSelectedConfiguration(Document document, ModelsConfigurationData modelsConfigurationData)
  {
    GetModelsConfigurationDataFactory<ModelsConfigurationDataFactory>(document);
    SelectedConfiguration = modelsConfigurationData;
  }

  /// <summary>
  /// Returns the collection of the first factory found for the document rather than the composite,
  /// or null if no document can be resolved.
  /// </summary>
  public IReadOnlyObservableCollection<ModelsConfigurationData> GetConfigurationCollection(Document document) => GetModelsConfigurationDataFactory<ModelsConfigurationDataFactory>(document)?.Collection;

  public ModelsConfigurationDataFactory GetDefaultModelsConfigurationDataFactory(Document document)
  {
    return GetModelsConfigurationDataFactory<DiskModelsConfigurationDataFactory>(document);
  }

  /// <summary>
  /// For example, the first call with document A creates its state, caches it and raises Document,
  /// ConfigurationCollection and SelectedConfiguration. A second call with A skips straight to the
  /// factory lookup.
  /// </summary>
  public T GetModelsConfigurationDataFactory<T>(Document document)
    where T : ModelsConfigurationDataFactory
  {
    if (document is null)
    {
      document = _revitApplicationService?.ActiveUIDocument?.Document;
      if (document is null)
      {
        return null;
      }
    }

    if (_document != document)
    {
      if (!_storedModelConfigurationsByDocument.TryGetValue(document.GetHashCode(), out var storedModelConfigurations))
      {
        storedModelConfigurations = new StoredModelsConfigurations(document);
        _storedModelConfigurationsByDocument.Add(document.GetHashCode(), storedModelConfigurations);
        // Subscribed once, when the state is created, so the service re-raises
        // SelectedConfiguration for a selection change in any cached state, not only the current
        // one.
        storedModelConfigurations.PropertyChanged += this._storedModelConfigurations_PropertyChanged;
      }

      StoredModelsConfigurationsProperty = storedModelConfigurations;
      _document = document;
      _onPropertyChanged(nameof(Document));
    }

    // Returns null when no factory of type T was discovered.
    return StoredModelsConfigurationsProperty.GetModelsConfigurationDataFactory<T>();
  }

  private void _application_ActiveDocumentChanged(object sender, ActiveDocumentChangedEventArgs e)
  {
    var document = e.NewActiveDocument;
    // _document is cleared too, so the next call naming this document goes through the switch
    // branch and finds its cached state.
    Document = null;
    StoredModelsConfigurationsProperty = null;
    if (document is null)
    {
      return;
    }

    if (_document != document)
    {
      // A document never requested has no entry, so the state stays null until a call names that
      // document.
      _storedModelConfigurationsByDocument.TryGetValue(document.GetHashCode(), out var storedModelConfigurations);
      StoredModelsConfigurationsProperty = storedModelConfigurations;
    }
  }

  private void _application_DocumentClosed(object sender, DocumentClosedEventArgs e)
  {
    // Drops the cached state of the closed document (the event names it by id only, so by the
    // documents that are no longer valid); reopening it starts again with a fresh selection.
    foreach (var key in _storedModelConfigurationsByDocument.Where(kvp => !kvp.Value.Document.IsValidObject).Select(kvp => kvp.Key).ToList())
    {
      _storedModelConfigurationsByDocument.Remove(key);
    }

    // Forgets the current document if it was closed, so the next request resolves it again. The
    // current state is left as it is.
    if (_document is { IsValidObject: false })
    {
      _document = null;
    }
  }

  private void _storedModelConfigurations_PropertyChanged(object sender, PropertyChangedEventArgs e)
  {
    // Only selection changes are forwarded. Other property changes of a stored state are not
    // re-raised by the service.
    if (e.PropertyName == nameof(SelectedConfiguration))
    {
      _onPropertyChanged(nameof(SelectedConfiguration));
    }
  }

  private void _onPropertyChanged(params string[] propertiesNames)
  {
    if (propertiesNames is null)
    {
      return;
    }

    foreach (var propertyName in propertiesNames)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
