using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Synchronize Published Files:
    ///     - Category,
    ///     - Lifecycle state,
    ///     - Lifecyle revision
    /// </summary>
    public class SynchronizePublishedFilesConfiguration : ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SynchronizePublishedFilesConfiguration()
        {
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
        /// Enable/Disable Synchronization of  Lifecycle revision
        /// </summary>
        public bool EnableSynchronizeLifecycleRevisions { get; set; }


        /// <summary>
        /// Method for synchronization category, lifecycle state, lifecyle revision.
        /// </summary>
        public Enums.SynchronizeMethods SynchronizeMethod { get; set; }

        // Parametr
        /// <summary>
        /// Synchronize Category By Source Entity
        /// </summary>
        public EntityParameter SynchronizeCategoryBySourceEntity { get; set; }
        /// <summary>
        /// Synchronize Category
        /// </summary>
        public CategoryItemSettingConfiguration SynchronizeCategory {get; set; }


        // Parametr
        /// <summary>
        /// Synchronize Lifecycle By Source Mastter
        /// </summary>
        public EntityParameter SynchronizeLifecycleBySourceEntity { get; set; }
        /// <summary>
        /// Synchronize Lifecycle
        /// </summary>
        public VaultLifecycle SynchronizeLifecycle { get; set; }

        // Parametr
        /// <summary>
        /// Synchronize Lifecycle State By Source Mastter
        /// </summary>
        public EntityParameter SynchronizeLifecycleStateBySourceEntity { get; set; }
        /// <summary>
        /// Synchronize Lifecycle State
        /// </summary>
        public VaultLifecycleState SynchronizeLifecycleState { get; set; }


        /// <summary>
        /// Synchronize Lifecycle Revision Scheme By Source Entity
        /// </summary>
        public EntityParameter SynchronizeRevisionSchemeBySourceEntity { get; set; }
        /// <summary>
        /// Synchronize Lifecycle Revision Scheme
        /// </summary>
        public VaultRevisionScheme SynchronizeRevisionScheme { get; set; }

        /// <summary>
        /// Synchronize Lifecycle Revision Index By Source Entity
        /// </summary>
        public EntityParameter SynchronizeRevisionIndexBySourceEntity { get; set; }
    }
}
