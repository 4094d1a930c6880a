/*
 * Eplan publishing settings stored as child elements: three output toggles for PDF, ZIP and ZW1,
 * the chosen EplanPublishingFile kind and the FileLinkToItem setting. The constructor marks the
 * module as Eplan and starts every toggle off; these values also fill any element that a stored
 * document lacks.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableEplanConfiguration : SerializableBaseSpecificConfiguration
    { 
        public SerializableEplanConfiguration()
        {
            PublishingModule = PublishModuleTypes.Eplan;     
            PublishingPdf = false;
            PublishingZip = false;
            PublishingZw1 = false;
            FileLinkToItem = ItemFileLinks.NA;
            EplanPublishingFile = EplanPublishingFiles.Pdf;
        }

        [XmlElement("PublishingPdf")]
        public bool PublishingPdf { get; set; }

        [XmlElement("PublishingZip")]
        public bool PublishingZip { get; set; }

        [XmlElement("PublishingZw1")]
        public bool PublishingZw1 { get; set; }

        [XmlElement("PublishingFile")]
        public EplanPublishingFiles EplanPublishingFile { get; set; }

        [XmlElement("FileLinkToItem")]
        public ItemFileLinks FileLinkToItem{ get; set; }
    }
}
