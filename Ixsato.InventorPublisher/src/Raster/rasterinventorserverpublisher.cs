/*
 * Produces a raster output from the Inventor server by choosing a route from the configured raster
 * publication method. On the PDF route, PDF settings come from the base class and a
 * PdfInventorServerPublisher is built on the same core and request, which writes the PDF. The PDF
 * is then converted into a raster image. Errors on that route are rethrown as one exception that
 * carries the class name, the method name and the original message.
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
    /// Adds only the Inventor-server dispatch on top of RasterPublisher, which supplies the PDF
    /// settings and the PDF-to-raster conversion.
    /// </summary>
    public class RasterInventorServerPublisher : RasterPublisher
    {
        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public RasterInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorRasterSpecificConfiguration specificConfiguration)
       : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        /// <summary>
        /// neu: unterscheidet zwischen den Publikationsmethoden
        /// </summary>
        public override void Publishing()
        {
            // A method value with no matching case leaves the switch without publishing anything
            // and without an error.
            switch (this.SpecificConfiguration.RasterPublicationMethod)
            {
                case RasterPublicationMethods.KnownColor:
                    throw new NotImplementedException(string.Format(Properties.Resources.TheRasterPublishingMethodIsNotImplemented, this.SpecificConfiguration.RasterPublicationMethod.GetDescription()));
                case RasterPublicationMethods.PNG:
                    throw new NotImplementedException(string.Format(Properties.Resources.TheRasterPublishingMethodIsNotImplemented, this.SpecificConfiguration.RasterPublicationMethod.GetDescription()));
                case RasterPublicationMethods.Pdf:
                    // The PDF has to exist before the raster step, because the conversion starts
                    // from that file.
                    this.PublishingByPdfMethod();
                    break;
            }
        }

        /// <summary>
        /// Methode für die Publikation von PDF-Files auf dem Inventor-Server
        /// </summary>
        private void PublishingByPdfMethod()
        {
            // Any failure in either step becomes a plain Exception that keeps only the original
            // message text and attaches no inner exception.
            try
            {
                // die Einstellungen für die Pdf-Publikation
                InventorPdfSpecificConfiguration inventorPdfSpecificConfiguration = base.GetPdfSpecificConfiguration();

                // Instanz der Pdf-Publikation
                PdfInventorServerPublisher publisher = new PdfInventorServerPublisher(this.InvPublisherCore, this.PublishingRequest, inventorPdfSpecificConfiguration);

                // Pdf-File erzeugen
                publisher.Publishing();

                // Pdf-File in ein Rasterbild konvertieren
                this.ConvertPdf2RasterImage();
            }
            catch (Exception ex)
            {
                // Fehler während der PDF-Publikation auf dem Inventor-Server
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingRasterFileByInventorServer, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
