/*
 * Ribbon push button that reads a models configuration from a file chosen in a dialog, adds it to
 * the active document's file-backed configurations and selects it; Open does the reading and
 * registering and does not depend on the dialog.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.UI.Ribbon;
  using Ixsato.Revit.QuadriConnector.Core.DB;
  using Ixsato.Revit.QuadriConnector.Core.Services;
  using Ixsato.Revit.QuadriConnector.Core.UI.Windows;

  [Transaction(TransactionMode.Manual)]
  public class OpenCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.OpenCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // The window asks for the file; the configuration read from it joins the document's
      // configurations and becomes the selected one.
      var document = commandData.Application.ActiveUIDocument.Document;
      var window = new OpenConfigurationWindow(document);
      // An empty path counts as a cancel even when the dialog closed with true.
      if (window.ShowDialog() != true || string.IsNullOrEmpty(window.SelectedPath))
      {
        return Result.Cancelled;
      }

      // Open returns null when the file factory reads nothing, which is reported as a failed
      // command rather than a cancel.
      return Open(document, window.SelectedPath) is null ? Result.Failed : Result.Succeeded;
    }

    internal static ModelsConfigurationDataFile Open(Document document, string path)
    {
      var service = document.ModelsConfigurationService();
      var factory = service.GetModelsConfigurationDataFactory<ModelsConfigurationDataFileFactory>(document);
      var configuration = factory.Open(document, path);
      if (configuration is not null)
      {
        // Only a configuration that was read is added, and to the file factory's collection rather
        // than the default one; it is added before being selected because the ribbon combobox
        // looks the selected configuration up among its items.
        factory.Collection.Add(configuration);
        service.SelectedConfiguration = configuration;
      }

      return configuration;
    }
  }
}
