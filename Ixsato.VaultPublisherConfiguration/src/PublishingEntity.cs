using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// An entity to publish with one publishing module: its requests (one per module configuration)
    /// and the job that carries them.
    /// </summary>
    public class PublishingEntity
    {
        public PublisherConfig Config { get; set; }

        public EntityItem SourceEntity { get; set; }

        public PublishModuleTypes PublishModuleType { get; set; }

        public PublishingJobTypes JobType { get; set; }

        /// <summary>The queued job being processed, when the entity comes from one.</summary>
        public IJob Job { get; set; }

        public List<PublishingRequest> PublishingRequests { get; set; } = new List<PublishingRequest>();

        /// <summary>The target files of all requests.</summary>
        public List<PublishFile> PublishedFiles => PublishingRequests.SelectMany(r => r.PublishedFiles).ToList();

        public override string ToString() => $"{SourceEntity} ({PublishModuleType})";
    }
}
