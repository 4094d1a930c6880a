/*
 * DWF visualization publishing settings for four document kinds (assemblies, parts, drawings and
 * presentations), each with a publish switch and an EnableOnlySystem switch. All eight start
 * false, so a new configuration, or a stored one missing these elements, has every switch off.
 */
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializablePublishingVisualizationConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializablePublishingVisualizationConfiguration()
        {
            PublishingModule = PublishModuleTypes.PublishingVisualization;

            // Assignment order here differs from declaration order; only declaration order shapes
            // the XML.
            EnablePublishAssembliesDwf = false;
            EnablePublishDrawingsDwf = false;
            EnablePublishPartsDwf = false;
            EnablePublishPresentationsDwf = false;

            EnableOnlySystemDwfAssemblies = false;
            EnableOnlySystemDwfDrawings = false;
            EnableOnlySystemDwfParts = false;
            EnableOnlySystemDwfPresentations = false;
        }

        /// <summary>
        /// XmlSerializer writes elements in declaration order, so each publish switch is followed
        /// by its EnableOnlySystem partner in the stored XML.
        /// </summary>
        [XmlElement("EnablePublishAssembliesDwf")]
        public bool EnablePublishAssembliesDwf { get; set; }

        [XmlElement("EnableOnlySystemDwfAssemblies")]
        public bool EnableOnlySystemDwfAssemblies { get; set; }

        [XmlElement("EnablePublishPartsDwf")]
        public bool EnablePublishPartsDwf { get; set; }

        [XmlElement("EnableOnlySystemDwfParts")]
        public bool EnableOnlySystemDwfParts { get; set; }

        [XmlElement("EnablePublishDrawingsDwf ")]
        public bool EnablePublishDrawingsDwf { get; set; }

        [XmlElement("EnableOnlySystemDwfDrawings")]
        public bool EnableOnlySystemDwfDrawings { get; set; }

        [XmlElement("EnablePublishPresentationsDwf")]
        public bool EnablePublishPresentationsDwf { get; set; }

        [XmlElement("EnableOnlySystemDwfPresentations")]
        public bool EnableOnlySystemDwfPresentations { get; set; }
    }
}
