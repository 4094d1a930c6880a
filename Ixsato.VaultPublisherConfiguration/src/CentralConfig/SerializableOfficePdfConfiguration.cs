/*
 * Office PDF publishing settings with two sheet switches, one for publishing only active sheets
 * and one for writing each sheet to its own file, both off by default.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableOfficePdfConfiguration : SerializableBaseSpecificConfiguration
    {

        public SerializableOfficePdfConfiguration()
        {
            PublishingModule = PublishModuleTypes.OfficePdf;

            OnlyActiveSheets = false;
            SheetAsSeparateFile = false;
        }
        [XmlElement("OnlyActiveSheets")]
        public bool OnlyActiveSheets { get; set; }

        [XmlElement("SheetAsSeparateFile")]
        public bool SheetAsSeparateFile { get; set; }

    }
}
