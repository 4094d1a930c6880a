namespace Ixsato.Revit.QuadriConnector.Commands.About
{
  using Ixsato.Revit.UI.Ribbon;

  using Autodesk.Revit.Attributes;
  using Autodesk.Revit.DB;
  using Autodesk.Revit.UI;

  /// <summary>
  /// Manual mode; showing product information needs no model transaction.
  /// </summary>
  [Transaction(TransactionMode.Manual)]
  public class AboutCommand : RevitPushButton
  {
    protected override void OnInitialized()
    {
    }

    /// <summary>
    /// Enabled in every context, even without an open document.
    /// </summary>
    protected override bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories)
    {
      return true;
    }
  }
}
