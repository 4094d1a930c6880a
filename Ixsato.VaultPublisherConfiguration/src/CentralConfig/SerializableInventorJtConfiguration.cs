/*
 * Inventor JT export settings: the update mode and publishing application, an optional external
 * configuration file, which reference geometry and annotation kinds to include, the output type
 * with its XT and JT B-rep switches, the file structure and the JT version. The constructor
 * supplies the defaults that XmlSerializer keeps for any element a stored document omits.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorJtConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableInventorJtConfiguration()
        {
            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = InventorPublishingApplications.VaultInventorServer;
            PublishingModule = PublishModuleTypes.InventorJt;

            UseConfigurationFile = false;
            // With ConfigurationFile null, XmlSerializer writes no ConfigurationFile element;
            // UseConfigurationFile starts false alongside it.
            ConfigurationFile = null;

            // Work planes, axes, points, sketches and product manufacturing information all start
            // included.
            WorkPlanes = true;
            WorkAxes = true;
            WorkPoints = true;
            Sketches = true;
            ProductManufacturingInformation = true;

            // Output defaults are BREP_AND_FACETS with XTBrep on and JTBrep off, a MONOLITHIC file
            // structure and JtVersion V_108; a document without those elements loads with exactly
            // these values.
            OutputFileType = JtOutputFileType.BREP_AND_FACETS;
            XTBrep = true;
            JTBrep = false;

            FileStructure = JtFileStructure.MONOLITHIC;
            Version = JtVersion.V_108;
        }

        [XmlElement("UpdateInventorDocumentType")]
        public UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [XmlElement("PublishApplication")]
        public InventorPublishingApplications InventorPublishingApplication { get; set; }

        [XmlElement("UseConfigurationFile")]
        public bool UseConfigurationFile { get; set; }

        [XmlElement("ConfigurationFile")]
        public string ConfigurationFile { get; set; }

        [XmlElement("WorkPlanes")]
        public bool WorkPlanes { get; set; }

        [XmlElement("WorkAxes")]
        public bool WorkAxes { get; set; }

        [XmlElement("ProductManufacturingInformation")]
        public bool ProductManufacturingInformation { get; set; }

        [XmlElement("WorkPoints")]
        public bool WorkPoints { get; set; }

        [XmlElement("Sketches")]
        public bool Sketches { get; set; }

        [XmlElement("OutputFileType")]
        public JtOutputFileType OutputFileType { get; set; }

        [XmlElement("XTBrep")]
        public bool XTBrep { get; set; }

        [XmlElement("JTBrep")]
        public bool JTBrep { get; set; }

        [XmlElement("FileStructure")]
        public JtFileStructure FileStructure { get; set; }

        [XmlElement("Version")]
        public JtVersion Version { get; set; }
    }
}
