/*
 * Exports an Inventor model to SAT through the Inventor Server engine held by the base class.
 * Publishing clears the core's list of updated temp file names, builds open options from the SAT
 * configuration, opens the source file, checks that it is a model and applies the configured
 * settings. It then gets the SAT translator add-in, a file-browse translation context, a new
 * options map filled by SetExportOptions and a data medium, and passes them all to
 * ExecutePublishingByTranslator. Any failure is rethrown as a plain Exception, and an opened
 * document is closed in every case.
 */
using System;

using Inventor;

using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.InventorPublisher.Sat
{
     /// <summary>
     /// Server variant of the SAT export; the document is closed and the server keeps running
     /// after the call.
     /// </summary>
     public class SatInventorServerPublisher: SatPublisher
     {
          /// <summary>
          /// The base constructor validates at once, so a null request or configuration, or a
          /// missing server when the server application is selected, throws here.
          /// </summary>
          public SatInventorServerPublisher(InventorPublisherCore inventorPublisherCore, Ixsato.VaultPublisherConfiguration.PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorSatSpecificConfiguration specificConfiguration)
               : base(inventorPublisherCore, publishingRequest, specificConfiguration)
          {
          }

          public override void Publishing()
          {
               Document documentIam = null;
               try
               {
                    // Cleared first so that names left by an earlier request on the same core do
                    // not carry into this one.
                    InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                    // If InvServer is not an InventorServerObject, this cast throws and the catch
                    // below rewraps the error.
                    NameValueMap nameValueMap = ((InventorServerObject)InvServer).TransientObjects.CreateNameValueMap();
                    SetModelOpenOptions(ref nameValueMap, SpecificConfiguration);

                    InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Ixsato.InventorPublisher.Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                    // Closed in the finally block, whether publishing succeeds or fails.
                    documentIam = ((InventorServerObject)InvServer).Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);

                    IsDocumentInventorModel(documentIam);
                    UpdateDocumentBySpecificSettings(documentIam, SpecificConfiguration);

                    // The as cast gives null instead of throwing when the add-in is not a
                    // TranslatorAddIn.
                    var addIn = ((InventorServerObject)InvServer).ApplicationAddIns.get_ItemById(TranslatorsIds.SatTranslatorId) as TranslatorAddIn;

                    var translationContext = ((InventorServerObject)InvServer).TransientObjects.CreateTranslationContext();
                    translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                    // A new map on each call is needed because SetExportOptions adds its key
                    // without checking for an existing one.
                    ExportOptions = ((InventorServerObject)InvServer).TransientObjects.CreateNameValueMap();
                    SetExportOptions();

                    var dataMedium = ((InventorServerObject)InvServer).TransientObjects.CreateDataMedium();

                    // Null is passed where the desktop path passes a fresh options map.
                    ExecutePublishingByTranslator(addIn, PublishingRequest, documentIam, translationContext, ExportOptions, dataMedium, null);
               }
               catch (Exception e)
               {
                    // A server-specific message distinguishes failures here from those of the
                    // desktop path.
                    throw new Exception(string.Format(Ixsato.InventorPublisher.Properties.Resources.ErrorDuringPublishingSatFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
               }
               finally
               {
                    // Still null if opening threw, so only a document that was actually opened is
                    // closed.
                    if (documentIam != null)
                    {
                         documentIam.Close(true);
                    }
               }
          }

     }
}
