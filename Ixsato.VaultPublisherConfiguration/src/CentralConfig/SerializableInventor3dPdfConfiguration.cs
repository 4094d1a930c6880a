/*
 * Inventor 3D PDF publishing settings: whether updates are deferred, which document update mode to
 * use and which application publishes. The default publisher is Inventor itself, while the BOM and
 * JT settings default to VaultInventorServer.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventor3dPdfConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableInventor3dPdfConfiguration()
        {
            DeferUpdates = false;

            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = InventorPublishingApplications.Inventor;
            PublishingModule = PublishModuleTypes.Inventor3dPdf;
        }

        [XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [XmlElement("UpdateInventorDocumentType")]
        public UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        /// <summary>
        /// Stored under the element name PublishApplication, so the property can be renamed without
        /// breaking stored files but the element name cannot.
        /// </summary>
        [XmlElement("PublishApplication")]
        public InventorPublishingApplications InventorPublishingApplication { get; set; }
    }
}
