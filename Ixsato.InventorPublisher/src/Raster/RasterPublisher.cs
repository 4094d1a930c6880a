/*
 * Holds the request and raster settings that raster publishers share, and turns PDFs written under
 * the target names into images. The constructor validates both at once, so no publisher exists
 * with a null request or configuration. With the server application selected it also needs
 * InvServer to be set. GetPdfSpecificConfiguration feeds the PDF publisher. After that publisher
 * has run, ConvertPdf2RasterImage renders each target's pages with Docnet, and SaveImage encodes
 * them with System.Drawing, so the PDF step must come first.
 */
using Docnet.Core;
using Docnet.Core.Converters;
using Docnet.Core.Models;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Ixsato.InventorPublisher.Raster
{
    /// <summary>
    /// Shared state and validation for raster publishing, and its PDF method: the PDF publisher writes a PDF under
    /// each target name, whose pages are then drawn into images of the configured size and format.
    /// </summary>
    public class RasterPublisher : CommonInventorPublisher
    {
        internal PublishingRequest PublishingRequest { get; private set; }
        internal InventorRasterSpecificConfiguration SpecificConfiguration { get; private set; }

        public RasterPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorRasterSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;
            // Runs after both properties are assigned, since the checks read them.
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            try
            {
                if (PublishingRequest == null)
                {
                    throw new ArgumentNullException(Properties.Resources.PublishingRequestIsNULL);
                }

                if (SpecificConfiguration == null)
                {
                    throw new ArgumentNullException(Properties.Resources.SpecificConfigurationIsNULL);
                }

                // Only the server application needs InvServer; the other applications pass this
                // check without it.
                if (SpecificConfiguration.InventorPublishingApplication == InventorPublishingApplications.InventorServer && InvServer == null)
                {
                    throw new ArgumentNullException(Properties.Resources.InventorServerIsNULL);
                }
            }
            catch (Exception ex)
            {
                // Every failure above, including the ArgumentNullExceptions, leaves as a plain
                // Exception; GetType().Name gives the derived class, e.g. RasterInventorPublisher.
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The PDF settings the raster settings imply: the same application, update, sheet range and print options.
        /// </summary>
        internal InventorPdfSpecificConfiguration GetPdfSpecificConfiguration()
        {
            // OnlyCurrentSheet takes precedence over the configured PublishingRange.
            return new InventorPdfSpecificConfiguration
            {
                InventorPublishingApplication = SpecificConfiguration.InventorPublishingApplication,
                UpdateInventorDocumentType = SpecificConfiguration.UpdateInventorDocumentType,
                PublishingRange = SpecificConfiguration.OnlyCurrentSheet ? InventorDrawingPublishRanges.CurrentSheet : SpecificConfiguration.PublishingRange,
                PublishFromPage = SpecificConfiguration.PublishFromPage,
                PublishToPage = SpecificConfiguration.PublishToPage,
                BlackAndWhiteConversion = SpecificConfiguration.EnableBlackAndWhiteConversion,
                RemoveThickness = SpecificConfiguration.RemoveThickness,
                VectorResolution = SpecificConfiguration.VectorResolution,
            };
        }

        /// <summary>
        /// Replaces the PDF under each target name by its pages as images, fitted into the configured resolution. With
        /// several pages and SheetAsSeparateFile each page gets its own file, "name_2.png" for the second page, and the
        /// names are reported in UpdatedTempPublishingFullFileNames; otherwise the first page is kept.
        /// </summary>
        internal void ConvertPdf2RasterImage()
        {
            var size = SpecificConfiguration.Resolution;
            var updatedNames = new List<string>();
            // Distinct keeps a name listed twice from being converted twice, since its file has
            // already become an image.
            foreach (var target in PublishingRequest.TempPublishingFullFileNames.Distinct())
            {
                // The target is overwritten by its first image, so its PDF content is first copied
                // aside, e.g. "A.png" is read from "A.png.pdf".
                var pdf = target + ".pdf";
                // Declared outside the using, because it decides after the reader is gone whether
                // the target file is deleted.
                var count = 1;
                File.Copy(target, pdf, true);
                // Smaller and larger side are passed in order, so 1080x1920 and 1920x1080 give the
                // same box whatever the page orientation.
                using (var reader = DocLib.Instance.GetDocReader(pdf, new PageDimensions(Math.Min(size.Width, size.Height), Math.Max(size.Width, size.Height))))
                {
                    // Without SheetAsSeparateFile only page 0 is rendered, even from a PDF with
                    // several pages.
                    count = SpecificConfiguration.SheetAsSeparateFile ? reader.GetPageCount() : 1;
                    for (var i = 0; i < count; i++)
                    {
                        // A single image keeps the target name; with pages, "C:\out\A.png" at
                        // index 1 becomes "C:\out\A_2.png". A one-page PDF with
                        // SheetAsSeparateFile still keeps the target name.
                        var name = count == 1 ? target : Path.Combine(Path.GetDirectoryName(target), $"{Path.GetFileNameWithoutExtension(target)}_{i + 1}{Path.GetExtension(target)}");
                        using (var page = reader.GetPageReader(i))
                        {
                            // Transparent pixels are made white, and the rendered page size in
                            // pixels sizes the bitmap.
                            SaveImage(new PdfPageSpecification(name, pdf, page.GetPageWidth(), page.GetPageHeight()), page.GetImage(new NaiveTransparencyRemover(255, 255, 255)));
                        }
                        updatedNames.Add(name);
                    }
                }
                // The temporary PDF is removed only after the reader is disposed at the end of the
                // using.
                File.Delete(pdf);
                if (count > 1)
                {
                    // With several pages the target file itself still holds PDF bytes and has no
                    // image, so it is removed.
                    File.Delete(target);
                }
            }

            // Names are reported only if some target was split. For example, A.png with one page
            // and B.png with two pages give A.png, A's name being unchanged, plus B_1.png and
            // B_2.png. B_1.png is new, so all three are added.
            if (updatedNames.Except(PublishingRequest.TempPublishingFullFileNames).Any())
            {
                InvPublisherCore.UpdatedTempPublishingFullFileNames.AddRange(updatedNames);
            }
        }

        /// <summary>Writes the page's BGRA pixels in the configured format.</summary>
        private void SaveImage(PdfPageSpecification page, byte[] pixels)
        {
            // A 32bpp ARGB bitmap stores each pixel as B, G, R, A bytes in memory, the same order
            // as the rendered buffer.
            using (var bitmap = new Bitmap(page.Width, page.Height, PixelFormat.Format32bppArgb))
            {
                var data = bitmap.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                // At 32 bits per pixel the stride is Width*4 bytes without padding, so the buffer
                // maps row by row onto Scan0.
                Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
                // Unlocking writes the copied pixels into the bitmap before it is saved.
                bitmap.UnlockBits(data);

                switch (SpecificConfiguration.RasterFormat)
                {
                    case SupportedRasterFormats.JPG:
                        // JPEG quality needs an explicit encoder; First throws if no JPEG encoder
                        // is registered.
                        var encoder = ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
                        // Encoder.Quality is given as a long, hence the cast.
                        var parameters = new EncoderParameters(1) { Param = { [0] = new EncoderParameter(Encoder.Quality, (long)SpecificConfiguration.JepgQuality) } };
                        bitmap.Save(page.FileName, encoder, parameters);
                        break;
                    case SupportedRasterFormats.BMP:
                        bitmap.Save(page.FileName, ImageFormat.Bmp);
                        break;
                    case SupportedRasterFormats.GIF:
                        bitmap.Save(page.FileName, ImageFormat.Gif);
                        break;
                    case SupportedRasterFormats.TIFF:
                        bitmap.Save(page.FileName, ImageFormat.Tiff);
                        break;
                    // PNG and any other format fall back to PNG.
                    default:
                        bitmap.Save(page.FileName, ImageFormat.Png);
                        break;
                }
            }
        }
    }
}
