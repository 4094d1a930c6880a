/*
 * Exports an Inventor model to SAT through the desktop application object InvApp. Publishing
 * clears the core's list of updated temporary file names, fills the open options and opens the
 * source file. It then checks the document, applies the configuration-specific updates, and passes
 * the document, a file-browse translation context, the SAT export options and a data medium to the
 * SAT translator add-in. Any failure is rethrown as one Exception. The finally block closes the
 * document and quits InvApp, so the application is gone after a single call.
 */
using System;

using Inventor;

namespace Ixsato.InventorPublisher.Sat
{
     public class SatInventorPublisher : SatPublisher
     {
          public SatInventorPublisher(InventorPublisherCore inventorPublisherCore, Ixsato.VaultPublisherConfiguration.PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorSatSpecificConfiguration specificConfiguration)
               : base(inventorPublisherCore, publishingRequest, specificConfiguration)
          {
          }

          public override void Publishing()
          {
               Document document = null;
               try
               {
                    // Emptied first so that names left by an earlier request on the same core do
                    // not mix with this one.
                    InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                    NameValueMap nameValueMap = InvApp.TransientObjects.CreateNameValueMap();
                    SetModelOpenOptions(ref nameValueMap, SpecificConfiguration);

                    InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Ixsato.InventorPublisher.Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                    document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);
                    IsDocumentInventorModel(document);

                    UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                    // The as cast yields null rather than throwing when the item is not a
                    // TranslatorAddIn.
                    var addIn = InvApp.ApplicationAddIns.get_ItemById(TranslatorsIds.SatTranslatorId) as TranslatorAddIn;

                    var translationContext = InvApp.TransientObjects.CreateTranslationContext();
                    translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                    // Must be assigned before SetExportOptions, which adds its keys to this map.
                    ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                    SetExportOptions();

                    var dataMedium = InvApp.TransientObjects.CreateDataMedium();

                    var nameValueMapForOptions = InvApp.TransientObjects.CreateNameValueMap();

                    ExecutePublishingByTranslator(addIn, PublishingRequest, document, translationContext, ExportOptions, dataMedium, nameValueMapForOptions);
               }
               catch (Exception e)
               {
                    // Only the inner message survives; the original exception type and stack trace
                    // are not kept.
                    throw new Exception(string.Format(Ixsato.InventorPublisher.Properties.Resources.ErrorDuringPublishingSatFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
               }
               finally
               {
                    // Null when opening failed, so there is nothing to close.
                    if (document != null)
                         document.Close(true);

                    InvApp?.Quit();
               }
          }
     }
}
