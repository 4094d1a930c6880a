/*
 * Ribbon command that shows the import window modally for the active document through the
 * dispatcher of Revit's main window, then reports success. It is offered in every context.
 */
using Ixsato.Core;
using Ixsato.Revit.QuadriConnector.Core.UI.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows.Threading;

namespace Ixsato.Revit.QuadriConnector.Commands.Import
{
  using Ixsato.Revit.UI.Ribbon;
  using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportStates;
  using Extensions;

  [Transaction(TransactionMode.Manual)]
  public class ImportCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
      RibbonCommandText = Ixsato.Revit.QuadriConnector.Core.Resources.ImportCommand_Text;
      RibbonImages.SetPlaceholder(this);
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      Dispatcher dispatcher = this.Application.MainWindowHandle.GetWindowFromHandle().Dispatcher;

      CommandStateVM currentCommandStateVM = new CommandStateVM(dispatcher);
      currentCommandStateVM.CommandState = Ixsato.Core.CommandState.Process;
      // Invoke runs the dialog on the main window's thread and waits for it to close before
      // Execute returns Succeeded.
      dispatcher.Invoke(() => new ImportWindow(commandData.Application.ActiveUIDocument.Document).ShowDialog());

      return Result.Succeeded;
    }

    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }
  }
}
