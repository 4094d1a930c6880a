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
                // The format string has no placeholders, so the type, method and inner message are
                // all dropped from the error.
                throw new Exception(string.Format("Error in BOM configuration", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
