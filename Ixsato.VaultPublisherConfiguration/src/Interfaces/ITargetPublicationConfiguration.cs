using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Interfaces
{
    /// <summary>Where published files go: out of the vault or into it.</summary>
    public interface ITargetPublicationConfiguration
    {
        PublishingTargetTypes PublishingTargetType { get; }

        /// <summary>The published file is named by the job's target file name parameter.</summary>
        bool UseParameterTargetFileName { get; set; }
    }
}
