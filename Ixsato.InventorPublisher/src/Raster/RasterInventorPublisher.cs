/*
 * Produces raster images in two steps: the PDF publisher writes each target file using settings
 * derived from the raster configuration, and the inherited conversion then renders those PDFs into
 * images. Only the PDF raster method is accepted. A failure in either step is rethrown as one
 * exception naming the class, the method and the inner message.
 */
using Ixsato.InventorPublisher.Pdf;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Reflection;

namespace Ixsato.InventorPublisher.Raster
{
    /// <summary>
    /// Raster output through the desktop application, produced like the server variant through an intermediate PDF;
    /// the other raster methods are rejected before any work is done.
    /// </summary>
    public class RasterInventorPublisher : RasterPublisher
    {
        public RasterInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorRasterSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            // The method check sits outside the try, so this NotImplementedException reaches the
            // caller unwrapped.
            if (SpecificConfiguration.RasterPublicationMethod != RasterPublicationMethods.Pdf)
            {
                throw new NotImplementedException(string.Format(Properties.Resources.TheRasterPublishingMethodIsNotImplemented, SpecificConfiguration.RasterPublicationMethod.GetDescription()));
            }

            try
            {
                // The PDF must be fully written first, because the conversion copies and reads
                // each target file as a PDF.
                new PdfInventorPublisher(InvPublisherCore, PublishingRequest, GetPdfSpecificConfiguration()).Publishing();
                ConvertPdf2RasterImage();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingRasterFileByInventorApplication, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
