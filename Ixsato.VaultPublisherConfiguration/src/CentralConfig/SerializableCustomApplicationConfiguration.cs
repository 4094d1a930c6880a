/*
 * Describes one external application entry, stored entirely as XML attributes: an id, an enable
 * flag, a process type, an application path, a custom process event type and a parameter string.
 * XmlSerializer runs the parameterless constructor and then overwrites only what the XML holds, so
 * these defaults fill any attribute a stored entry omits.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableCustomApplicationConfiguration
    {
        public SerializableCustomApplicationConfiguration()
        {
            Id = 0;
            Enable = true;
            ProcessType = CustomProcessTypes.NA;
            CustomProcessEventType = CustomProcessEventTypes.NA;
            // Empty strings rather than null keep ApplicationPath and Parameters written out,
            // because XmlSerializer skips attributes whose value is null.
            ApplicationPath = string.Empty;
            Parameters = string.Empty;
        }

        /// <summary>
        /// Internal ID to identify different external applications
        /// </summary>
        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Enable")]
        public bool Enable { get; set; }

        [XmlAttribute("ProcessType")]
        public CustomProcessTypes ProcessType { get; set; }

        [XmlAttribute("ApplicationPath")]
        public string ApplicationPath { get; set; }

        [XmlAttribute("CustomProcessEventType")]
        public CustomProcessEventTypes CustomProcessEventType { get; set; }

        [XmlAttribute("Parameters")]
        public string Parameters { get; set; }
    }
}
