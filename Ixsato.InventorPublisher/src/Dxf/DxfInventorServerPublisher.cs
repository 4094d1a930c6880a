/*
 * Writes a sheet-metal flat pattern to DXF through Inventor Server, following the desktop DXF
 * path. It clears the core's list of updated temporary names and opens the source with the
 * configured options. It then checks and updates the document, unfolds the part when configured
 * and no flat pattern exists, and builds the DataIO format string with DxfParser. Finally it
 * writes one DXF per temporary target after preparing that target's folder. Errors are rethrown
 * with the server-specific resource message, the type name, "Publishing" and the original message.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Services;
using Inventor;
using System;
using System.Diagnostics;

namespace Ixsato.InventorPublisher.Dxf
{
    /// <summary>
    /// Server variant of the DXF publisher. It runs no iLogic rules, closes the document without
    /// saving when done and never quits the server.
    /// </summary>
    public class DxfInventorServerPublisher : DxfPublisher
    {
        public DxfInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorDxfSpecificConfiguration specificConfiguration)
           : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
                NameValueMap modelOpenOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), TraceLevel.Verbose);

                // Declared before try, so the finally block can close this document.
                document = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                IsDocumentSheetMetalPart(document);

                UpdateDocumentBySpecificSettings(document, SpecificConfiguration);

                // The casts assume a sheet-metal part. For any other document, one of them yields
                // null and the next member access throws, which the catch block wraps.
                SheetMetalComponentDefinition ciSMDef = (document as PartDocument).ComponentDefinition as SheetMetalComponentDefinition;

                if (SpecificConfiguration.CreateFlatPattenAutomatically)
                {
                    if (!ciSMDef.HasFlatPattern)
                    {
                        ciSMDef.Unfold();
                    }
                }

                DataIO dataIO = ciSMDef.DataIO;

                // The string is parsed once before the loop, so every target file is written with
                // the same format string. For example, "AUTOCAD VERSION=AutoCAD 2013" in the
                // options yields one that begins "FLAT PATTERN DXF?AcadVersion=2013".
                string parseDxfOptions = DxfParser.GetParsesOption(SpecificConfiguration.Options);

                PublishingRequest.TempPublishingFullFileNames.ForEach(tffn =>
                {
                    FolderLibrary.LocalFolderAvailable(tffn, true);

                    dataIO.WriteDataToFile(parseDxfOptions, tffn);
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringPublishingDxfFileByInventorServer, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // This also runs after a failure. When opening threw, document is still null and
                // nothing is closed.
                if (document != null)
                {
                    document.Close(true);
                }
            }
        }
    }
}
