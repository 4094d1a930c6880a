/*
 * Ribbon command that opens the export window modally on the dispatcher of Revit's main window and
 * hands it a command-state view model already set to Process. It reports success once the window
 * closes, whatever happened inside it, and is offered in every context.
 */
using Ixsato.Core;
using Ixsato.Revit.QuadriConnector.Core.UI.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Threading;

namespace Ixsato.Revit.QuadriConnector.Commands.Export
{
  using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
  using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportStates;
  using Ixsato.Revit.QuadriConnector.Core.UI.Windows.EditConfigurationWindow;
  using Ixsato.Revit.UI.Ribbon;
  using Extensions;

  [Transaction(TransactionMode.Manual)]
  public class ExportCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.ExportCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // WPF dispatcher of Revit's main window; the state view model and the window are both
      // created against it.
      Dispatcher dispatcher = this.Application.MainWindowHandle.GetWindowFromHandle().Dispatcher;

      CommandStateVM currentCommandStateVM = new CommandStateVM(dispatcher);
      currentCommandStateVM.CommandState = Ixsato.Core.CommandState.Process;
      // Invoke blocks until ShowDialog returns, so Execute does not finish while the window is
      // open.
      dispatcher.Invoke(() => new ExportWindow(currentCommandStateVM).ShowDialog());
      return Result.Succeeded;
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }
  }
}
