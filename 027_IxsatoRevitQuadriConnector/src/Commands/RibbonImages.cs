using System.Windows.Media;
using System.Windows.Media.Imaging;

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
      button.RibbonImage = BitmapSource.Create(32, 32, 96, 96, PixelFormats.Bgra32, null, new byte[32 * 32 * 4], 32 * 4);
    }
  }
}
