using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow.ElementFilterControl
{
  /// <summary>
  /// Display labels for the category types of the element filter page.
  /// </summary>
  public static class CategoryTypeExtension
  {
    public static string GetLabel(this CategoryType categoryType) => categoryType + " categories";
  }
}
