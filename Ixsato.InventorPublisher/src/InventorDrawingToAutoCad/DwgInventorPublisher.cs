/*
 * Exports an Inventor drawing to an AutoCAD file through a full Inventor application and the DWG
 * translator add-in. Publishing first clears the shared list of published file names. It then runs
 * the base-class helpers in a fixed order: open options, drawing check, document and sheet
 * updates, and export options, which also writes the options file. After the translator runs, the
 * output file names are recomputed. On failure the error is rewrapped, and in every case the
 * document is closed and the application is quit.
 */
using System;
using Inventor;
using Ixsato.VaultPublisherConfiguration.Services;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.InventorPublisher.InventorDrawingToAutoCad
{
    public class DwgInventorPublisher : DwgPublisher
    {
        public DwgInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest,  InventorDrawingToAutoCadSpecificConfiguration specificConfiguration) : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }   

        /// <summary>
        /// The export options map must be created before SetExportOptions, because that helper adds
        /// the ini-file entry to it. The translator must also finish before the file names are
        /// recomputed, since that step unzips and reads what it produced.
        /// </summary>
        public override void Publishing()
        {
            // Declared outside the try so the finally block can close whatever was opened, and
            // stays null if opening fails.
            Document invDoc = null;
            try
            {
                // The list lives on the shared core, so it is emptied here and refilled only after
                // a successful export; otherwise names from an earlier run would remain.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();

                var nameValueMap = InvApp.TransientObjects.CreateNameValueMap();
                // Passed by ref so the helper can fill or replace the map before it is handed to
                // OpenWithOptions.
                SetDrawingOpenOptions(ref nameValueMap, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);
                invDoc = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, nameValueMap, true);

                IsDocumentInventorDrawing(invDoc);
                var invDrawdocDoc = invDoc as DrawingDocument; 

                UpdateDocumentBySpecificSettings(invDoc, SpecificConfiguration);
                // Sheets are always updated over the whole range, whatever publish range the
                // request may describe.
                UpdateDrawingSheets(SpecificConfiguration.UpdateInventorDocumentType, InventorDrawingPublishRanges.All, invDrawdocDoc);

                var dwgTranslator = InvApp.ApplicationAddIns.ItemById[TranslatorsIds.DwgTranslatorId] as TranslatorAddIn;

                TranslationContext context = InvApp.TransientObjects.CreateTranslationContext();
                context.Type = IOMechanismEnum.kFileBrowseIOMechanism;

                ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                DataMedium dataMedium = InvApp.TransientObjects.CreateDataMedium();
                var optionsOfTranslation = InvApp.TransientObjects.CreateNameValueMap();

                // A fresh, empty options map is passed as the last argument, whereas the server
                // variant passes null.
                ExecutePublishingByTranslator(dwgTranslator, PublishingRequest, invDoc, context, ExportOptions, dataMedium, optionsOfTranslation);

                // AddRange copies the names into the shared list, so it does not keep a reference
                // to the returned list.
                InvPublisherCore.UpdatedTempPublishingFullFileNames.AddRange(UpdateTempPublishingFullFileNames());

            }
            catch (Exception ex)
            {
                // Only the inner message is carried into the new exception, together with the
                // class and method names.
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingDwfFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }

            finally
            {
                // Close(true) skips saving, so the sheet and document updates made above never
                // reach the source file.
                invDoc?.Close(true);
                // The whole application is shut down after every call, whether it succeeded or
                // failed.
                InvApp?.Quit();
            }
        }

    }
}
