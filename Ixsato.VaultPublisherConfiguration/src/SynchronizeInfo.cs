/*
 * Plain data holder with no logic of its own: it pairs a source entity with the file being
 * published and the file already published, and carries the category, lifecycle, lifecycle state,
 * revision scheme and revision index to synchronize.
 */
namespace Ixsato.VaultPublisherConfiguration
{
    using Ixsato.VaultPublisherConfiguration.CentralConfig;
    using Ixsato.VaultPublisherConfiguration.Enums;

    public class SynchronizeInfo
    {
        #region Properties

        public EntityItem SourceEntity { get; set; }
        public EntityItem PublishingFile { get; set; }
        public EntityItem PublishedFile { get; set; }
        public CategoryItemSettingConfiguration SynchronizeCategory { get; set; }
        public VaultLifecycle SynchronizeLifecycle { get; set; }
        public VaultLifecycleState SynchronizeLifecycleState { get; set; }
        public VaultRevisionScheme SynchronizeRevisionScheme { get; set; }
        public EntityClassIds SourceRevisionIndex { get; set; }
        public string RevisionIndex { get; set; }

        #endregion Properties
    }
}
