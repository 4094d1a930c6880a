using System;
using System.Collections.Generic;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specific settings for Update Visualization plugin.
    /// </summary>
    public class UpdateVisualizationSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public UpdateVisualizationSpecificConfiguration() : base(Enums.PublishModuleTypes.UpdateVisualization)
        {
            // The list starts empty rather than null, so callers can enumerate it at once. Clone
            // copies only the reference, so a clone and its original share this list.
            VisualizationJobs = new List<PublisherJobItem>();
        }
        /// <summary>
        /// Creates a shallow copy of the current object.
        /// </summary>
        public object Clone()
        {
            // Bude se kopírovat vše.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// List of visualization jobs
        /// </summary>
        public List<PublisherJobItem> VisualizationJobs { get; set; }

        /// <summary>
        /// Update visualization always 
        /// </summary>
        public bool AlwaysUpdateVisualization { get; set; }
    }
}
