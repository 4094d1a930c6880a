/*
 * Groups the jobs and external applications that make up one custom process stage, tagged by
 * ProcessType. Both lists start empty, not null.
 */
using Autodesk.Connectivity.WebServices;
using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Collections.Generic;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class CustomProcessItem : ICloneable
    {
        public CustomProcessItem()
        {
            ProcessType = CustomProcessTypes.NA;

            CustomJobs = new List<TrainJobItem>();
            CustomApplications = new List<CustomApplicationConfiguration>();

        }

        public CustomProcessTypes ProcessType { get; set; }

        public List<TrainJobItem> CustomJobs { get; set; }

        public List<CustomApplicationConfiguration> CustomApplications { get; set; }


        public object Clone()
        {
            // Shallow copy: CustomJobs and CustomApplications are the same list instances in both
            // objects, so adding to one shows in the other.
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
