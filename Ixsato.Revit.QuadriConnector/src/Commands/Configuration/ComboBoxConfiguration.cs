/*
 * Keeps a ribbon combo box in step with the models configuration service of the active Revit
 * document. On initialization it subscribes to active-document changes and to its own property
 * changes, then builds its items. Each document switch finds the service again, moves the
 * PropertyChanged subscription from the old service to the new one and rebuilds the items.
 * Selection flows both ways: the service's SelectedConfiguration picks the matching view-model
 * item, and a pick in the combo box is written back to the service. The combo box is enabled only
 * while it holds at least one item.
 */
using Ixsato.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.SharedParameter;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using System.ComponentModel;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Revit.Extensions;
  using Revit.QuadriConnector.Commands.Import;
  using Revit.QuadriConnector.Core.Services;
  using System.Windows;
  using Entry = Ixsato.Revit.UI.Entry;
  using Ixsato.Revit.QuadriConnector.Core.UI.Converters;

  public class ComboBoxConfiguration : RevitCombobox
  {
    /// <summary>
    /// The service whose PropertyChanged this combo box is subscribed to; null while no document is
    /// active or the document gives no service.
    /// </summary>
    private IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      base.OnInitialized();
      Name = Id = nameof(ComboBoxConfiguration);
      if (RevitApplicationService is not null)
      {
        RevitApplicationService.ActiveDocumentChanged += _revitApplicationService_ActiveDocumentChanged;
      }

      PropertyChanged += _comboBoxConfiguration_PropertyChanged;
      // Items are built once here so the combo box reflects the document already active at
      // start-up, before any ActiveDocumentChanged arrives.
      _updateComboboxItems();
    }

    private void _updateIsEnabled()
    {
      // Items?.Count > 0 is a lifted comparison that gives false when Items is null, so both a
      // missing service and an empty collection disable the combo box.
      IsEnabled = Items?.Count > 0;
    }

    private void _updateComboboxSelectedItem()
    {
      var selected = _modelsConfigurationService?.SelectedConfiguration;
      // Items are matched with == on their configuration data; with no matching item or no
      // service, SelectedItem becomes null.
      SelectedItem = Items?.OfType<ModelsConfigurationDataVM>().FirstOrDefault(vm => vm.ConfigurationData == selected);
    }

    private void _updateModelsConfigurationDataSelectedItem()
    {
      // The inequality check skips writing back a value the service already holds, so a selection
      // that came from the service does not echo back to it.
      if (_modelsConfigurationService is not null && SelectedItem is ModelsConfigurationDataVM vm && _modelsConfigurationService.SelectedConfiguration != vm.ConfigurationData)
      {
        _modelsConfigurationService.SelectedConfiguration = vm.ConfigurationData;
      }
    }

    /// <summary>
    /// The items are the configurations of the active document's models configuration service.
    /// </summary>
    private void _updateComboboxItems()
    {
      var document = RevitApplicationService?.ActiveUIDocument?.Document;
      var service = document?.ModelsConfigurationService();
      // Only a different service is re-subscribed, so the handler is never attached twice to the
      // same service; the items are rebuilt in either case.
      if (_modelsConfigurationService != service)
      {
        if (_modelsConfigurationService is not null)
        {
          _modelsConfigurationService.PropertyChanged -= _modelsConfigurationService_PropertyChanged;
        }

        _modelsConfigurationService = service;
        if (service is not null)
        {
          service.PropertyChanged += _modelsConfigurationService_PropertyChanged;
        }
      }

      _updateItems();
    }

    private void _updateItems()
    {
      // Each configuration is turned into a ModelsConfigurationDataVM by the converter; Items is
      // null when there is no service or no collection.
      Items = _modelsConfigurationService?.ConfigurationCollection?.ToReadOnlyConverted(new ModelsConfigurationDataConverter());
      if (Items is not null)
      {
        // The combo box is enabled while the document has configurations, also when the first one is added later.
        Items.CollectionChanged += (s, e) => _updateIsEnabled();
      }

      // The selection is restored after Items is replaced, because SelectedItem must be one of the
      // new items.
      _updateComboboxSelectedItem();
      _updateIsEnabled();
    }

    private void _revitApplicationService_ActiveDocumentChanged(object sender, Revit.DB.Events.ActiveDocumentChangedEventArgs e)
    {
      _updateComboboxItems();
    }

    /// <summary>
    /// The service is shared by all documents; only its changes for the active document concern the combo box.
    /// </summary>
    private void _modelsConfigurationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (_modelsConfigurationService.Document != RevitApplicationService?.ActiveUIDocument?.Document)
      {
        return;
      }

      // A new collection needs the items rebuilt; a changed selection only needs the matching item
      // picked again.
      if (e.PropertyName == nameof(IModelsConfigurationService.ConfigurationCollection))
      {
        _updateItems();
      }
      else if (e.PropertyName == nameof(IModelsConfigurationService.SelectedConfiguration))
      {
        _updateComboboxSelectedItem();
      }
    }

    private void _comboBoxConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only selection changes are pushed to the service; other property changes of the combo box
      // are ignored.
      if (e.PropertyName == nameof(SelectedItem))
      {
        _updateModelsConfigurationDataSelectedItem();
      }
    }
  }
}
