/*
 * Adds a ribbon push button that renames the selected models configuration of the active document.
 * Execute opens a dialog for that document, and only a confirmed dialog passes the entered name on
 * to Rename. Rename writes the name onto the selected configuration and saves it, reporting
 * success or failure back as the command result.
 */
namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.UI.Ribbon;
  using Ixsato.Revit.QuadriConnector.Core.UI.Windows;

  using Autodesk.Revit.Attributes;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;

  [Transaction(TransactionMode.Manual)]
  public class RenameCommand : RevitPushButton
  {
    private IModelsConfigurationService _modelsConfigurationService;

    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.RenameCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      var document = commandData.Application.ActiveUIDocument.Document;
      var window = new RenameConfigurationWindow(document);
      // ShowDialog returns a nullable bool, so a closed or cancelled window (false or null) maps
      // to Cancelled and nothing is renamed.
      if (window.ShowDialog() != true)
      {
        return Result.Cancelled;
      }

      // A false from Rename, meaning no selected configuration or a blank name, is reported to
      // Revit as Failed.
      return Rename(document, window.NewNameConfiguration) ? Result.Succeeded : Result.Failed;
    }

    /// <summary>
    /// Gives the selected configuration the new name and stores it.
    /// </summary>
    internal static bool Rename(Document document, string newName)
    {
      var configuration = document.ModelsConfigurationService().SelectedConfiguration;
      // A whitespace-only name such as "   " is rejected just like null or empty, leaving the
      // configuration untouched.
      if (configuration is null || string.IsNullOrWhiteSpace(newName))
      {
        return false;
      }

      configuration.Name = newName;
      // A Save exception propagates to the caller; true is returned only after Save completes.
      configuration.Save();
      return true;
    }
  }
}
