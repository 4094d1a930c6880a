/*
 * Ribbon command that opens the edit-configuration window on the active document's selected models
 * configuration. A confirmed window writes the edits under the name entered in the window. A
 * cancelled one reloads the stored file and swaps it into the default factory's collection and
 * into the service's selection, so unsaved edits are dropped. Without a selected configuration the
 * command cancels before any window opens.
 */
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using Ixsato.Revit.QuadriConnector.Core.UI.Windows.EditConfigurationWindow;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  [Transaction(TransactionMode.Manual)]
  public class ConfigureCommand : RevitPushButton
  {
    /// <summary>
    /// Resolved again on each Execute from the active document.
    /// </summary>
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.ConfigureCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      // Offered in every context.
      return true;
    }

    /// <summary>
    /// Edits the selected models configuration of the active document in the edit-configuration window; saving
    /// there writes the configuration.
    /// </summary>
    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      var document = commandData.Application.ActiveUIDocument.Document;
      _modelsConfigurationService = document.ModelsConfigurationService();
      var configuration = _modelsConfigurationService.SelectedConfiguration;
      if (configuration is null)
      {
        return Result.Cancelled;
      }

      var context = new EditConfigurationContext(configuration);
      // ShowDialog returns a nullable bool, so both false and null (closed without a result) count
      // as cancel.
      if (new EditConfigurationWindow(context).ShowDialog() != true)
      {
        _discard(_modelsConfigurationService, configuration);
        return Result.Cancelled;
      }

      _save(context);
      return Result.Succeeded;
    }

    /// <summary>
    /// Drops the edits of a cancelled window (the pages edit the configuration itself): the stored configuration is
    /// read again and takes its place.
    /// </summary>
    internal static void _discard(IModelsConfigurationService modelsConfigurationService, ModelsConfigurationData configuration)
    {
      // Nothing is restored unless the configuration is file-backed, has a non-null path and that
      // file opens to a configuration; otherwise the edited object is left as it is.
      if (configuration is not ModelsConfigurationDataFile { Path: { } path } || ModelsConfigurationDataFile.Open(configuration.Document, path) is not { } stored)
      {
        return;
      }

      var collection = modelsConfigurationService.GetDefaultModelsConfigurationDataFactory(configuration.Document).Collection;
      // The entry is replaced only if the default factory's collection holds the edited object;
      // the selection switches to the stored copy either way.
      var index = collection.IndexOf(configuration);
      if (index >= 0)
      {
        collection[index] = stored;
      }

      modelsConfigurationService.SelectedConfiguration = stored;
    }

    /// <summary>
    /// Writes the edited configuration, under the name given in the window.
    /// </summary>
    internal static void _save(EditConfigurationContext context)
    {
      // The name is copied before Save so the written configuration carries the name from the
      // window.
      context.ModelsConfigurationData.Name = context.ConfigurationName;
      context.ModelsConfigurationData.Save();
    }

    private void _modelsConfigurationDataService_SelectedItemChanged(IModelsConfigurationService s)
    {
    }

    private void _RevitApplicationService_ActiveDocumentChanged()
    {
    }
  }
}
