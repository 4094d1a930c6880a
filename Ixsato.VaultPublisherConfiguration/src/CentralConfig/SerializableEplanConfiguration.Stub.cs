/*
 * Option class for the EplanPdf module; it sets only its module type and adds a Description
 * attribute mapped to DisplayName.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableEplanConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableEplanConfiguration()
        {
            PublishingModule = PublishModuleTypes.EplanPdf;
        }

        [XmlAttribute("Description")]
        public string DisplayName { get; set; }
    }
}
