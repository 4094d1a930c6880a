using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Linq;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  /// <summary>
  /// Manual mode means Revit opens no transaction for this command.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class RemoveCommand: RevitPushButton
  {
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      // Enabled only while at least one configuration exists. Count() enumerates the whole
      // sequence on each availability check.
      return this._modelsConfigurationService.ModelsConfigurationsData.Count() > 0;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // Returns Succeeded without changing anything.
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
