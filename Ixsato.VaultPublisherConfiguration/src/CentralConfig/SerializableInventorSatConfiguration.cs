/*
 * Stores the Inventor SAT publishing settings as an XmlSerializer object. By default sketches and
 * all four part and assembly categories are enabled.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorSatConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties
        public SerializableInventorSatConfiguration()
        {
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;

            PublishingModule = Enums.PublishModuleTypes.InventorSat;
            // Every category starts enabled, so a file that lacks one of these elements still
            // loads with that category switched on.
            IncludeSketches = true;
            EnableSheetMetalParts = true;
            EnableStandardAssemblies = true;
            EnableStandardParts = true;
            EnableWeldmentAssemblies = true;
        }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("IncludeSketches")]
        public bool IncludeSketches { get; set; }

        /// <summary>
        /// The Enable properties are stored under EnablePublishingOf element names. The property
        /// names can change, but the element strings cannot without breaking existing files.
        /// </summary>
        [System.Xml.Serialization.XmlElement("EnablePublishingOfStandardParts")]
        public bool EnableStandardParts { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfSheetMetalParts")]
        public bool EnableSheetMetalParts { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfStandardAssemblies")]
        public bool EnableStandardAssemblies { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfWeldmentAssemblies")]
        public bool EnableWeldmentAssemblies { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }
    }
}
