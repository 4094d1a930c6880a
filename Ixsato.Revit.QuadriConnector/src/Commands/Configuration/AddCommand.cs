/*
 * Ribbon push button that, each time it runs, adds one new models configuration to the active
 * document and makes it the selected one; the service and the default factory are looked up again
 * from the document on every run.
 */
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
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.AddCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // A new configuration from the document's default factory becomes the selected one.
      var document = commandData.Application.ActiveUIDocument.Document;
      // Reassigned on every run, so the field holds the service of the document the command last
      // ran on.
      _modelsConfigurationService = document.ModelsConfigurationService();
      var factory = _modelsConfigurationService.GetDefaultModelsConfigurationDataFactory(document);
      // The number is one more than the count in the default factory's collection before the new
      // entry exists; with two configurations held there, the format receives 3.
      var name = string.Format(Ixsato.Revit.QuadriConnector.Core.Resources.NewConfiguration_Name, factory.Collection.Count + 1);
      _modelsConfigurationService.SelectedConfiguration = factory.CreateModelsConfigurationData(document, name);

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
