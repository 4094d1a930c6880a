/*
 * Holds the Inventor STL export settings for XmlSerializer: output format, units, file structure,
 * resolution and the mesh tolerances. Unlike the other Inventor settings here, it has no
 * DeferUpdates property.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorStlConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableInventorStlConfiguration()
        {
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;

            PublishingModule = Enums.PublishModuleTypes.InventorStl;
            // The defaults are binary output in millimetres, written as one file at BREP
            // resolution.
            OutputFileType = Enums.StlOutputFileType.BINARY;
            ExportUnits = Enums.StlExportUnits.MILLIMETER;
            ExportFileStructure = Enums.StlExportFileStructure.ONE_FILE;
            Resolution = Enums.StlResolution.BREP;
            // These literals use exponent form: 6.0e+001 is 60, 1.4e+001 is 14, 1.0e+002 is 100
            // and 2.15e+001 is 21.5.
            SurfaceDeviation = 6.000000000000000e+001;
            NormalDeviation = 1.400000000000000e+001;
            MaxEdgeLength = 1.000000000000000e+002;
            AspectRatio = 2.150000000000000e+001;
            // By default mesh nodes may not be moved and colour is exported.
            AllowMoveMeshNode = false;
            ExportColor = true;
        }
        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("OutputFileType")]
        public Enums.StlOutputFileType OutputFileType { get; set; }

        [System.Xml.Serialization.XmlElement("ExportUnits")]
        public Enums.StlExportUnits ExportUnits { get; set; }

        [System.Xml.Serialization.XmlElement("ExportFileStructure")]
        public Enums.StlExportFileStructure ExportFileStructure { get; set; }

        [System.Xml.Serialization.XmlElement("Resolution")]
        public Enums.StlResolution Resolution { get; set; }

        /// <summary>
        /// The four mesh values are doubles with no bounds check here, so zero or negative values
        /// load without error.
        /// </summary>
        [System.Xml.Serialization.XmlElement("SurfaceDeviation")]
        public double SurfaceDeviation { get; set; }

        [System.Xml.Serialization.XmlElement("NormalDeviation")]
        public double NormalDeviation { get; set; }

        [System.Xml.Serialization.XmlElement("MaxEdgeLength")]
        public double MaxEdgeLength { get; set; }

        [System.Xml.Serialization.XmlElement("AspectRatio")]
        public double AspectRatio { get; set; }

        [System.Xml.Serialization.XmlElement("AllowMoveMeshNode")]
        public bool AllowMoveMeshNode { get; set; }

        [System.Xml.Serialization.XmlElement("ExportColor")]
        public bool ExportColor { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }
    }
}
