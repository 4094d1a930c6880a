/*
 * Holds the settings for publishing Inventor drawings to AutoCAD DWG or DXF as a plain object that
 * XmlSerializer reads and writes. The stored format is set by the XmlElement names, not the
 * property names. The constructor runs before deserialization, so any element missing from a
 * stored file keeps its constructor default.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorDrawingToAutoCadConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties

        public SerializableInventorDrawingToAutoCadConfiguration()
        {
            // The defaults publish by DWG version and target am2018. XmlSerializer stores enum
            // values by member name, so renaming a member makes existing files fail to load.
            DwgDxfPublicationConfigMethods = Enums.DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion;
            TargetAutoCadDwgVersion = Enums.AutoCadDwgSupportVersions.am2018;
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            PublishingModule = Enums.PublishModuleTypes.InventorDrawingToAutoCad;

            // This starts as an empty string, not null, so the DwgDxfOptions element is written on
            // save instead of being left out.
            Options = string.Empty;
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;

            SheetAsSeparateFile = true;
        }
        /// <summary>
        /// The element name differs from the property name. Renaming the property keeps the format,
        /// but changing this string does not.
        /// </summary>
        [System.Xml.Serialization.XmlElement("DwgDxfPublicationConfigurationMethods")]
        public Enums.DwgDxfPublicationConfigurationMethods DwgDxfPublicationConfigMethods { get; set; }

        [System.Xml.Serialization.XmlElement("TargetAutoCadDwgVersion")]
        public Enums.AutoCadDwgSupportVersions TargetAutoCadDwgVersion { get; set; }

        [System.Xml.Serialization.XmlElement("DwgDxfOptions")]
        public string Options { get; set; }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }

        [System.Xml.Serialization.XmlElement("SheetAsSeparateFile")]
        public bool SheetAsSeparateFile { get; set; }
    }
}
