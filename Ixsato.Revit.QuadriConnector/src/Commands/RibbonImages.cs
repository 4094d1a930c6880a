using Ixsato.Revit.UI.Ribbon;

namespace Ixsato.Revit.QuadriConnector.Commands
{
  /// <summary>
  /// Blank placeholder image of the connector's ribbon buttons (no images ship with the connector).
  /// </summary>
  internal static class RibbonImages
  {
    internal static void SetPlaceholder(RevitPushButton button)
    {
      button.RibbonImage = Ixsato.Revit.QuadriConnector.Resources.ImageResourcePool.Blank(32);
    }
  }
}
