using System;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// A file a publication produces: its full name (a local path, or a vault path for publications
    /// into the vault), whether it exists already, and the result of looking for it.
    /// </summary>
    public class PublishFile : ICloneable
    {
        public PublishFile(string fullFileName, PublishingTargetTypes targetType, PublishModuleTypes publishModuleType)
        {
            FullFileName = fullFileName;
            TargetType = targetType;
            PublishModuleType = publishModuleType;
            ResultItm = new ResultItem(System.IO.Path.GetFileName(fullFileName ?? string.Empty), string.Empty, Result.Success);
        }

        public string FullFileName { get; set; }

        public PublishingTargetTypes TargetType { get; set; }

        public PublishModuleTypes PublishModuleType { get; set; }

        public bool IsFilePublished { get; set; }

        /// <summary>The entity the file is published from.</summary>
        public EntityItem SourceEntity { get; set; }

        /// <summary>The published file in the vault, for publications into the vault.</summary>
        public EntityItem PublishedFile { get; set; }

        public ResultItem ResultItm { get; set; }

        public PublishingModuleConfiguration PublishingSettingConfig { get; set; }

        /// <summary>A copy with its own result.</summary>
        public object Clone()
        {
            var clone = (PublishFile)MemberwiseClone();
            clone.ResultItm = new ResultItem(ResultItm?.EntityName, ResultItm?.Message, ResultItm?.Result ?? Result.Success, ResultItm?.Entity);
            return clone;
        }

        public override string ToString() => FullFileName;
    }
}
