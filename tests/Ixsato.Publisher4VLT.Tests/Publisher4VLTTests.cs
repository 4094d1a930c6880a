/*
 * Runs the Vault Explorer extension and the job handler end to end, each test on a fresh
 * TestVault, so no test sees another test's configuration, jobs or files. ExtensionTests drive the
 * extension's command sites, detail tabs, configuration dialog and job queueing. JobHandlerTests
 * queue jobs through the extension, run them with TestVault.Publish or Run, and then check the
 * outcomes, the files written and what went into the vault. Tests that read published files first
 * call RedirectOutput, so out-of-vault targets land in the test's own folder.
 */
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using PublisherJobNames = Ixsato.ADC.Common4VLT.VaultPublisher.PublisherJobNames;
using PublishersKeyWords = Ixsato.ADC.Common4VLT.VaultPublisher.PublishersKeyWords;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.TabView;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Ixsato.Publisher4VLT.Tests;

public class ExtensionTests
{
    [Fact]
    public void ExtensionRegistersItsCommandsAndTabs()
    {
        var vault = new TestVault();

        // Distinct collapses a command that several sites carry, so the assertion checks which ids
        // appear, in order of first appearance, not how many sites show them.
        Assert.Equal(new[] { VaultPublisherExtension.ConfigureCommandId, VaultPublisherExtension.PublishCommandId, VaultPublisherExtension.PackAndGoCommandId },
                     vault.Extension.CommandSites().SelectMany(s => s.Commands).Select(c => c.Id).Distinct());
        Assert.Equal(new[] { "Publisher4VLT.FileTab", "Publisher4VLT.ItemTab" }, vault.Extension.DetailTabs().Select(t => t.TabId));
    }

    [Fact]
    public void TheConfigurationHidesCommandsAndTabsPerEntityType()
    {
        var vault = new TestVault();
        // Only the item entity type's publish command settings change; the file type keeps its
        // settings, so the file tab is still expected below.
        var items = vault.Extension.VPCCore.Config.EntityTypesConfigs.Single(c => c.EntityClassId == EntityClassIds.Item).PublishCommandConfig;
        items.ShowPackAndGoCommand = false;
        items.ShowTabOfPublishedFiles = false;

        // The flags were changed after OnLogOn, so these assertions rely on CommandSites and
        // DetailTabs reading the configuration each time they are called.
        Assert.Equal(new[] { VaultPublisherExtension.PublishCommandId }, vault.Extension.CommandSites().Single(s => s.Location == CommandSiteLocation.ItemContextMenu).Commands.Select(c => c.Id));
        Assert.Equal(new[] { "Publisher4VLT.FileTab" }, vault.Extension.DetailTabs().Select(t => t.TabId));
    }

    [Fact]
    public void ItemsArePublishedOnlyOnVaultProfessional()
    {
        // The edition is set in the TestVault constructor before the extension starts. Both the
        // item context menu and the item tab are expected to be absent.
        var vault = new TestVault(edition: "Autodesk Vault Workgroup");

        Assert.DoesNotContain(vault.Extension.CommandSites(), s => s.Location == CommandSiteLocation.ItemContextMenu);
        Assert.Equal(new[] { "Publisher4VLT.FileTab" }, vault.Extension.DetailTabs().Select(t => t.TabId));
    }

    [Fact]
    public void ConfigurationDialogSavesTheConfigurationBackToTheVault()
    {
        var vault = new TestVault();
        // Checks that the sample vault's configuration was loaded, then adds a central pack-and-go
        // entry so the saved result can be told apart from the starting state.
        Assert.Contains(vault.Extension.VPCCore.Config.EntityTypesConfigs[0].AutoCadPdfs, c => c.DisplayName == "Plans as PDF");
        vault.Extension.VPCCore.Config.PackAndGoConfigs.Add(new PackAndGoConfiguration { Id = 9, DisplayName = "Customer package", ConfigurationType = ConfigurationTypes.CentralConfiguration });

        // Answer presses OK on the dialog that Configure shows, so the save runs through the
        // dialog's own path.
        TestVault.Answer(vault.Extension.Configure);

        // A new core initialised for the Job Processor reads the configuration back from the vault
        // instead of the extension's in-memory copy, which shows the change was stored.
        var config = new PublisherConfigurationCore(vault.Connection, InitializationApplications.JobProcessor).Config;
        // Single relies on the sample vault starting with no pack-and-go configurations, so this
        // entry must be the one just saved.
        Assert.Equal("Customer package", Assert.Single(config.PackAndGoConfigs).DisplayName);
        Assert.Contains(config.EntityTypesConfigs[0].AutoCadPdfs, c => c.DisplayName == "Plans as PDF");
    }

    [Fact]
    public void OnlyUsersWhoManageTheSiteSaveTheConfiguration()
    {
        // The user signs in as someone other than Administrator. Whether Answer presses OK or
        // closes the dialog, the added entry must not reach the vault.
        var vault = new TestVault(user: "designer");
        vault.Extension.VPCCore.Config.PackAndGoConfigs.Add(new PackAndGoConfiguration { Id = 9, DisplayName = "Customer package", ConfigurationType = ConfigurationTypes.CentralConfiguration });

        TestVault.Answer(vault.Extension.Configure);

        Assert.Empty(new PublisherConfigurationCore(vault.Connection, InitializationApplications.JobProcessor).Config.PackAndGoConfigs);
    }

    [Fact]
    public void PublishingJobsAreQueuedOnceForTheSelection()
    {
        var vault = new TestVault();
        // Plan.dwg is expected to queue a DWG job and a PDF job, and Bracket.idw an Inventor PDF
        // job, in the order the files are selected.
        var selection = vault.Extension.GetEntityItems(new[] { vault.Select("Plan.dwg"), vault.Select("Bracket.idw") });

        vault.Extension.QueuePublishingJobs(selection);

        Assert.Equal(new[] { PublisherJobNames.AutoCadDwgPublish, PublisherJobNames.AutoCadPdfPublish, PublisherJobNames.InventorPdfPublish }, vault.Vault.Data.Jobs.Select(j => j.Typ));
        // Each job's entity id parameter is the selected file's id in the sample vault: 101 for
        // both Plan.dwg jobs and 103 for Bracket.idw.
        Assert.Equal(new[] { "101", "101", "103" }, vault.Vault.Data.Jobs.Select(j => j.ParamArray.Single(p => p.Name == PublishersKeyWords.EntityId).Val));
        // Queueing the same selection a second time must throw instead of adding duplicate jobs.
        var again = Assert.Throws<Exception>(() => vault.Extension.QueuePublishingJobs(selection));
        Assert.Contains("already in the queue", again.Message);
    }

    [Fact]
    public void PublishedFilesTabListsTheFilePublications()
    {
        var vault = new TestVault();
        // RedirectOutput stores the configuration with out-of-vault targets in the test folder. A
        // file is then written at the PDF target, so the tab finds that publication present.
        string output = vault.RedirectOutput();
        Directory.CreateDirectory(output);
        File.WriteAllText(Path.Combine(output, "Plan.pdf"), "%PDF");
        var tab = vault.Extension.DetailTabs().First();
        var control = new TabViewControl();

        // Drives the tab as the explorer would: a null sender and a context that carries the
        // selected Plan.dwg and the control to fill.
        tab.OnSelectionChanged(null, new SelectionChangedEventArgs(new TestVault.Context(vault.Select("Plan.dwg"), vault, control)));

        // The in-vault DXF, which no job has yet put into the vault, is expected as not published,
        // while the PDF written above counts as published. OrderBy makes the check independent of
        // listing order.
        Assert.Equal(new[] { ("$/Published/Plan.dxf", false), (Path.Combine(output, "Plan.pdf"), true) },
                     control.PublishedFiles.Select(f => (f.FullFileName, f.IsFilePublished)).OrderBy(f => f.FullFileName));
    }
}

/// <summary>Publishing jobs of the sample vault through the job handler.</summary>
public class JobHandlerTests
{
    [Fact]
    public void AutoCadJobsPublishAWatermarkedPdfOutOfTheVaultAndADxfIntoIt()
    {
        var vault = new TestVault();
        string output = vault.RedirectOutput();

        var outcomes = vault.Publish("Plan.dwg");

        // Every job queued for Plan.dwg must succeed with no message. Run turns any exception into
        // a Failure that carries the exception's message.
        Assert.All(outcomes, o => Assert.Equal((JobOutcome.Success, (string)null), (o.Outcome, o.Message)));
        using (var pdf = PdfReader.Open(Path.Combine(output, "Plan.pdf"), PdfDocumentOpenMode.Import))
        {
            Assert.Equal(2, pdf.PageCount);
        }
        // The console's PDF has no text; the watermark's font is embedded with its text.
        Assert.Contains("DejaVu", File.ReadAllText(Path.Combine(output, "Plan.pdf")));
        // The DXF target lies inside the vault: it must be checked in under $/Published and
        // associated as a child of the plan's latest version (id 101).
        var dxf = vault.Vault.LatestFiles.Single(f => f.Name == "Plan.dxf");
        Assert.Equal("$/Published", vault.Vault.FolderById(dxf.FolderId).FullName);
        var plan = vault.Vault.Latest(101);
        Assert.Contains(vault.Vault.Data.FileAssociations, a => a.ParFileId == plan.Id && a.CldFileId == dxf.Id);
    }

    [Fact]
    public void InventorJobsPublishThroughTheInventorServer()
    {
        var vault = new TestVault();
        string output = vault.RedirectOutput();

        // Each file queues one job in selection order: the drawing a PDF job, the part a STEP job.
        var outcomes = vault.Publish("Bracket.idw", "Bracket.ipt");

        Assert.Equal(new[] { (PublisherJobNames.InventorPdfPublish, JobOutcome.Success), (PublisherJobNames.InventorStepPublish, JobOutcome.Success) }, outcomes.Select(o => (o.Type, o.Outcome)));
        using (var pdf = PdfReader.Open(Path.Combine(output, "Bracket.pdf"), PdfDocumentOpenMode.Import))
        {
            Assert.Equal(2, pdf.PageCount);
        }
        // Every STEP file begins with the ISO-10303-21; header.
        Assert.StartsWith("ISO-10303-21;", File.ReadAllText(Path.Combine(output, "Bracket.stp")));
    }

    [Fact]
    public void ItemJobAttachesThePublishedModelToTheItem()
    {
        var vault = new TestVault();

        // The item selection must yield exactly one job, a STEP publish of the item's model.
        var outcome = Assert.Single(vault.Publish("ITEM:IT-0001"));

        Assert.Equal((PublisherJobNames.InventorStepPublish, JobOutcome.Success), (outcome.Type, outcome.Outcome));
        var step = vault.Vault.LatestFiles.Single(f => f.Name == "Bracket.stp");
        // Last picks the newest row for the item number, the revision the attachment must belong
        // to. The item must not be left locked after the job.
        var item = vault.Vault.Data.Items.Last(i => i.ItemNum == "IT-0001");
        Assert.False(item.Locked);
        Assert.Equal(step.Id, Assert.Single(vault.Vault.Data.ItemAttachments.Single(a => a.ItemId == item.Id).AttmtArray).FileId);
    }

    [Fact]
    public void ItemJobsFailWhereTheVaultHasNoItems()
    {
        var vault = new TestVault();
        // Jobs are queued while the vault still reports its full edition. The edition changes only
        // afterwards, so the failure has to come from the job handler and not from the extension
        // refusing the selection.
        vault.Extension.QueuePublishingJobs(vault.Extension.GetEntityItems(new[] { vault.Select("ITEM:IT-0001") }));
        vault.Vault.Data.Edition = "Autodesk Vault Workgroup";

        var outcome = Assert.Single(vault.Run());

        Assert.Equal(JobOutcome.Failure, outcome.Outcome);
        Assert.Contains("not implemented", outcome.Message, StringComparison.OrdinalIgnoreCase);
        // A failed item job must not leave a STEP file in the vault.
        Assert.DoesNotContain(vault.Vault.LatestFiles, f => f.Name == "Bracket.stp");
    }
}
