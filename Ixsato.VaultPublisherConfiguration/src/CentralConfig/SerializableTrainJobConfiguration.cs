/*
 * Stores train jobs as XML: each SerializableTrainJobItem carries an id, enable and continue
 * flags, a process type, a name, a priority and a list of SerializableTrainJobParam entries, each
 * with a name, a description, a value and a BaseParameter flag. TrainJobItem in
 * TrainJobConfiguration.cs holds the same fields except ProcessType, with internal members.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class SerializableTrainJobItem
    {
        public SerializableTrainJobItem()
        {
            Id = 0;
            Enable = true;
            ContinueWithTargetEntity = false;
            ProcessType = CustomProcessTypes.NA;
            Priority = 9; // 9=Low
            Name = string.Empty;
            // Starts as an empty list rather than null, so Add works on a freshly built item.
            Parameters = new List<SerializableTrainJobParam>();
        }

        /// <summary>
        /// Internal ID to identify different train jobs
        /// </summary>
        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Enable")]
        public bool Enable { get; set; }

        [XmlAttribute("ContinueWithTargetEntity")]
        public bool ContinueWithTargetEntity { get; set; }

        [XmlAttribute("ProcessType")]
        public CustomProcessTypes ProcessType { get; set; }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Priority")]
        public int Priority { get; set; }

        /// <summary>
        /// XmlElement on the list writes each parameter as a repeated Parameters element directly
        /// inside the item, with no wrapper.
        /// </summary>
        [XmlElement("Parameters")]
        public List<SerializableTrainJobParam> Parameters { get; set; }

    }

    public class SerializableTrainJobParam
    {
        public SerializableTrainJobParam()
        {
            Description = string.Empty;
            Name = string.Empty;
            Value = string.Empty;
            // BaseParameter starts false; the TrainJobParam constructor uses the same default for
            // its optional argument.
            BaseParameter = false;
        }

        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlAttribute("Description")]
        public string Description { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("BaseParameter")]
        public bool BaseParameter { get; set; }

    }
}
