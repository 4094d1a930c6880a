namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.UI.Ribbon;

  using Autodesk.Revit.Attributes;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;

  /// <summary>
  /// Manual transaction mode means Revit opens no transaction for this command, so any model change
  /// must open its own.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class RenameCommand : RevitPushButton
  {
    private IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
    }

    /// <summary>
    /// Always returns true, so the button stays enabled in every context, even with no document
    /// open.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }
  }
}
