using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ixsato.Revit.QuadriConnector.Resources
{
  /// <summary>
  /// The connector's 16×16 images (levels of detail); no images ship with the connector, so each is a blank placeholder.
  /// </summary>
  public static class ImageResourcePool
  {
    public static ImageSource WarningX16Image { get; } = _blank();

    public static ImageSource NormalX16Image { get; } = _blank();

    public static ImageSource InfoX16Image { get; } = _blank();

    public static ImageSource ReferenceX16Image { get; } = _blank();

    public static ImageSource MasterX16Image { get; } = _blank();

    private static ImageSource _blank() => BitmapSource.Create(16, 16, 96, 96, PixelFormats.Bgra32, null, new byte[16 * 16 * 4], 16 * 4);
  }
}
