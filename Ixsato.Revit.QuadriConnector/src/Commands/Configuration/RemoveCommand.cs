/*
 * Ribbon command that deletes the selected models configuration of the active document. It is
 * offered only while the service lists at least one configuration. Running it removes the
 * selection from whichever of the default and file factories holds it, then selects the first
 * configuration left, or none.
 */
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  [Transaction(TransactionMode.Manual)]
  public class RemoveCommand: RevitPushButton
  {
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.RemoveCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      // Resolved on every availability check so the field follows the active document; null when
      // no document is open.
      _modelsConfigurationService = applicationData.ActiveUIDocument?.Document.ModelsConfigurationService();
      // A null service or collection makes this lifted comparison false, which hides the command.
      return this._modelsConfigurationService?.ConfigurationCollection?.Count() > 0;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // The selected configuration is removed by the factory that holds it; the first one left
      // becomes the selected one.
      var document = commandData.Application.ActiveUIDocument.Document;
      _modelsConfigurationService = document.ModelsConfigurationService();
      var configuration = _modelsConfigurationService.SelectedConfiguration;
      if (configuration is null)
      {
        return Result.Cancelled;
      }

      foreach (var f in new ModelsConfigurationDataFactory[]
               {
                 _modelsConfigurationService.GetDefaultModelsConfigurationDataFactory(document),
                 _modelsConfigurationService.GetModelsConfigurationDataFactory<ModelsConfigurationDataFileFactory>(document)
               })
      {
        // Both factories are checked, so a configuration held by both is removed from both.
        if (f.Collection.Contains(configuration))
        {
          f.RemoveModelsConfigurationData(configuration);
        }
      }

      // FirstOrDefault gives null after the last configuration is removed, which clears the
      // selection.
      _modelsConfigurationService.SelectedConfiguration = _modelsConfigurationService.ConfigurationCollection.FirstOrDefault();
      return Result.Succeeded;
    }

    private void _modelsConfigurationDataService_SelectedItemChanged(IModelsConfigurationService s)
    {
    }

    private void _RevitApplicationService_ActiveDocumentChanged()
    {
    }
  }
}
