/*
 * Brings a loaded central configuration up to date by running each discovered migration whose name
 * is not yet in the configuration's migration history. Successful runs are stamped with the local
 * time, appended to that history and saved through the central configuration IO service. The
 * configuration is then reloaded, so the caller receives the stored result rather than the object
 * it passed in.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.CentralConfig.Migration;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Services; 

public class CentralConfigurationMigrationService
{
    public CentralConfigurationMigrationService(PublisherConfigurationCore vpcCore)
    {
        VPCCore = vpcCore;
    }

    private PublisherConfigurationCore VPCCore { get; set; }

    public PublisherConfig Migrate(PublisherConfig config)
    {
        MigrationLoader migrationLoader = new();
        List<IMigration> migrations = migrationLoader.LoadMigrations();
        List<HistoryOfMigrationConfig> processedMigrations = new();
        // This flag is set only when a migration completes; if every pending migration fails, the
        // configuration is neither saved nor reloaded.
        bool Migrated = false;
        foreach (IMigration? migration in migrations)
        {
            // The name lookup is case-insensitive. A failed migration is logged at Verbose level
            // and not recorded, so it is attempted again on the next call.
            if (config.HistoryOfMigrationConfigs.Find(m => m.Name.Equals(migration.Name, StringComparison.OrdinalIgnoreCase)) == null)
            {
                try
                {
                    migration.Migration();
                    processedMigrations.Add(new HistoryOfMigrationConfig(migration.Name, DateTime.Now));
                    Migrated = true;
                }
                catch (Exception ex)
                {
                    VPCCore.VPLogger.Log($"Error during central configuration migration. Migration {migration.Name} could not be processed.\r\n{ex.Message}", System.Diagnostics.TraceLevel.Verbose);
                }
            }
        }

        if (Migrated)
        {
            UpdateHistoryOfMigrations(config.HistoryOfMigrationConfigs, processedMigrations);
            // SaveConfiguration writes nothing for non-administrators, so the reload then returns
            // the previously stored history.
            VPCCore.CentralConfigurationIOServices.SaveConfiguration(config);
        }

        //When a migration occurs, reload Central configuration to load the migrated version
        return !Migrated ? config : VPCCore.CentralConfigurationIOServices.LoadConfiguration();
    }

    /// <summary>
    /// Mutates the list owned by the passed configuration, adding each processed entry whose name
    /// is not already present (case-insensitive).
    /// </summary>
    private void UpdateHistoryOfMigrations(List<HistoryOfMigrationConfig> historyOfMigrations, List<HistoryOfMigrationConfig> processedMigrations)
    {
        foreach (HistoryOfMigrationConfig migration in processedMigrations)
        {
            if (historyOfMigrations.Find(m => m.Name.Equals(migration.Name, StringComparison.OrdinalIgnoreCase)) is null)
                historyOfMigrations.Add(migration);
        }
    }
}
