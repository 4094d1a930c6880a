/*
 * Does the same JT export as the desktop publisher but through InvServer. It opens the file with
 * the configured options, checks and updates the model, builds a file-based translation context
 * and fresh export options, and calls ExecutePublishingByTranslator with the JT add-in and no
 * rule-argument map. JtPublisher's constructor has already required InvServer when the
 * configuration selects the server. Failures are rethrown as one Exception.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Jt
{
    /// <summary>
    /// Server variant of the JT export; the document is closed and the server keeps running after the call.
    /// </summary>
    public class JtInventorServerPublisher : JtPublisher
    {
        public JtInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorJtSpecificConfiguration specificConfiguration)
            : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                // Cleared on the shared core so that only files from this call remain listed.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                NameValueMap openOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref openOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);
                document = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, openOptions, true);

                // Only the JT publishers make this model check; the PDF ones open any document
                // type.
                IsDocumentInventorModel(document);
                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                var addIn = InvServer.ApplicationAddIns.get_ItemById(TranslatorsIds.JtTranslatorId) as TranslatorAddIn;

                var translationContext = InvServer.TransientObjects.CreateTranslationContext();
                translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                ExportOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                var dataMedium = InvServer.TransientObjects.CreateDataMedium();

                // null takes the place of the rule-argument map that the desktop variant passes.
                ExecutePublishingByTranslator(addIn, PublishingRequest, document, translationContext, ExportOptions, dataMedium, null);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingJtFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // Close(true) skips saving, so the updates made for the export never reach the
                // source file.
                document?.Close(true);
            }
        }
    }
}
