using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// One publication of one entity by one module configuration: the source, the entity that is
    /// published (the file itself or e.g. its visualization), and the target files.
    /// </summary>
    public class PublishingRequest
    {
        public PublishingModuleConfiguration PublishingSettingConfig { get; set; }

        /// <summary>The entity the publication belongs to (a file or an item).</summary>
        public EntityItem SourceEntityItem { get; set; }

        /// <summary>The file that is converted.</summary>
        public EntityItem PublishingEntityItem { get; set; }

        /// <summary>The local copy of the file that is converted.</summary>
        public string SourceFullFileName { get; set; }

        public bool IsEntityPublishableByPublishingConditions { get; set; }

        /// <summary>The files the publication produces, with whether each already exists.</summary>
        public List<PublishFile> TargetPublishingFiles { get; set; } = new List<PublishFile>();

        /// <summary>The target files, read for their published state and entity.</summary>
        public List<PublishFile> PublishedFiles => TargetPublishingFiles;

        /// <summary>Where the publisher writes before the files are moved to their targets.</summary>
        public List<string> TempPublishingFullFileNames { get; set; } = new List<string>();

        public override string ToString() => $"{PublishingSettingConfig?.DisplayName}: {PublishingEntityItem ?? SourceEntityItem}";
    }
}
