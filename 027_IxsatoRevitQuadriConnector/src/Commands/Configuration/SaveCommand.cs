namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.UI.Ribbon;

  using Autodesk.Revit.Attributes;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;

  /// <summary>
  /// Manual transaction mode: saving must manage its own transaction, since Revit starts none for
  /// this command.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class SaveCommand : RevitPushButton
  {
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
    }

    /// <summary>
    /// Always true, so Save stays enabled with any selection, including none.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }
  }
}
