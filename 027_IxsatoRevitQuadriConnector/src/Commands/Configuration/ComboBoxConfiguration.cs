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

  /// <summary>
  /// A ribbon combobox. Its items and selection are meant to follow _modelsConfigurationService and
  /// the active document.
  /// </summary>
  public class ComboBoxConfiguration : RevitCombobox
  {
    private IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
    }

    private void _updateIsEnabled()
    {
    }

    private void _updateComboboxSelectedItem()
    {
    }

    private void _updateModelsConfigurationDataSelectedItem()
    {
    }

    private void _updateComboboxItems()
    {
    }

    /// <summary>
    /// Invoked when Revit switches the active document.
    /// </summary>
    private void _revitApplicationService_ActiveDocumentChanged(object sender, Revit.DB.Events.ActiveDocumentChangedEventArgs e)
    {
    }

    private void _modelsConfigurationService_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    private void _comboBoxConfiguration_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
    }
  }
}
