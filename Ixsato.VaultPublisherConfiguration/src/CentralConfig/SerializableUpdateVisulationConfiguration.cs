/*
 * Visualization update settings: an always-update flag and a list of jobs, each a name with a
 * priority.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableUpdateVisulationConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableUpdateVisulationConfiguration()
        {
            PublishingModule = PublishModuleTypes.UpdateVisualization;
            AlwaysUpdateVisualization = false;
            VisualizationsJobs = new List<SerializableJobItem>();
        }

        /// <summary>
        /// Written as a VisualizationJobs wrapper holding VisualizationsJob children, each with
        /// Name and Priority attributes; stored files depend on those XML names, not on the
        /// property names.
        /// </summary>
        [XmlArray("VisualizationJobs"), XmlArrayItem("VisualizationsJob")]
        public List<SerializableJobItem> VisualizationsJobs { get; set; }

        [XmlElement("AlwaysUpdateVisualization")]
        public bool AlwaysUpdateVisualization { get; set; }
    }

    public class SerializableJobItem
    {
        public SerializableJobItem()
        {
            JobName = string.Empty;
            // A new job defaults to priority 1, unlike the train job default of 9.
            Priority = 1;
        }

        [XmlAttribute("Name")]
        public string JobName { get; set; }

        [XmlAttribute("Priority")]
        public int Priority { get; set; }
    }
}
