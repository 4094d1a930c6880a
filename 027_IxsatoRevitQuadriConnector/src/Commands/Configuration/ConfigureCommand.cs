using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.Windows.EditConfigurationWindow;
using Ixsato.Revit.UI.Ribbon;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  /// <summary>
  /// Manual mode means Revit opens no transaction, so document edits need their own Transaction.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class ConfigureCommand : RevitPushButton
  {
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.ConfigureCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      // Always enabled, whatever the selection.
      return true;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // Returns Succeeded without changing the document.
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
