/*
 * Holds the Inventor raster image publishing settings. Its first block of properties is written as
 * XML attributes on the configuration element, and the rest, from DeferUpdates on, as child
 * elements. Constructor defaults remain for anything missing from a stored file. The exception is
 * OnlyCurrentSheet, which the constructor never sets, so it is false.
 */
namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableInventorRasterConfiguration : SerializableBaseSpecificConfiguration
    {
        // Common Properties

        public SerializableInventorRasterConfiguration()
        {
            RasterPublicationMethod = Enums.RasterPublicationMethods.PdfMethod;
            DeferUpdates = false;
            UpdateInventorDocumentType = Enums.UpdateInventorDocumentTypes.UpdateDocuments;
            PublishingModule = Enums.PublishModuleTypes.InventorRaster;
            // The default size is 800 high by 600 wide. Both are plain ints with no range check
            // here.
            Height = 800;
            Width = 600;
            RasterFormat = Enums.SupportedRasterFormats.PNG;
            // JepgQuality starts at 98 even though the default format is PNG, so it is stored
            // whatever format is chosen.
            JepgQuality = 98;
            Offset = 0;
            // There are two separate black-and-white settings: a BooleanValues enum and a bool.
            // Both start as false and are saved independently.
            BlackAndWhiteConversion = Enums.BooleanValues.False;
            EnableBlackAndWhiteConversion = false;
            RemoveThickness = false;

            PublishingRange = Enums.InventorDrawingPublishRanges.AllSheets;
            PublishFromPage = 1;
            PublishToPage = 1;

            SheetAsSeparateFile = true;

            VectorResolution = 400;

            // The defaults assume a drawing as the source. NamesOfViews and NamesOfLods start
            // empty, not null, so their elements are written. The view type starts as Iso and
            // UseDefaultLod is set.
            SourceDocumentType = Enums.RasterSourceDocumentTypes.Drawing;

            NamesOfViews = string.Empty;
            InventorViewType = Enums.InventorViewTypes.Iso;

            NamesOfLods = string.Empty;
            UseDefaultLod = true;
            InventorPublishingApplication = Enums.InventorPublishingApplications.Inventor;
        }

        /// <summary>
        /// XmlAttribute only holds simple values such as these enums, ints and bools. Moving a
        /// property between attribute and element changes the stored format.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("RasterPublicationMethod")]
        public Enums.RasterPublicationMethods RasterPublicationMethod { get; set; }

        [System.Xml.Serialization.XmlAttribute("Height")]
        public int Height { get; set; }

        [System.Xml.Serialization.XmlAttribute("Width")]
        public int Width { get; set; }

        [System.Xml.Serialization.XmlAttribute("RasterFormat")]
        public Enums.SupportedRasterFormats RasterFormat { get; set; }

        [System.Xml.Serialization.XmlAttribute("JepgQuality")]
        public int JepgQuality { get; set; }

        [System.Xml.Serialization.XmlAttribute("Offset")]
        public int Offset { get; set; }

        [System.Xml.Serialization.XmlAttribute("BlackAndWhiteConversion")]
        public Enums.BooleanValues BlackAndWhiteConversion { get; set; }

        [System.Xml.Serialization.XmlAttribute("EnableBlackAndWhiteConversion")]
        public bool EnableBlackAndWhiteConversion { get; set; }

        [System.Xml.Serialization.XmlAttribute("RemoveThickness")]
        public bool RemoveThickness { get; set; }

        [System.Xml.Serialization.XmlAttribute("PublishingRange")]
        public Enums.InventorDrawingPublishRanges PublishingRange { get; set; }

        [System.Xml.Serialization.XmlAttribute("PublishFromPage")]
        public int PublishFromPage { get; set; }

        [System.Xml.Serialization.XmlAttribute("PublishToPage")]
        public int PublishToPage { get; set; }

        [System.Xml.Serialization.XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [System.Xml.Serialization.XmlElement("UpdateInventorDocumentType")]
        public Enums.UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("PublishApplication")]
        public Enums.InventorPublishingApplications InventorPublishingApplication { get; set; }

        [System.Xml.Serialization.XmlElement("SheetAsSeparateFile")]
        public bool SheetAsSeparateFile { get; set; }

        [System.Xml.Serialization.XmlElement("OnlyCurrentSheet")]
        public bool OnlyCurrentSheet { get; set; }

        [System.Xml.Serialization.XmlElement("VectorResolution")]
        public int VectorResolution { get; set; }

        [System.Xml.Serialization.XmlElement("SourceDocumentType")]
        public Enums.RasterSourceDocumentTypes SourceDocumentType { get; set; }

        [System.Xml.Serialization.XmlElement("NamesOfViews")]
        public string NamesOfViews { get; set; }

        [System.Xml.Serialization.XmlElement("InventorViewType")]
        public Enums.InventorViewTypes InventorViewType { get; set; }

        [System.Xml.Serialization.XmlElement("NamesOfLods")]
        public string NamesOfLods { get; set; }

        [System.Xml.Serialization.XmlElement("UseDefaultLod")]
        public bool UseDefaultLod { get; set; }
    }
}
