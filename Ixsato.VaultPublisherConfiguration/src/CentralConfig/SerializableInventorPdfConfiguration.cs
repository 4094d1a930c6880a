/*
 * Holds the Inventor PDF publishing settings for XmlSerializer. DeferUpdates and
 * UpdateInventorDocumentType are set but not declared here, so they come from
 * SerializableInventorBaseSpecificConfiguration. The DWG, DXF, GEO, raster, SAT, STEP and STL
 * classes derive from SerializableBaseSpecificConfiguration instead.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorPdfConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorPdfConfiguration()
        {
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;

            PublishingModule = Enums.PublishModuleTypes.InventorPdf;
            // Both page bounds start at 1, which is a valid first page even while the range is
            // AllSheets. Nothing here keeps PublishFromPage at or below PublishToPage.
            PublishingRange = Enums.InventorDrawingPublishRanges.AllSheets;
            PublishFromPage = 1;
            PublishToPage = 1;

            BlackAndWhiteConversion = false;
            RemoveThickness = false;
            VectorResolution = 400; // [dpi]
            InventorPublishingApplication = Enums.InventorPublishingApplications.VaultInventorServer;

            // SheetAsSeparateFile defaults to true, as in the DWG and raster settings.
            SheetAsSeparateFile = true;
        }

        [System.Xml.Serialization.XmlElement("PublishingRange")]
        public Enums.InventorDrawingPublishRanges PublishingRange { get; set; }

        [System.Xml.Serialization.XmlElement("PublishFromPage")]
        public int PublishFromPage { get; set; }

        [System.Xml.Serialization.XmlElement("PublishToPage")]
        public int PublishToPage { get; set; }

        [System.Xml.Serialization.XmlElement("BlackAndWhiteConversion")]
        public bool BlackAndWhiteConversion { get; set; }

        [System.Xml.Serialization.XmlElement("RemoveThickness")]
        public bool RemoveThickness { get; set; }

        [System.Xml.Serialization.XmlElement("VectorResolution")]
        public int VectorResolution { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }

        [System.Xml.Serialization.XmlElement("SheetAsSeparateFile")]
        public bool SheetAsSeparateFile { get; set; }
    }
}
