/*
 * Option class for the OfficePdf module; it sets only its module type and adds a Description
 * attribute mapped to DisplayName.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableOfficePdfConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableOfficePdfConfiguration()
        {
            PublishingModule = PublishModuleTypes.OfficePdf;
        }

        [XmlAttribute("Description")]
        public string DisplayName { get; set; }
    }
}
