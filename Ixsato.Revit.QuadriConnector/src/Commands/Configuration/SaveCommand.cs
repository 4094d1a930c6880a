/*
 * Adds a ribbon button that writes the active document's selected models configuration to a file
 * path picked in a dialog. Execute gets the selection from the document's configuration service,
 * cancels unless it is a data-file configuration and the dialog returns a path, then saves it
 * there.
 */
namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.UI.Ribbon;
  using Ixsato.Revit.QuadriConnector.Core.DB;
  using Ixsato.Revit.QuadriConnector.Core.UI.Windows;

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
    /// <summary>
    /// Reassigned on every Execute from the active document, so it reflects the last document the
    /// command ran on.
    /// </summary>
    internal IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.SaveCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    /// <summary>
    /// Always true, so Save stays enabled with any selection, including none.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      var document = commandData.Application.ActiveUIDocument.Document;
      _modelsConfigurationService = document.ModelsConfigurationService();
      // A null selection also fails this type test, so having no configuration cancels too.
      if (_modelsConfigurationService.SelectedConfiguration is not ModelsConfigurationDataFile configuration)
      {
        return Result.Cancelled;
      }

      var window = new SaveConfigurationWindow(configuration);
      // ShowDialog returns a nullable bool, so both false and null cancel; an empty path cancels
      // even after OK.
      if (window.ShowDialog() != true || string.IsNullOrEmpty(window.SelectedPath))
      {
        return Result.Cancelled;
      }

      configuration.SaveAs(window.SelectedPath);
      return Result.Succeeded;
    }
  }
}
