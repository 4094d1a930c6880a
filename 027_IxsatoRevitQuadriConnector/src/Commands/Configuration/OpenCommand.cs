using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System.Windows;

namespace Ixsato.Revit.QuadriConnector.Commands.Configuration
{
  using Ixsato.Revit.UI.Ribbon;

  [Transaction(TransactionMode.Manual)]
  public class OpenCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
    }

    protected override Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
    {
      // Only informs the user. The command always returns Succeeded.
      System.Windows.MessageBox.Show("Not implemented yet.");
      return Result.Succeeded;
    }
  }
}
