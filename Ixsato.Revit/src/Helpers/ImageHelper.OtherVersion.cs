using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// Helper class for Images.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Create a <see cref="BitmapImage"/> from a <see cref="System.Uri"/>.
        /// </summary>
        /// <param name="uri">An <see cref="System.Uri"/> from an image.</param>
        /// <returns>A newly created <see cref="BitmapImage"/>.</returns>
        public static BitmapImage CreateImageSource(System.Uri uri)
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = uri;
            bitmapImage.EndInit();

            return bitmapImage;
        }

        /// <summary>
        /// Create a <see cref="BitmapImage"/> with set height and width from a <see cref="System.Uri"/>.
        /// </summary>
        /// <param name="uri">An <see cref="System.Uri"/> from an image.</param>
        /// <param name="height">A height in pixel.</param>
        /// <param name="width">A width in pixel.</param>
        /// <returns>A newly created <see cref="BitmapImage"/>.</returns>
        public static BitmapImage CreateImageSource(
            System.Uri uri,
            int height,
            int width)
        {
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = uri;
            // Setting both decode sizes makes the image decode to exactly that size, ignoring its
            // aspect ratio.
            bitmapImage.DecodePixelHeight = height;
            bitmapImage.DecodePixelWidth = width;
            bitmapImage.EndInit();

            return bitmapImage;
        }

        /// <summary>
        /// Resize an <see cref="ImageSource"/>.
        /// </summary>
        /// <param name="imageSource">An existing <see cref="ImageSource"/>.</param>
        /// <param name="width">A width in pixel.</param>
        /// <param name="height">A height in pixel.</param>
        /// <returns>A resized <see cref="ImageSource"/>.</returns>
        public static ImageSource ResizeImageSource(
            this ImageSource imageSource,
            int width,
            int height)
        {
            var rect = new Rect(
                0,
                0,
                width,
                height);

            var group = new DrawingGroup();
            // High quality scaling is set on the drawing group so the image is smoothed when drawn
            // into the new size.
            RenderOptions.SetBitmapScalingMode(
                group,
                BitmapScalingMode.HighQuality);
            group.Children.Add(
                new ImageDrawing(
                    imageSource,
                    rect));

            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawDrawing(group);
            }

            // The target is rendered at 96 dpi, so one device independent unit equals one pixel
            // and the rect matches the pixel size.
            var resizedImage = new RenderTargetBitmap(
                width,
                height,
                96,
                96,
                PixelFormats.Default);

            resizedImage.Render(drawingVisual);

            return BitmapFrame.Create(resizedImage);
        }

        /// <summary>
        /// Convert a <see cref="Image"/> to an <see cref="ImageSource"/>.
        /// </summary>
        /// <param name="image"><see cref="Image"/> to be converted.</param>
        /// <returns>The resulting <see cref="ImageSource"/>.</returns>
        public static ImageSource ToImageSource(this Image image)
        {
            // The stream is not disposed here because the bitmap reads from it when it loads.
            var memoryStream = new MemoryStream();
            image.Save(memoryStream, ImageFormat.Png);
            // The stream is rewound after saving, since otherwise the bitmap would start reading
            // at its end.
            memoryStream.Seek(0, SeekOrigin.Begin);

            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.StreamSource = memoryStream;
            bitmapImage.EndInit();

            return bitmapImage;
        }

        /// <summary>
        /// Create a <see cref="Image"/> from a base64 string.
        /// </summary>
        /// <param name="bas64String">base64 as a string.</param>
        /// <returns>the resulting <see cref="Image"/>.</returns>
        public static Image ToImage(string bas64String)
        {
            byte[] imageBytes
                = System.Convert.FromBase64String(
                    bas64String);
            // The stream is not disposed here because the bitmap keeps reading from it for its
            // whole lifetime.
            var memoryStream
                = new MemoryStream(imageBytes);
            var image
                = new Bitmap(memoryStream);
            return image;
        }

        /// <summary>
        /// Converter <see cref="Image"/> to string representation base64.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static string ToBase64(this Image image)
        {
            using (var stream = new MemoryStream())
            {
                // The image is saved in its own raw format, so the base64 text holds the same
                // encoding the image was loaded from; in-memory bitmaps have no encoder and are
                // saved as PNG.
                image.Save(
                    stream,
                    image.RawFormat.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : image.RawFormat);
                return System.Convert.ToBase64String(stream.ToArray());
            }
        }
    }
}
