/*
 * Converts images between WPF image sources, System.Drawing images and base64 text, and rescales
 * image sources. Loading from a URI or a stream goes through BitmapImage's BeginInit/EndInit pair.
 * Resizing draws the source into an offscreen visual and renders that into a fixed-size bitmap.
 * ToImage and ToBase64 turn images into base64 text and back through an in-memory stream. The
 * methods share no state.
 */
using System.Drawing;
using System.Drawing.Imaging;

using Imaging = System.Windows.Media.Imaging;
using Media = System.Windows.Media;
using DrawingGroup = System.Windows.Media.DrawingGroup;
using RenderOptions = System.Windows.Media.RenderOptions;
using ImageSource = System.Windows.Media.ImageSource;
using Rect = System.Windows.Rect;

namespace Ixsato.Revit.Helpers;

public static class ImageHelper
{
    public static Imaging.BitmapImage CreateImageSource(Uri uri)
    {
        Imaging.BitmapImage image = new();
        // UriSource and the other load settings must be set between BeginInit and EndInit; EndInit
        // starts the load with them.
        image.BeginInit();
        image.UriSource = uri;
        image.EndInit();
        return image;
    }

    public static Imaging.BitmapImage CreateImageSource(Uri uri, int height, int width)
    {
        Imaging.BitmapImage image = new();
        image.BeginInit();
        image.UriSource = uri;
        // With both decode sizes set, the source is decoded straight to that size without keeping
        // its aspect ratio, so a 200x100 source asked for 64 by 64 comes out 64x64.
        image.DecodePixelHeight = height;
        image.DecodePixelWidth = width;
        image.EndInit();
        return image;
    }

    public static ImageSource ResizeImageSource(this ImageSource imageSource, int width, int height)
    {
        // Rect must start at the origin.
        Rect destRect = new(0, 0, width, height);
        DrawingGroup drawingGroup = new();
        // HighQuality scaling is applied when the image is stretched or shrunk into destRect.
        RenderOptions.SetBitmapScalingMode(drawingGroup, Media.BitmapScalingMode.HighQuality);
        drawingGroup.Children.Add(new Media.ImageDrawing(imageSource, destRect));
        Media.DrawingVisual drawingVisual = new();
        using (Media.DrawingContext drawingContext = drawingVisual.RenderOpen())
        {
            drawingContext.DrawDrawing(drawingGroup);
        }

        // At 96 DPI one device-independent unit is one pixel, so the bitmap is exactly width by
        // height pixels and matches destRect.
        Imaging.RenderTargetBitmap resizedImage = new(width, height, 96, 96, Media.PixelFormats.Default);
        resizedImage.Render(drawingVisual);

        return Imaging.BitmapFrame.Create(resizedImage);
    }

    public static ImageSource ToImageSource(this Image image)
    {
        MemoryStream memoryStream = new();
        // PNG is an encoding that BitmapImage can decode from the stream.
        image.Save(memoryStream, ImageFormat.Png);
        // Save leaves the position at the end of the data, and BitmapImage reads from the current
        // position, so the stream is rewound first.
        memoryStream.Seek(0, SeekOrigin.Begin);

        Imaging.BitmapImage bitmapImage = new();
        bitmapImage.BeginInit();
        bitmapImage.StreamSource = memoryStream;
        bitmapImage.EndInit();

        return bitmapImage;
    }

    public static Image ToImage(string bas64String)
    {
        // The stream is not disposed because the bitmap reads from it for its whole lifetime.
        MemoryStream memoryStream = new(Convert.FromBase64String(bas64String));
        Bitmap bmpReturn = new(memoryStream);
        return bmpReturn;
    }

    public static string ToBase64(this Image image)
    {
        using MemoryStream memoryStream = new();
        // Saves in the image's own format so the base64 text keeps that encoding; in-memory
        // bitmaps have no encoder and are saved as PNG.
        ImageFormat format = image.RawFormat.Guid == ImageFormat.MemoryBmp.Guid ? ImageFormat.Png : image.RawFormat;
        image.Save(memoryStream, format);
        return Convert.ToBase64String(memoryStream.ToArray());
    }
}
