using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.UI.Ribbon;
  using System.Windows;

  /// <summary>
  /// Manual mode means Revit opens no transaction, so document edits need their own Transaction.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class AddCommand : RevitPushButton
  {
    private IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // Only shows the message. No template list is changed and the result is always Succeeded.
      MessageBox.Show("The selected template should be added to the available templates.");

      return Result.Succeeded;
    }

    private void _RevitApplicationService_ActiveDocumentChanged()
    {
    }

    private void _modelsConfigurationDataService_SelectedItemChanged(IModelsConfigurationService s)
    {
    }

  }
}
