/*
 * Holds an output file name, a temporary file name and an integer width and height for one PDF
 * page, all set by the constructor and writable afterwards.
 */
namespace Ixsato.InventorPublisher.Raster
{
     internal class PdfPageSpecification
     {
          public PdfPageSpecification(string fileName, string temporaryFileName, int width, int height)
          {
               FileName = fileName;
               TemporaryFileName = temporaryFileName;
               Width = width;
               Height = height;
          }

          internal int Width { get; set; }
          internal int Height { get; set; }

          internal string FileName { get; set; }
          internal string TemporaryFileName { get; set; }
     }
}
