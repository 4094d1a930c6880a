/*
 * Adds a ribbon push button that shows a dialog with the application name and the version of the
 * assembly holding this command.
 */
namespace Ixsato.Revit.QuadriConnector.Commands.About
{
  using Ixsato.Revit.UI.Ribbon;

  using Autodesk.Revit.Attributes;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;

  [Transaction(TransactionMode.Manual)]
  public class AboutCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.AboutCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    /// <summary>
    /// Returns true for any application state and category selection, so the button is never
    /// disabled by this check.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // The version comes from this command's own assembly, so the dialog shows the app name
      // followed by that assembly's version number.
      var assemblyName = typeof(AboutCommand).Assembly.GetName();
      TaskDialog.Show(Ixsato.Revit.QuadriConnector.Core.Resources.AboutCommand_Text,
        $"{Ixsato.Revit.QuadriConnector.Core.Resources.AppName} {assemblyName.Version}");
      return Result.Succeeded;
    }
  }
}
