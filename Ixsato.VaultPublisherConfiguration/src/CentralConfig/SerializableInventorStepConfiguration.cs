/*
 * Holds the Inventor STEP publishing settings for XmlSerializer. It has the same sketch and
 * category switches as the SAT settings, plus an application protocol, a tolerance and four
 * free-text fields.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorStepConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties
        public SerializableInventorStepConfiguration()
        {
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;

            PublishingModule = Enums.PublishModuleTypes.InventorStep;
            // The protocol defaults to AutomaticDesignDIS and is stored by enum member name, so
            // renaming that member breaks existing files.
            ApplicationProtocol = Enums.StepApplicationProtocol.AutomaticDesignDIS;
            // Tolerance is a decimal starting at 0. This class applies no rounding or range check
            // to it.
            Tolerance = 0;
            IncludeSketches = true;
            EnableSheetMetalParts = true;
            EnableStandardAssemblies = true;
            EnableStandardParts = true;
            EnableWeldmentAssemblies = true;
            // Author, Organization, Authorization and Description start empty, not null, so each
            // is written as an empty element instead of being left out.
            Author = string.Empty;
            Organization = string.Empty;
            Authorization = string.Empty;
            Description = string.Empty;
        }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("ApplicationProtocol")]
        public Enums.StepApplicationProtocol ApplicationProtocol { get; set; }

        [System.Xml.Serialization.XmlElement("Tolerance")]
        public decimal Tolerance { get; set; }

        [System.Xml.Serialization.XmlElement("IncludeSketches")]
        public bool IncludeSketches { get; set; }

        /// <summary>
        /// As in the SAT settings, these switches use EnablePublishingOf element names that differ
        /// from their property names.
        /// </summary>
        [System.Xml.Serialization.XmlElement("EnablePublishingOfStandardParts")]
        public bool EnableStandardParts { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfSheetMetalParts")]
        public bool EnableSheetMetalParts { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfStandardAssemblies")]
        public bool EnableStandardAssemblies { get; set; }

        [System.Xml.Serialization.XmlElement("EnablePublishingOfWeldmentAssemblies")]
        public bool EnableWeldmentAssemblies { get; set; }

        [System.Xml.Serialization.XmlElement("Author")]
        public string Author { get; set; }

        [System.Xml.Serialization.XmlElement("Organization")]
        public string Organization { get; set; }

        [System.Xml.Serialization.XmlElement("Authorization")]
        public string Authorization { get; set; }

        [System.Xml.Serialization.XmlElement("Description")]
        public string Description { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }
    }
}
