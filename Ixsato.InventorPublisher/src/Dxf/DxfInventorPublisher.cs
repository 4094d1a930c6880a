/*
 * Writes a sheet-metal flat pattern to one or more DXF files through the Inventor desktop
 * application. Publishing clears the core's list of updated temporary file names and opens the
 * source model with the configured options. It then runs the sheet-metal check and the configured
 * document updates, and unfolds the part when required. DxfParser turns the configuration's DXF
 * option text into a DataIO format string. For each temporary target, Publishing prepares the
 * folder, runs the iLogic rules and writes the DXF. The finally block closes the document unsaved
 * and quits the application after success or failure.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Services;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Dxf
{
    public class DxfInventorPublisher : DxfPublisher
    {
        public DxfInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorDxfSpecificConfiguration specificConfiguration)
        : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                NameValueMap modelOpenOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);

                document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                IsDocumentSheetMetalPart(document);

                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                // The casts assume a sheet-metal part. For any other document, one of them yields
                // null and the next member access throws, which the catch block wraps.
                SheetMetalComponentDefinition ciSMDef = (document as PartDocument).ComponentDefinition as SheetMetalComponentDefinition;

                if (SpecificConfiguration.CreateFlatPattenAutomatically)
                {
                    // An existing flat pattern is reused. Unfold runs only when automatic creation
                    // is configured and no flat pattern exists yet.
                    if (!ciSMDef.HasFlatPattern)
                    {
                        ciSMDef.Unfold();
                    }
                }

                DataIO dataIO = ciSMDef.DataIO;

                InvPublisherCore.VPCCore.VPLogger.Log(Properties.Resources.TryParsingDxfOptions, TraceLevel.Verbose);

                // The format string is parsed once and reused for every target file.
                string parseDxfOptions = DxfParser.GetParsesOption(SpecificConfiguration.Options);

                NameValueMap ruleArgs = InvApp.TransientObjects.CreateNameValueMap();

                PublishingRequest.TempPublishingFullFileNames.ForEach(tffn =>
                {
                    FolderLibrary.LocalFolderAvailable(tffn, true);

                    // The rules run again before each write, with the same argument map, so each
                    // file reflects the document state after its own rule run.
                    RunILogicRules(PublishingRequest, document, ruleArgs);

                    dataIO.WriteDataToFile(parseDxfOptions, tffn);
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingDxfFileByInventorApplication, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                if (document != null)
                {
                    document.Close(true);
                }

                InvApp?.Quit();
            }
        }
    }
}
