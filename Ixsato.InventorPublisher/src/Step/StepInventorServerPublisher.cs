/*
 * Exports an Inventor model to STEP using the Inventor Server engine from the base class. The
 * steps run in a fixed order: clear the core's updated temp file names, build open options from
 * the STEP configuration, open the source, confirm it is a model and apply the configured
 * settings. After that, the STEP translator add-in, a file-browse context, a new options map
 * holding protocol, sketch and tolerance values, and a data medium go to
 * ExecutePublishingByTranslator. Errors are wrapped in a plain Exception, and the document is
 * closed whether or not the export worked.
 */
using System;

using Inventor;

using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.InventorPublisher.Step
{
     /// <summary>
     /// Server variant of the STEP export; it closes the document and leaves the server running after
     /// the publish.
     /// </summary>
     public class StepInventorServerPublisher: StepPublisher
     {
          /// <summary>
          /// Validation happens in the base constructor, so a null request or configuration, or a
          /// missing server when the server application is configured, throws during construction.
          /// </summary>
          public StepInventorServerPublisher(InventorPublisherCore inventorPublisherCore, Ixsato.VaultPublisherConfiguration.PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorStepSpecificConfiguration specificConfiguration)
               : base(inventorPublisherCore, publishingRequest, specificConfiguration)
          {
          }

          public override void Publishing()
          {
               Document documentIam = null;
               try
               {
                    // Emptied before the export so that entries from an earlier request on this
                    // core do not remain.
                    InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                    // An InvServer that is not an InventorServerObject makes this cast throw, and
                    // the catch then rewraps it.
                    NameValueMap nameValueMap = ((InventorServerObject)InvServer).TransientObjects.CreateNameValueMap();
                    SetModelOpenOptions(ref nameValueMap, SpecificConfiguration);

                    InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Ixsato.InventorPublisher.Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                    // Held outside the try so that it is closed after the publish, also on failure.
                    documentIam = ((InventorServerObject)InvServer).Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);

                    IsDocumentInventorModel(documentIam);
                    UpdateDocumentBySpecificSettings(documentIam, SpecificConfiguration);

                    // The as cast yields null instead of throwing when the add-in is not a
                    // TranslatorAddIn.
                    var addIn = ((InventorServerObject)InvServer).ApplicationAddIns.get_ItemById(TranslatorsIds.StepTranslatorId) as TranslatorAddIn;

                    var translationContext = ((InventorServerObject)InvServer).TransientObjects.CreateTranslationContext();
                    translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                    // A fresh map is required each time, since SetExportOptions adds its three
                    // keys without checking for existing ones.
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
                    throw new Exception(string.Format(Ixsato.InventorPublisher.Properties.Resources.ErrorDuringPublishingStepFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
               }
               finally
               {
                    // Stays null when opening fails, so Close runs only on a document that was
                    // opened.
                    if (documentIam != null)
                    {
                         documentIam.Close(true);
                    }
               }
          }

     }
}
