/*
 * Round-trips the publisher's central configuration through an in-memory TestVault. Saving and
 * loading go through the core's IO services, with admin and edition checks deciding what is saved
 * and which entity types are offered. The tests also cover one-time migration, the Manager store
 * that splits long text over options, and Clone on configuration objects. VaultOptions.Values is
 * the option store the tests inspect to see what a save or migration wrote. A second core over the
 * same vault acts as a new session, so its load cannot come from state held by the first core.
 */
using System.Diagnostics;
using Ixsato.ADC.Common4VLT.CSConfig;
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using Xunit;

namespace Ixsato.VaultPublisherConfiguration.Tests;

public class CentralConfigurationTests
{
    /// <summary>
    /// Sets at least one value in each section: general options, one job with priority 5, a zip
    /// pack-and-go package with Id 3, and one file entity type whose PDF is limited to a sheet
    /// range up to page 4.
    /// </summary>
    private static PublisherConfig SampleConfig()
    {
        var config = new PublisherConfig();
        config.General.LoggingLevel = TraceLevel.Warning;
        config.General.KillInventorApplication = true;
        config.PublishersJobsConfig.Jobs.Add(new PublisherJobItem(false, PublishingJobTypes.InventorPdfPublishJob.JobTypeToString(), 5));
        config.PackAndGoConfigs.Add(new PackAndGoConfiguration
        {
            Id = 3,
            DisplayName = "Customer package",
            PackAndGoPackageType = PackAndGoPackageTypes.ZipPackage,
            PublishingOutSetting = new PublishingOutSettingConfiguration { RootPath = "/tmp/out", FolderStructure = TargetStructure.XX_XX_XXXXXXXX },
        });
        // Only the file entity type is added here; the Item entry seen on load is not part of this
        // configuration.
        var files = new EntityTypeConfiguration(EntityClassIds.File);
        var pdf = new InventorPdfConfiguration { Id = 1, DisplayName = "Drawings as PDF", TargetPublicationConfig = new PublishingOutSettingConfiguration { RootPath = "/tmp/pdf" } };
        ((InventorPdfSpecificConfiguration)pdf.BaseSpecificConfig).PublishingRange = InventorDrawingPublishRanges.SheetRange;
        ((InventorPdfSpecificConfiguration)pdf.BaseSpecificConfig).PublishToPage = 4;
        files.InventorPdfs.Add(pdf);
        config.EntityTypesConfigs.Add(files);
        return config;
    }

    [Fact]
    public void SavedConfigurationIsLoadedFromTheVault()
    {
        var vault = new TestVault();
        vault.Core.CentralConfigurationIOServices.SaveConfiguration(SampleConfig());

        // Loading through a second session means the values must come from the vault's options.
        PublisherConfig loaded = new TestVaultCore(vault).Core.CentralConfigurationIOServices.LoadConfiguration();

        Assert.Equal(TraceLevel.Warning, loaded.General.LoggingLevel);
        Assert.True(loaded.General.KillInventorApplication);
        var job = Assert.Single(loaded.PublishersJobsConfig.Jobs);
        // The job type is stored as a string and turned back into the enum on load.
        Assert.Equal((PublishingJobTypes.InventorPdfPublishJob, 5), (job.JobType.ToJobTypeEnum(), job.Priority));
        var pag = Assert.Single(loaded.PackAndGoConfigs);
        Assert.Equal(("Customer package", PackAndGoPackageTypes.ZipPackage, TargetStructure.XX_XX_XXXXXXXX), (pag.DisplayName, pag.PackAndGoPackageType, pag.PublishingOutSetting.FolderStructure));
        // Items are offered on Vault Professional next to files.
        Assert.Equal(new[] { EntityClassIds.File, EntityClassIds.Item }, loaded.EntityTypesConfigs.Select(c => c.EntityClassId).ToArray());
        var pdf = Assert.Single(loaded.EntityTypesConfigs[0].InventorPdfs);
        // PublishingTargetType was not set in SampleConfig, and the load yields
        // PublishingOutFromVault.
        Assert.Equal(("Drawings as PDF", PublishingTargetTypes.PublishingOutFromVault), (pdf.DisplayName, pdf.PublishingTargetType));
        var spec = Assert.IsType<InventorPdfSpecificConfiguration>(pdf.BaseSpecificConfig);
        Assert.Equal((InventorDrawingPublishRanges.SheetRange, 4), (spec.PublishingRange, spec.PublishToPage));
    }

    [Fact]
    public void OnlyAdministratorsSaveAndItemsNeedVaultProfessional()
    {
        // The user is not an admin and the vault is a Workgroup edition.
        var vault = new TestVault(admin: false, edition: "Autodesk Vault Workgroup");
        vault.Core.CentralConfigurationIOServices.SaveConfiguration(SampleConfig());

        // The save wrote no options because the user is not an admin.
        Assert.Empty(vault.VaultOptions.Values);
        Assert.False(vault.Core.AdminService.IsUserAdmin);
        // On Workgroup, the load offers files only.
        Assert.Equal(new[] { EntityClassIds.File }, vault.Core.CentralConfigurationIOServices.LoadConfiguration().EntityTypesConfigs.Select(c => c.EntityClassId).ToArray());
    }

    [Fact]
    public void MigrationRunsOnceAndIsRecorded()
    {
        var vault = new TestVault();
        var service = new CentralConfigurationMigrationService(vault.Core);

        // The first migration records itself in the history and writes options.
        PublisherConfig migrated = service.Migrate(new PublisherConfig());
        int optionsAfterFirst = vault.VaultOptions.Values.Count;
        // The options are cleared so the second call's writes, if any, show up alone.
        vault.VaultOptions.Values.Clear();
        PublisherConfig again = service.Migrate(migrated);

        Assert.Contains(migrated.HistoryOfMigrationConfigs, m => m.Name == "FixHybridLFCLAndRevisionSync");
        Assert.True(optionsAfterFirst > 0);
        // The second call returns the same object and writes nothing, because the history already
        // holds the migration.
        Assert.Same(migrated, again);
        Assert.Empty(vault.VaultOptions.Values);
    }

    [Fact]
    public void ConfigurationStoreSplitsLongTextAndSwitchesType()
    {
        var vault = new TestVault();
        var manager = new Manager(vault.Connection, typeof(CentralConfigurationTests).Assembly);
        // 9003 characters, long enough that the store has to split the text.
        string text = new string('x', 9000) + "end";

        manager.EditSave(text, Manager.ConfigType.MultiSite, false);
        manager.SwitchConfigType(Manager.ConfigType.SingleSite);
        ConfigData data = manager.GetConfig(false);

        Assert.Equal((text, Manager.ConfigType.SingleSite), (data.CfgData, data.CfgType));
        // After the switch, no option key remains under the manager's name followed by ".Cfg.".
        Assert.DoesNotContain(vault.VaultOptions.Values.Keys, k => k.StartsWith(manager.Name + ".Cfg."));
    }

    [Fact]
    public void CopiedConfigurationsKeepTheirSettings()
    {
        var pdf = new PublishingModuleConfiguration { PublishModuleType = PublishModuleTypes.InventorPdf, TargetPublicationConfig = new PublishingOutSettingConfiguration() };
        pdf.PublishingFileNameSettings.RenameBeforePublishing = true;
        var pag = new PackAndGoConfiguration { Id = 3, DisplayName = "Customer package", Enable = false };

        // Clone returns object, so the copies are cast back to their concrete types.
        var pdfCopy = (PublishingModuleConfiguration)pdf.Clone();
        var pagCopy = (PackAndGoConfiguration)pag.Clone();

        Assert.True(pdfCopy.PublishingFileNameSettings.RenameBeforePublishing);
        Assert.Equal((3, "Customer package", false), (pagCopy.Id, pagCopy.DisplayName, pagCopy.Enable));
    }

    [Fact]
    public void EditsOfACopiedDrawingToAutoCadSettingLeaveTheOriginal()
    {
        var dwg = new InventorDrawingToAutoCadSpecificConfiguration();

        var copy = (InventorDrawingToAutoCadSpecificConfiguration)dwg.Clone();
        // The edits go to nested objects on the copy.
        copy.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion = AutoCadDwgSupportVersions.am2004;
        copy.InventorDwgDxfOption.Options = "edited";

        // The original keeps am2018 and empty options, so the nested objects were copied rather
        // than shared.
        Assert.Equal((AutoCadDwgSupportVersions.am2018, ""), (dwg.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion, dwg.InventorDwgDxfOption.Options));
    }

    /// <summary>A second session on the same vault.</summary>
    private sealed class TestVaultCore(TestVault vault)
    {
        /// <summary>
        /// Same connection, new core: a separate session over the same vault options.
        /// </summary>
        public PublisherConfigurationCore Core { get; } = new(vault.Connection, InitializationApplications.JobProcessor);
    }
}
