/*
 * Exports an Inventor model to STL through InvServer instead of the desktop application, in the
 * same order as the desktop STL publisher. It clears the core's updated temporary file names,
 * fills the open options, opens and checks the document, and applies the configuration updates. It
 * then creates the translation context and export options and calls ExecutePublishingByTranslator.
 * Every server call casts InvServer to InventorServerObject, and any failure, including a failed
 * cast, is rethrown as one Exception carrying the server error text.
 */
using System;

using Inventor;

namespace Ixsato.InventorPublisher.Stl
{
     /// <summary>
     /// Server variant of the STL export; it closes the document but does not quit the engine, so
     /// the server stays usable for further requests.
     /// </summary>
     internal class StlInventorServerPublisher : StlPublisher
     {
          public StlInventorServerPublisher(InventorPublisherCore inventorPublisherCore, Ixsato.VaultPublisherConfiguration.PublishingRequest publishingRequest, Ixsato.VaultPublisherConfiguration.CentralConfig.InventorStlSpecificConfiguration specificConfiguration)
               : base(inventorPublisherCore, publishingRequest, specificConfiguration)
          {
          }

          public override void Publishing()
          {
               Document documentStl = null;
               try
               {
                    InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                    // If InvServer is not an InventorServerObject, this cast throws
                    // InvalidCastException, which the catch below wraps.
                    NameValueMap nameValueMap = ((InventorServerObject)InvServer).TransientObjects.CreateNameValueMap();
                    SetModelOpenOptions(ref nameValueMap, SpecificConfiguration);

                    InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Ixsato.InventorPublisher.Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                    // The server document is closed once the request finishes, on success or failure.
                    documentStl = ((InventorServerObject)InvServer).Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);

                    IsDocumentInventorModel(documentStl);
                    UpdateDocumentBySpecificSettings(documentStl, SpecificConfiguration);

                    var addIn = ((InventorServerObject)InvServer).ApplicationAddIns.get_ItemById(TranslatorsIds.StlTranslatorId) as TranslatorAddIn;

                    var translationContext = ((InventorServerObject)InvServer).TransientObjects.CreateTranslationContext();
                    translationContext.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                    // Must be assigned before SetExportOptions adds the STL keys to it.
                    ExportOptions = ((InventorServerObject)InvServer).TransientObjects.CreateNameValueMap();
                    SetExportOptions();

                    var dataMedium = ((InventorServerObject)InvServer).TransientObjects.CreateDataMedium();

                    // The last argument is null here, where the desktop STL publisher passes an
                    // empty map.
                    ExecutePublishingByTranslator(addIn, PublishingRequest, documentStl, translationContext, ExportOptions, dataMedium, null);
               }
               catch (Exception e)
               {
                    // The wrapped exception keeps only the inner message, not its type or stack
                    // trace.
                    throw new Exception(string.Format(Ixsato.InventorPublisher.Properties.Resources.ErrorDuringPublishingStlFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
               }
               finally
               {
                    if (documentStl != null)
                    {
                         documentStl.Close(true);
                    }
               }
          }

     }
}
