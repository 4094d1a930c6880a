/*
 * Thumbnail publishing settings: whether to write an icon when no thumbnail exists, plus the
 * raster format, JPEG quality and raster size, defaulting to PNG, 98 and WH254.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializablePublishingThumbnailConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializablePublishingThumbnailConfiguration()
        {
            PublishingModule = PublishModuleTypes.PublishingThumbnail;

            WriteIconWhenThumbnailNotAvailable = false;
            RasterFormat = SupportedRasterFormats.PNG;
            JepgQuality = 98;
            RasterSize = RasterSize.WH254;
        }

        [XmlElement("WriteIconWhenThumbnailNotAvailable")]
        public bool WriteIconWhenThumbnailNotAvailable { get; set; }

        /// <summary>
        /// These three are XML attributes on the configuration element, while
        /// WriteIconWhenThumbnailNotAvailable is a child element, so stored files depend on that
        /// split and on the JepgQuality name as written.
        /// </summary>
        [XmlAttribute("RasterFormat")]
        public SupportedRasterFormats RasterFormat { get; set; }

        [XmlAttribute("JepgQuality")]
        public int JepgQuality { get; set; }

        [XmlAttribute("RasterSize")]
        public RasterSize RasterSize { get; set; }
    }
}
