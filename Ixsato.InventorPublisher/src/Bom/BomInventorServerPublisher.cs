/*
 * Publishes a bill of materials through Inventor Server. It follows the same order as the desktop
 * variant: open options from the configuration, open the source model, create the export-option
 * map, run SetExportOptions, then PublishBom. Failures are rethrown as a new exception built from
 * the type name, "Publishing" and only the original message.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Bom
{
    /// <summary>
    /// Server variant of the BOM publisher. It closes the document without saving when done and never quits the server.
    /// </summary>
    internal class BomInventorServerPublisher : BomPublisher
    {
        internal BomInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorBomSpecificConfiguration specificConfiguration)
              : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                NameValueMap modelOpenOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);

                // Declared before try, so the finally block can close this document.
                document = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                // A new map is created on every run, before SetExportOptions is called, so that
                // call starts from an empty map for this publish.
                ExportOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                PublishBom(document);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}.{1}: Error in BOM configuration: {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                // This also runs when OpenWithOptions threw. In that case document is still null
                // and nothing is closed.
                document?.Close(true);
            }
        }
    }
}
