/*
 * Runs the same PDF export as the desktop publisher, but against InvServer. It opens the file with
 * drawing options, applies the document and sheet updates, builds a file-based context and fresh
 * options, and translates through the PDF add-in. Unlike the desktop variant, it passes no
 * rule-argument map, and its finally block only closes the document.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Pdf
{
    /// <summary>
    /// Server variant of the PDF publisher. It runs no iLogic rules, closes the document without saving when done and never quits the server.
    /// </summary>
    public class PdfInventorServerPublisher : PdfPublisher
    {
        public PdfInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorPdfSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                // The list is shared on the core, so it is cleared of names left from any earlier
                // publish.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                NameValueMap openOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetDrawingOpenOptions(ref openOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);
                document = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, openOptions, true);

                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);
                if (document is DrawingDocument drawing)
                {
                    // Sheets are updated for the configured range before the export options read
                    // the active sheet.
                    UpdateDrawingSheets(SpecificConfiguration.UpdateInventorDocumentType, SpecificConfiguration.PublishingRange, drawing);
                }

                var addIn = InvServer.ApplicationAddIns.get_ItemById(TranslatorsIds.PdfTranslatorId) as TranslatorAddIn;

                var translationContext = InvServer.TransientObjects.CreateTranslationContext();
                translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                ExportOptions = InvServer.TransientObjects.CreateNameValueMap();
                // Options are built from the opened document, so a drawing gets page keys and
                // other documents do not.
                SetExportOptions(document);

                var dataMedium = InvServer.TransientObjects.CreateDataMedium();

                ExecutePublishingByTranslator(addIn, PublishingRequest, document, translationContext, ExportOptions, dataMedium, null);
            }
            catch (Exception ex)
            {
                // Callers get only the formatted text: the runtime type name, "Publishing" and the
                // original message.
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingPdfFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // Reached on success and on failure, so an export error still leaves no open
                // document on the server.
                document?.Close(true);
            }
        }
    }
}
