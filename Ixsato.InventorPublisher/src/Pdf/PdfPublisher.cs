/*
 * Holds the request and PDF configuration for the desktop and server PDF publishers, checks them
 * at construction, and maps the configuration to the translator's option map. For a drawing, it
 * resolves the configured publishing range into a first and a last sheet number. Other documents
 * get only the colour, thickness and resolution settings.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Pdf
{
    /// <summary>
    /// Shared state, validation and option mapping for PDF publishing, used by both the application and the server
    /// variants.
    /// </summary>
    public class PdfPublisher : CommonInventorPublisher
    {
        /// <summary>
        /// Each Publishing call sets this to a new map before SetExportOptions adds to it.
        /// </summary>
        internal NameValueMap ExportOptions { get; set; }
        internal PublishingRequest PublishingRequest { get; private set; }
        internal InventorPdfSpecificConfiguration SpecificConfiguration { get; private set; }

        public PdfPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorPdfSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = specificConfiguration;
            // Runs after the base constructor, so InvServer is already available to the server
            // check.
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

                if (SpecificConfiguration.InventorPublishingApplication == InventorPublishingApplications.InventorServer && InvServer == null)
                {
                    throw new ArgumentNullException(Properties.Resources.InventorServerIsNULL);
                }
            }
            catch (Exception ex)
            {
                // Wraps every check failure in a plain Exception whose message names the type,
                // this method and the inner message.
                throw new Exception(string.Format(Properties.Resources.InitializationError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Fills the new, empty ExportOptions. For a drawing the configured range becomes the first and last sheet to
        /// print, counted from 1: all sheets, the active sheet, or the configured pages.
        /// </summary>
        internal void SetExportOptions(Document document)
        {
            InvPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.SetExportOptions, System.Diagnostics.TraceLevel.Verbose);

            if (document is DrawingDocument drawing)
            {
                var from = 1;
                // Sheets are numbered from 1, so 1 to Count covers every sheet. This stays the
                // range for any publishing range without its own case below.
                var to = drawing.Sheets.Count;
                switch (SpecificConfiguration.PublishingRange)
                {
                    case InventorDrawingPublishRanges.CurrentSheet:
                        // The loop visits every sheet without stopping, and if no sheet matches
                        // the active one, the range stays all sheets. With four sheets and the
                        // third one active, from and to both become 3.
                        for (var i = 1; i <= drawing.Sheets.Count; i++)
                        {
                            if (drawing.Sheets[i] == drawing.ActiveSheet)
                            {
                                from = to = i;
                            }
                        }
                        break;
                    case InventorDrawingPublishRanges.SheetRange:
                        // Configured page numbers are used as given; for example, 2 and 3 select
                        // the second and third sheets.
                        from = SpecificConfiguration.PublishFromPage;
                        to = SpecificConfiguration.PublishToPage;
                        break;
                }

                ExportOptions.Add("PublishFromPage", from);
                ExportOptions.Add("PublishToPage", to);
            }

            // Added for every document type, so a drawing ends with five entries and any other
            // document with three.
            ExportOptions.Add("BlackAndWhiteConversion", SpecificConfiguration.BlackAndWhiteConversion);
            ExportOptions.Add("RemoveThickness", SpecificConfiguration.RemoveThickness);
            ExportOptions.Add("VectorResolution", SpecificConfiguration.VectorResolution);
        }
    }
}
