/*
 * A raster size that takes width, then height, and displays as "WidthxHeight", for example
 * 1920x1080.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class RasterResolutionItem
    {
        public RasterResolutionItem(int width, int height)
        {
            Height = height;
            Width = width;
        }

        public int Height { get; set; }

        public int Width { get; set; }

        public override string ToString()
        {
            return $"{Width}x{Height}";
        }
    }
}
