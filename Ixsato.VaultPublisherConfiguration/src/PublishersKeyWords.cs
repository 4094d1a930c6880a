using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// The keywords of the Vault publisher (job parameters, file name placeholders), with the
    /// parameters it fills in for custom jobs.
    /// </summary>
    public class PublishersKeyWords : ADC.Common4VLT.VaultPublisher.PublishersKeyWords
    {
        /// <summary>
        /// The parameters the publisher fills in for every custom job, about the source and the
        /// published files; they are shown, not edited.
        /// </summary>
        internal static List<TrainJobParam> GetCustomJobInternalParameters() => new List<TrainJobParam>
        {
            new TrainJobParam(SourceEntityClassId, "Entity class of the source entity", string.Empty, true),
            new TrainJobParam(SourceEntityId, "Id of the source entity", string.Empty, true),
            new TrainJobParam(EntityClassId, "Entity class of the entity the job acts on", string.Empty, true),
            new TrainJobParam(EntityId, "Id of the entity the job acts on", string.Empty, true),
            new TrainJobParam(PublishingEntityClassId, "Entity class of the published entity", string.Empty, true),
            new TrainJobParam(PublishingEntityId, "Id of the published entity", string.Empty, true),
            new TrainJobParam(PublishedFullFileNames, "Full names of the published files, separated by '|'", string.Empty, true),
            new TrainJobParam(PublishedEntityClassId, "Entity class of the files published into the vault", string.Empty, true),
            new TrainJobParam(PublishedEntityIds, "Ids of the files published into the vault, separated by '|'", string.Empty, true),
        };
    }
}
