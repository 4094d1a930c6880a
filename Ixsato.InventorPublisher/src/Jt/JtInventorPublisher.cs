/*
 * Opens the request's source file in the desktop application with JT open options, checks and
 * updates the model, and passes it to ExecutePublishingByTranslator with the JT translator add-in,
 * a file-based translation context, fresh export options and empty medium and rule maps. Any
 * failure is rethrown as one Exception, and the document is closed and the application quit either
 * way.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Jt
{
    /// <summary>
    /// Exports the vault model to JT through the desktop application, which it quits when done.
    /// </summary>
    public class JtInventorPublisher : JtPublisher
    {
        public JtInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorJtSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                // The list lives on the shared core, so clearing it first keeps file names from an
                // earlier publish out of this one.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                NameValueMap openOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref openOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);
                document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, openOptions, true);

                IsDocumentInventorModel(document);
                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                // `as` gives null rather than throwing when the item is not a TranslatorAddIn, and
                // that value is passed on unchanged.
                var addIn = InvApp.ApplicationAddIns.get_ItemById(TranslatorsIds.JtTranslatorId) as TranslatorAddIn;

                var translationContext = InvApp.TransientObjects.CreateTranslationContext();
                translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                // SetExportOptions only adds entries, so each call needs a new, empty map.
                ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                var dataMedium = InvApp.TransientObjects.CreateDataMedium();
                var ruleArgs = InvApp.TransientObjects.CreateNameValueMap();

                ExecutePublishingByTranslator(addIn, PublishingRequest, document, translationContext, ExportOptions, dataMedium, ruleArgs);
            }
            catch (Exception ex)
            {
                // The new message holds the runtime type name, "Publishing" and the original
                // message.
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingJtFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                document?.Close(true);
                // Runs after success or failure, so every call ends the application session.
                InvApp?.Quit();
            }
        }
    }
}
