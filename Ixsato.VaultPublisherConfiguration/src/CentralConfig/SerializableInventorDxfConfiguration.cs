/*
 * Carries the Inventor DXF publishing settings for XmlSerializer. The constructor defaults survive
 * for any element that a stored file lacks.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorDxfConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties

        public SerializableInventorDxfConfiguration()
        {
            DeferUpdates = false;
            CreateFlatPattenAutomatically = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            PublishingModule = Enums.PublishModuleTypes.InventorDxf;

            // The options start from the shared ConfigurationUtils.DxfDefaultPublishingSettings
            // value, not from an empty string as the DWG settings do.
            Options = ConfigurationUtils.DxfDefaultPublishingSettings;
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;
        }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("CreateFlatPattenAutomatically")]
        public bool CreateFlatPattenAutomatically { get; set; }

        /// <summary>
        /// This is stored as DxfOptions, which is a different element name from the DwgDxfOptions
        /// used by the drawing-to-AutoCAD settings.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DxfOptions")]
        public string Options { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }
    }
}
