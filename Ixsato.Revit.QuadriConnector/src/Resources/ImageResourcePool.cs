using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ixsato.Revit.QuadriConnector.Resources
{
  /// <summary>
  /// The connector's 16×16 images (levels of detail); no images ship with the connector, so each is a blank placeholder.
  /// </summary>
  public static class ImageResourcePool
  {
    public static ImageSource WarningX16Image { get; } = Blank(16);

    public static ImageSource NormalX16Image { get; } = Blank(16);

    public static ImageSource InfoX16Image { get; } = Blank(16);

    public static ImageSource ReferenceX16Image { get; } = Blank(16);

    public static ImageSource MasterX16Image { get; } = Blank(16);

    /// <summary>
    /// A blank (transparent) square image of the given size.
    /// </summary>
    internal static ImageSource Blank(int size) => BitmapSource.Create(size, size, 96, 96, PixelFormats.Bgra32, null, new byte[size * size * 4], size * 4);
  }
}
