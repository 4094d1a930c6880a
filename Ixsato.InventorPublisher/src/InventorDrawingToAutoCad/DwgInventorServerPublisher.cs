/*
 * Exports an Inventor drawing to an AutoCAD file using Inventor Server instead of the full
 * application. The steps follow the same order as the application variant: clear the shared name
 * list, open with configured options, update the document and all sheets, and write the options
 * file. It then runs the DWG translator and recomputes the published file names. The server
 * instance is used throughout, and InitializeComponents in the base class rejects a null server
 * when the configuration selects it.
 */
using System;
using Inventor;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.InventorPublisher.InventorDrawingToAutoCad
{
    /// <summary>
    /// Server variant of the DWG publisher; it closes the document but, unlike the application
    /// variant, does not quit the server afterwards.
    /// </summary>
    public class DwgInventorServerPublisher : DwgPublisher
    {
        public DwgInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorDrawingToAutoCadSpecificConfiguration specificConfiguration) : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }   

        /// <summary>
        /// Every Inventor object (the name maps, translation context and data medium) comes from
        /// InvServer, so this method depends on the server instance being present.
        /// </summary>
        public override void Publishing()
        {
            Document invDoc = null;
            try
            {
                // Cleared up front so that the shared list holds only the names produced by this
                // run.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                var nameValueMap = InvServer.TransientObjects.CreateNameValueMap();
                SetDrawingOpenOptions(ref nameValueMap, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                invDoc = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);

                IsDocumentInventorDrawing(invDoc);
                var invDrawdocDoc = invDoc as DrawingDocument; 

                UpdateDocumentBySpecificSettings(invDoc, SpecificConfiguration);
                // Every sheet is updated, using the update type from the configuration.
                UpdateDrawingSheets(SpecificConfiguration.UpdateInventorDocumentType, InventorDrawingPublishRanges.All, invDrawdocDoc);

                var dwgTranslator = InvServer.ApplicationAddIns.ItemById[TranslatorsIds.DwgTranslatorId] as TranslatorAddIn;

                TranslationContext context = InvServer.TransientObjects.CreateTranslationContext();
                context.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                ExportOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                DataMedium dataMedium =  InvServer.TransientObjects.CreateDataMedium();

                // Null is passed for the translation options argument, whereas the application
                // variant passes an empty map.
                ExecutePublishingByTranslator(dwgTranslator, PublishingRequest, invDoc, context, ExportOptions, dataMedium, null);

                InvPublisherCore.UpdatedTempPublishingFullFileNames.AddRange(UpdateTempPublishingFullFileNames());

            }
            catch (Exception ex)
            {
                // Rewraps the failure with the class name, the method name and the inner message
                // only.
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingDwgFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // The document is closed without saving, but the server stays running so it can
                // serve later requests.
                invDoc?.Close(true);
            }
        }
    }
}
