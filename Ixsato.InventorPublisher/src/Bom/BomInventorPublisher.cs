/*
 * Publishes a bill of materials through the Inventor desktop application. Publishing builds open
 * options from the BOM configuration, opens the source model, creates a fresh export-option map,
 * lets SetExportOptions prepare it and hands the open document to PublishBom. Any failure is
 * rethrown as a new exception that carries the type name, "Publishing" and the original message.
 * The finally block closes the document and quits the application whether the run succeeded or
 * failed.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Inventor;
using System;

namespace Ixsato.InventorPublisher.Bom
{
    internal class BomInventorPublisher : BomPublisher
    {
        internal BomInventorPublisher(InventorPublisherCore inventorPublisherCore, PublishingRequest publishingRequest, InventorBomSpecificConfiguration specificConfiguration)
              : base(inventorPublisherCore, publishingRequest, specificConfiguration)
        {
        }

        public override void Publishing()
        {
            Document document = null;
            try
            {
                NameValueMap modelOpenOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetModelOpenOptions(ref modelOpenOptions, SpecificConfiguration);

                InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Properties.Resources.OpeningDocument, PublishingRequest.SourceFullFileName), System.Diagnostics.TraceLevel.Verbose);

                document = InvApp.Documents.OpenWithOptions(PublishingRequest.SourceFullFileName, modelOpenOptions, true);

                ExportOptions = InvApp.TransientObjects.CreateNameValueMap();
                SetExportOptions();

                PublishBom(document);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}.{1}: Error in BOM configuration: {2}", GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                if (document != null)
                {
                    // Close(true) skips saving, so the source file on disk is not written by this
                    // run.
                    document.Close(true);
                }

                InvApp?.Quit();
            }
        }
    }
}
