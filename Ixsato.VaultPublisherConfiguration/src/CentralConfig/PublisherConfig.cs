namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Ixsato.VaultPublisherConfiguration.Enums;

    /// <summary>
    /// Represents the master configuration of the IxsatoVaultPublisher.
    /// </summary>
    public class PublisherConfig : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublisherConfig"/> class with
        /// mandatory sub‑configurations that default to empty instances.
        /// </summary>
        public PublisherConfig()
        {
            // A new configuration is stamped with the current schema and assembly versions; loaded
            // ones keep whatever values they were saved with.
            ConfigVersion = PublisherConfigurationCore.CurrentConfigVersion;
            AssemblyVersion = PublisherConfigurationCore.GetAssemblyVersion;
            // Every collection and sub-configuration starts non-null so that a fresh instance can
            // be read without null checks.
            HistoryOfMigrationConfigs = new List<HistoryOfMigrationConfig>();
            General = new GeneralConfiguration();
            EntityTypesConfigs = new List<EntityTypeConfiguration>();
            PackAndGoConfigs = new List<PackAndGoConfiguration>();
            PublishersJobsConfig = new PublishersJobsConfiguration();
            Behaviours = new BehavioursConfiguration();
        }

        /// <summary>
        /// Performs a shallow copy of the current <see cref="PublisherConfig"/> instance.
        /// </summary>
        /// <returns>A new instance copy.</returns>
        public object Clone()
        {
            // The copy shares its lists and sub-configurations with the original, so editing one
            // of them changes both.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gets the number of configurations counted across all entity types.
        /// </summary>
        public int GetNumberOfConfigurations
        {
            get
            {
                // Nothing increments count, so this property always returns 0.
                int count = 0;

                foreach (var entityTypeConfig in EntityTypesConfigs)
                {
                    foreach (var prop in entityTypeConfig.GetType().GetProperties())
                    {
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Gets or sets a string representing the current configuration schema version.
        /// </summary>
        public string ConfigVersion { get; set; }

        /// <summary>
        /// Gets or sets a string containing the version of the publisher's main assembly.
        /// </summary>
        public string AssemblyVersion { get; set; }

        /// <summary>
        /// Gets or sets the list of migration records.
        /// </summary>
        public List<HistoryOfMigrationConfig> HistoryOfMigrationConfigs { get; set; }

        /// <summary>
        /// Gets or sets a reference to the generic application settings.
        /// </summary>
        public GeneralConfiguration General { get; set; }

        /// <summary>
        /// Gets or sets the collection of configurations, one per vault entity type.
        /// </summary>
        public List<EntityTypeConfiguration> EntityTypesConfigs { get; set; }

        /// <summary>
        /// Gets or sets a list of Pack‑and‑Go configurations.
        /// </summary>
        public List<PackAndGoConfiguration> PackAndGoConfigs { get; set; }

        /// <summary>
        /// Gets or sets the publisher jobs configuration.
        /// </summary>
        public PublishersJobsConfiguration PublishersJobsConfig { get; set; }

        /// <summary>
        /// Gets or sets the selected behaviors of the publisher.
        /// </summary>
        public BehavioursConfiguration Behaviours { get; set; }
    }
}
