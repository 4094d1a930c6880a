/*
 * Keeps the configuration data for one Revit document, merged from every factory found by
 * reflection into a single read-only observable view, together with a current selection. On
 * construction, each factory type in the factory base class's assembly that carries the factory
 * attribute is created with that attribute and handed the document. Their collections are then
 * combined into one composite collection. Whenever that composite changes, configurations whose
 * document is null or no longer valid are taken out of the factories' collections. Changing the
 * selection raises PropertyChanged, which the enclosing service listens to.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.Services;

internal partial class ModelsConfigurationService
{
  private sealed class StoredModelsConfigurations : INotifyPropertyChanged
  {
    #region Static Fields

    private static readonly List<Tuple<Type, Type>> _dataTypeByfactoryTypeCollection;

    #endregion

    #region Fields

    /// <summary>
    /// Guards only the collection-changed handler. Other members read the collections without
    /// taking it.
    /// </summary>
    private readonly object _lock = new();

    private readonly Document _document;

    private readonly CompositeObservableCollection<ModelsConfigurationData> _configurationCollection;

    private readonly ReadOnlyObservableCollection<ModelsConfigurationData> _roConfigurationCollection;

    private ModelsConfigurationData _selectedConfiguration;

    private readonly List<ModelsConfigurationDataFactory> _factoryinstanceCollection;

    #endregion

    #region Events

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Constructors and destructors

    static StoredModelsConfigurations()
    {
      _dataTypeByfactoryTypeCollection = new List<Tuple<Type, Type>>();
      _initializeDataTypeByfactoryTypeCollection();
    }

    private static void _initializeDataTypeByfactoryTypeCollection()
    {
    }

    public StoredModelsConfigurations(Document document)
    {
      _document = document;
      _factoryinstanceCollection = new List<ModelsConfigurationDataFactory>();
      // Factories must exist before the composite is built, because the composite is made from
      // their Collection properties.
      _initializeFactoryinstanceCollection();
      // The configurations of all factories, as one collection.
      _configurationCollection = new CompositeObservableCollection<ModelsConfigurationData>(_factoryinstanceCollection.Select(f => f.Collection));
      // Consumers get a read-only wrapper, so additions and removals go through the factories' own
      // collections.
      _roConfigurationCollection = new ReadOnlyObservableCollection<ModelsConfigurationData>(_configurationCollection);
      _configurationCollection.CollectionChanged += this._configurationCollection_CollectionChanged;
    }

    private void _initializeFactoryinstanceCollection()
    {
      var typeOfModelsConfigurationDataFactory = typeof(ModelsConfigurationDataFactory);
      // Takes every type in the base class's assembly that is assignable to it, the base itself
      // included, and keeps those with the attribute declared directly on them (inherit is false).
      // If several are present, the first one found is used.
      var factoryTypes =
        from type in typeOfModelsConfigurationDataFactory.Assembly.GetTypes()
        where typeOfModelsConfigurationDataFactory.IsAssignableFrom(type)
        select new
        {
          attribute = type.GetCustomAttributes(false).OfType<ModelsConfigurationDataFactoryAttribute>().FirstOrDefault(),
          type
        } into t
        where t.attribute is not null
        select t;
      foreach (var factoryType in factoryTypes)
      {
        // CreateInstance calls a public constructor that accepts the attribute. A type without one
        // makes this call throw and stops construction.
        var factoryInstance = factoryType.type.InvokeMember(string.Empty, System.Reflection.BindingFlags.CreateInstance | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public,
          null, null, new object[]
          {
            factoryType.attribute
          }) as ModelsConfigurationDataFactory;
        // Each factory type must declare Document as a non-public instance property, because only
        // non-public members match these binding flags.
        var setProperty = factoryType.type.GetProperty("Document", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        setProperty.SetValue(factoryInstance, _document);
        _factoryinstanceCollection.Add(factoryInstance);
      }
    }
    #endregion

    #region Public properties

    public Document Document => _document;

    public ModelsConfigurationData SelectedConfiguration
    {
      get => _selectedConfiguration;
      set
      {
        // Validation runs before the equality check, so any non-null value, even the current one,
        // throws once the stored document is no longer valid. Setting null is always accepted.
        _throwIfInvalidDocument(value);
        if (_selectedConfiguration == value)
        {
          return;
        }

        _selectedConfiguration = value;
        _onPropertyChanged(nameof(SelectedConfiguration));
      }
    }

    public ReadOnlyObservableCollection<ModelsConfigurationData> ConfigurationCollection => _roConfigurationCollection;

    #endregion

    #region Public methods

    /// <summary>
    /// Returns the first factory of type T in discovery order, or null if there is none. Asking for
    /// the base type returns whichever factory was found first.
    /// </summary>
    public T GetModelsConfigurationDataFactory<T>()
      where T : ModelsConfigurationDataFactory =>
      _factoryinstanceCollection
        .Where(f => f is T)
        .Cast<T>()
        .FirstOrDefault();
    #endregion

    #region Methods

    /// <summary>
    /// Throws only when all three hold: the configuration is non-null, a document is stored, and
    /// that document is no longer valid.
    /// </summary>
    private void _throwIfInvalidDocument(ModelsConfigurationData configuration)
    {
      // Ignoring null configurations
      if (configuration is null)
      {
        return;
      }

      if (_document is null)
      {
        return;
      }

      if (_document.IsValidObject)
      {
        return;
      }

      throw new ArgumentException("The document is invalid!");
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

    /// <summary>
    /// Runs after every change to the composite, including changes made by the factories
    /// themselves, and prunes entries whose document is gone.
    /// </summary>
    private void _configurationCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      lock (_lock)
      {
        if (_configurationCollection is null)
        {
          return;
        }

        // ReSharper disable once InconsistentlySynchronizedField
        _configurationCollection.CollectionChanged -= this._configurationCollection_CollectionChanged;
        try
        {
          // Remove the configurations with invalid documents.
          var toBeRemoved = default(IList<ModelsConfigurationData>);
          // ReSharper disable once InconsistentlySynchronizedField
          foreach (var configuration in _configurationCollection)
          {
            var inValidDocument = configuration.Document is null || (configuration.Document.IsValidObject == false);
            if (!inValidDocument)
            {
              continue;
            }

            toBeRemoved ??= new List<ModelsConfigurationData>();
            toBeRemoved.Add(configuration);
          }

          if (toBeRemoved is not null && toBeRemoved.Any())
          {
            foreach (var configuration in toBeRemoved)
            {
              // The composite does not say which factory owns an entry, so removal is attempted on
              // every factory's collection and takes the entry out of whichever holds it.
              _factoryinstanceCollection.ForEach(f => f.Collection.Remove(configuration));
            }
          }
        }
        finally
        {
          // Re-subscribing in finally keeps the cleanup active even if a removal throws.
          _configurationCollection.CollectionChanged += this._configurationCollection_CollectionChanged;
        }
      }
    }

    #endregion
  }
}
