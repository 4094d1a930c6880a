/*
 * Opens the request's source file in the desktop application with drawing open options and applies
 * the configured document updates, plus the sheet updates for a drawing. It then exports the
 * document to PDF through the PDF translator add-in via ExecutePublishingByTranslator, with a
 * file-based context, fresh export options and empty medium and rule maps. Errors are rethrown as
 * one Exception naming the type and method.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Pdf
{
    /// <summary>
    /// Publishes a PDF through the desktop application, running iLogic rules before each file. The document is
    /// always closed and the application quit on exit.
    /// </summary>
    public class PdfInventorPublisher : PdfPublisher
    {
        public PdfInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorPdfSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                // Clears file names left on the shared core by an earlier publish.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                NameValueMap openOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetDrawingOpenOptions(ref openOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);
                document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, openOptions, true);

                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);
                // Sheet updates apply only to drawings; a part or assembly goes straight to export
                // with the general updates only.
                if (document is DrawingDocument drawing)
                {
                    // Runs before SetExportOptions, which reads the active sheet for the
                    // CurrentSheet range.
                    UpdateDrawingSheets(SpecificConfiguration.UpdateInventorDocumentType, SpecificConfiguration.PublishingRange, drawing);
                }

                var addIn = InvApp.ApplicationAddIns.get_ItemById(TranslatorsIds.PdfTranslatorId) as TranslatorAddIn;

                var translationContext = InvApp.TransientObjects.CreateTranslationContext();
                translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                // A fresh map each time, since SetExportOptions only adds entries to it.
                ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetExportOptions(document);

                var dataMedium = InvApp.TransientObjects.CreateDataMedium();
                // An empty rule-argument map; the server variant passes null here instead.
                var ruleArgs = InvApp.TransientObjects.CreateNameValueMap();

                ExecutePublishingByTranslator(addIn, PublishingRequest, document, translationContext, ExportOptions, dataMedium, ruleArgs);
            }
            catch (Exception ex)
            {
                // The new message holds only the runtime type name, "Publishing" and the original
                // message.
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingPdfFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                document?.Close(true);
                InvApp?.Quit();
            }
        }
    }
}
