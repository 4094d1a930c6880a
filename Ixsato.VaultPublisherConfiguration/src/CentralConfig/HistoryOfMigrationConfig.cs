namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;

    /// <summary>
    /// Represents a single entry in the “history of migration” list.
    /// What: Stores the descriptive name of the performed configuration migration and the timestamp when it ran.
    /// </summary>
    public class HistoryOfMigrationConfig
    {
        /// <param name="name">Descriptive name identifying this migration step.</param>
        /// <param name="migratedTime">Date and time when the migration was performed.</param>
        public HistoryOfMigrationConfig(string name, DateTime migratedTime)
        {
            Name = name;
            // The time is stored as given, with whatever DateTimeKind the caller supplied.
            MigratedTime = migratedTime;
        }

        /// <summary>
        /// Gets or sets the descriptive name of the migration that was applied.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the corresponding migration was executed.
        /// </summary>
        public DateTime MigratedTime { get; set; }
    }
}
