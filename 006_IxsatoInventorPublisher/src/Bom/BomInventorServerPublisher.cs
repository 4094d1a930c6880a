using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Bom
{
    /// <summary>
    /// Server variant of the BOM publisher. It never closes the document or quits the server.
    /// </summary>
    internal class BomInventorServerPublisher : BomPublisher
    {
        internal BomInventorServerPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorBomSpecificConfiguration specificConfiguration)
              : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            try
            {
                NameValueMap modelOpenOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);

                // Declared inside try, so nothing closes this document afterwards.
                Document document = InvServer.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                // Created from the server's transient objects, so it belongs to the same session
                // as the document.
                ExportOptions = InvServer.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                PublishBom(document);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}.{1}: Error in BOM configuration: {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
