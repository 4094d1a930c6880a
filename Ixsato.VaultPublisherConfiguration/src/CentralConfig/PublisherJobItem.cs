/*
 * A Job Server job entry: type name, priority, description, parameters and publishing entity,
 * enabled by default. Each constructor sets every property, with PublishEntity always null and a
 * new empty parameter list unless one is passed in.
 */
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class PublisherJobItem
    {
        public PublisherJobItem()
        {
            Enable = true;
            JobType = string.Empty;
            Description = string.Empty;
            JobParams = new List<JobParam>();
            // Only the parameterless constructor picks a priority itself, 9; the other
            // constructors take one from the caller.
            Priority = 9;
            PublishEntity = null;
        }

        public PublisherJobItem(string jobName, int priority)
        {
            Enable = true;
            JobType = jobName;
            Priority = priority;
            Description = string.Empty;
            JobParams = new List<JobParam>();
            PublishEntity = null;
        }

        public PublisherJobItem(bool enable, string jobName, int priority)
        {
            Enable = enable;
            JobType = jobName;
            Priority = priority;
            Description = string.Empty;
            JobParams = new List<JobParam>();
            PublishEntity = null;
        }

        /// <summary>
        /// Stores jobParams as given, so the item and the caller share one list, and a null
        /// argument leaves JobParams null.
        /// </summary>
        public PublisherJobItem(bool enable, string jobName, string description, List<JobParam> jobParams, int priority)
        {
            Enable = enable;
            JobType = jobName;
            Priority = priority;
            Description = description;
            JobParams = jobParams;
            PublishEntity = null;
        }

        public bool Enable { get; set; }

        public string JobType { get; set; }

        public int Priority { get; set; }

        public string Description { get; set; }

        public List<JobParam> JobParams { get; set; }

        public PublishingEntity PublishEntity { get; set; }


        public override string ToString()
        {
            // Uses the resource text for an undefined job type when JobType is null, empty or
            // whitespace; otherwise it shows the type name.
            var itemName = Resources.JobTypeIsNotDefined;

            if (!string.IsNullOrWhiteSpace(JobType))
                itemName = JobType;

            return itemName;
        }
    }
}
