/*
 * Drives the Pack and Go dialog end to end against a copy of a sample vault kept in folders. Open
 * builds a PackAndGoCore for the chosen files with a PDF publication configured in memory. Run
 * then hooks Application.Idle to play scripted steps on whichever form is on top while
 * ShowPackAndGoDialog runs its modal loop. Afterwards the tests check the output folder, zip
 * entries, queued jobs, gathered entities or saved local configuration. Message boxes, shown
 * non-interactively, are collected through a trace listener, and helpers find controls and tool
 * strip items by name at any depth.
 */
using System.Diagnostics;
using System.IO.Compression;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Ixsato.FilePathBuilder;
using Ixsato.PackAndGo.ConfigControls;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.LocalConfig;
using Xunit;
using WS = Autodesk.Connectivity.WebServices;

namespace Ixsato.PackAndGo.Tests;

/// <summary>
/// Pack and Go of a selection from a copy of the sample vault (stubs/Vault/SampleVault): the drawing
/// "$/Designs/Bracket.idw", whose PDF the central configuration publishes out of the vault, and the
/// assembly "$/Designs/Frame.iam", which has no publication and goes as it is. The dialog opens as
/// the command opens it, and the user's steps run on its message loop.
/// </summary>
public class PackAndGoTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own root folder.
    /// </summary>
    private readonly string root = Path.Combine(Path.GetTempPath(), "pag-" + Guid.NewGuid().ToString("N"));
    private readonly List<string> messages = new List<string>();
    private readonly TraceListener listener;
    private readonly Connection connection;
    private PackAndGoCore pag;

    public PackAndGoTests()
    {
        // Both folders named by these variables point into root, so whatever is written there is
        // removed with root in Dispose.
        Environment.SetEnvironmentVariable("VPC_TEMP", Path.Combine(root, "temp"));
        Environment.SetEnvironmentVariable("VPC_COMMON_DOCUMENTS", Path.Combine(root, "common"));
        string sample = AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the output directory until a parent holds stubs/Vault/SampleVault.
        while (!Directory.Exists(Path.Combine(sample, "stubs", "Vault", "SampleVault")))
        {
            sample = Path.GetDirectoryName(sample.TrimEnd(Path.DirectorySeparatorChar));
        }
        // The tests add associations and jobs to the vault, so they work on a copy and leave the
        // sample unchanged.
        Copy(Path.Combine(sample, "stubs", "Vault", "SampleVault"), Path.Combine(root, "vault"));
        connection = WS.FolderVault.LogIn(Path.Combine(root, "vault"), "designer", "");
        // Message boxes go to the trace, where the tests read them.
        listener = new MessageListener(messages);
        // The listener is global, so Dispose removes it again.
        Trace.Listeners.Add(listener);
    }

    private string Published => Path.Combine(root, "published");

    private string Out => Path.Combine(root, "out");

    public void Dispose()
    {
        Trace.Listeners.Remove(listener);
        Directory.Delete(root, true);
    }

    [Fact]
    public void ThePublishedAndTheOriginalFilesOfTheSelectionArePackedIntoAFolder()
    {
        // Bracket.idw gets a published PDF, while Frame.iam has no publication.
        Open(published: true, "Bracket.idw", "Frame.iam");
        Run(main =>
            {
                TickPdfSettingAndSearch(main);
                // Column 5 holds what will be packed: the published PDF for the drawing, and the
                // vault path for the assembly, which goes as it is.
                Assert.Equal(Path.Combine(Published, "Bracket.pdf"), Row(main, "Bracket.idw").Cells[5].Value);
                Assert.Equal("$/Designs/Frame.iam", Row(main, "Frame.iam").Cells[5].Value);
                // This click opens the publishing dialog, which the next step acts on.
                Click(main, "tsBtnPublishing");
            },
            publishing => FillInAndConfirm(publishing, PackAndGoPackageTypes.UncompressedPackage, Resources.FlatList));

        // The flat list puts both files at the top level of the output folder.
        Assert.Equal(new[] { "Bracket.pdf", "Frame.iam" }, Directory.GetFiles(Out, "*", SearchOption.AllDirectories).Select(Path.GetFileName).OrderBy(n => n));
        // The content "bracket" is what Open wrote, so the PDF is copied from the published
        // folder.
        Assert.Equal("bracket", File.ReadAllText(Path.Combine(Out, "Bracket.pdf")));
    }

    [Fact]
    public void ThePackageIsAZipInTheVaultFolderHierarchy()
    {
        Open(published: true, "Bracket.idw", "Frame.iam");
        Run(main =>
            {
                TickPdfSettingAndSearch(main);
                Click(main, "tsBtnPublishing");
            },
            publishing => FillInAndConfirm(publishing, PackAndGoPackageTypes.ZipPackage, Resources.VaultFolderHierarchy));

        // The zip takes its name from the central configuration and is the only file written to
        // the output folder.
        string zip = Path.Combine(Out, pag.CentralPackAndGoConfig.ZipFileName);
        Assert.Equal(new[] { zip }, Directory.GetFiles(Out));
        using ZipArchive archive = ZipFile.OpenRead(zip);
        // Entry names are normalised to forward slashes before comparing; the vault hierarchy
        // places both files under Designs.
        Assert.Equal(new[] { "Designs/Bracket.pdf", "Designs/Frame.iam" }, archive.Entries.Select(e => e.FullName.Replace('\\', '/')).OrderBy(n => n));
    }

    [Fact]
    public void AMissingPublicationIsQueuedAsAJob()
    {
        // Without a published PDF, the search finds nothing to pack, so the drawing can be queued
        // as a job.
        Open(published: false, "Bracket.idw");
        Run(main =>
            {
                TickPdfSettingAndSearch(main);
                Click(main, "tsBtnCreateJobs");
            },
            jobsDialog =>
            {
                Assert.Equal("Bracket.idw", Find<DataGridView>(jobsDialog, "dgv").Rows.Cast<DataGridViewRow>().Single().Cells[2].Value);
                Find<Button>(jobsDialog, "btnOk").PerformClick();
            });

        // The job is recorded in the data of the copied vault.
        WS.Job job = connection.WebServiceManager.Vault.Data.Jobs.Single();
        Assert.EndsWith("InventorPdfPublish", job.Typ);
        Assert.Contains(job.ParamArray, p => p.Val == "103");
    }

    [Fact]
    public void EntitiesAreAddedBySearchingTheVault()
    {
        Open(published: true, "Bracket.idw");
        Run(main => Click(main, "tsBtnAddGeneralEntities"),
            add =>
            {
                TextBox text = Find<TextBox>(add, "tbSearch");
                text.Text = "Plan";
                Find<Button>(add, "btnSearch").PerformClick();
                DataGridViewRow plan = Find<DataGridView>(add, "dgv").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal("Plan.dwg", plan.Cells[2].Value);
                // Ticking the check box in column 0 is what selects the found row for adding.
                plan.Cells[0].Value = true;
                Find<Button>(add, "btnOk").PerformClick();
            },
            main => Assert.NotNull(Row(main, "Plan.dwg")));

        // Added entities follow the selection given to Open, in that order.
        Assert.Equal(new[] { "Bracket.idw", "Plan.dwg" }, pag.PackAndGoEntities.Select(e => e.SourceEntity.ToString()));
    }

    [Fact]
    public void TheParentsOfTheSelectedEntityThatHavePublicationsAreAdded()
    {
        Open(published: true, "Bracket.ipt");
        Run(main =>
        {
            // The command acts on the selected grid rows, so the row is selected first.
            Find<DataGridView>(main, "dgv").Rows[0].Selected = true;
            Click(main, "tsBtnAddParentEntityOneLevel");
            Assert.NotNull(Row(main, "Bracket.idw"));
        });

        // The parent drawing is added after the selected part.
        Assert.Equal(new[] { "Bracket.ipt", "Bracket.idw" }, pag.PackAndGoEntities.Select(e => e.SourceEntity.ToString()));
    }

    [Fact]
    public void TheAttachmentsOfTheSelectedEntityAreAdded()
    {
        // Adds an attachment association to the copied vault before the core is built, so the
        // attachment command can find it.
        connection.WebServiceManager.Vault.Data.FileAssociations.Add(new WS.FileAssocLite { Id = 900, ParFileId = 103, CldFileId = 105, Typ = WS.AssociationType.Attachment });
        Open(published: true, "Bracket.idw");
        Run(main =>
        {
            Find<DataGridView>(main, "dgv").Rows[0].Selected = true;
            Click(main, "tsBtnAddAttachments");
            Assert.NotNull(Row(main, "Specification.docx"));
        });
    }

    [Fact]
    public void TheSearchNeedsATickedSettingAndACheckedEntity()
    {
        Open(published: true, "Bracket.idw");
        Run(main =>
        {
            // Searching with no publishing setting ticked leaves a single result explaining that.
            Click(main, "tsBtnSearch");
            Assert.Equal(Resources.HaveNotBeenCheckedAnyPublishingConfigurationInModule, pag.Result.ResultItems.Single().Message);

            Click(main, "tsBtnUncheckAllEntities");
            TickPdfSettingAndSearch(main);
            Assert.Equal(Resources.HaveNotBeenCheckedAnyEntitiesForProcessing, pag.Result.ResultItems.Single().Message);
            // With every entity unchecked, the search still runs but finds no publishing files.
            Assert.Empty(pag.PackAndGoEntities.Single().FoundedPublishingFiles);
        });
    }

    [Fact]
    public void AnExistingZipIsLeftAsItIsAndThePackingFails()
    {
        Open(published: true, "Bracket.idw");
        Directory.CreateDirectory(Out);
        // The default configuration's zip file name matches the name the packing will use.
        string zip = Path.Combine(Out, new PackAndGoConfiguration().ZipFileName);
        File.WriteAllText(zip, "old");

        Run(main =>
            {
                TickPdfSettingAndSearch(main);
                Click(main, "tsBtnPublishing");
            },
            publishing => FillInAndConfirm(publishing, PackAndGoPackageTypes.ZipPackage, Resources.FlatList));

        // The packing does not overwrite the existing zip.
        Assert.Equal("old", File.ReadAllText(zip));
        // The failure reaches the trace as an error message that names the zip path.
        Assert.Contains(messages, m => m.StartsWith("Error") && m.Contains(zip));
    }

    [Fact]
    public void ChangedOptionsAreSavedForTheVaultAndTheEntitiesMayBeGatheredAgain()
    {
        Open(published: true, "Bracket.idw");
        Run(main => Click(main, "tsmOptions"),
            options =>
            {
                // Rows are matched by the description text shown in column 0; column 2 takes the
                // child association level, also as its description.
                DataGridViewRow files = Find<DataGridView>(options, "dgv").Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.Equals(EntityClassIds.File.GetDescription()));
                files.Cells[2].Value = AssociationLevels.NoAssociations.GetDescription();
                Find<Button>(options, "btnOk").PerformClick();
            });

        // A fresh LocalConfiguration loaded from disk shows that the OK click saved the change.
        var saved = new LocalConfiguration();
        saved.Load();
        EntityAssociationsLevelsConfig files = saved.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs.Single(c => c.EntitClassId == EntityClassIds.File);
        Assert.Equal(AssociationLevels.NoAssociations, files.ChildAssociationLevel);
        // A question mentioning "reload" is asked after the options change, offering to gather the
        // entities again.
        Assert.Contains(messages, m => m.StartsWith("Question") && m.Contains("reload"));
    }

    /// <summary>
    /// The core for the files of the vault named, with the central configuration's PDF publishing
    /// of Inventor drawings into the "published" folder, where Bracket.pdf lies when published.
    /// </summary>
    private void Open(bool published, params string[] selection)
    {
        var core = new PublisherConfigurationCore(connection);
        // Non-interactive messages are written to the trace instead of waiting for an answer, so
        // no box blocks the message loop.
        Messages.Interactive = false;
        var fileTypes = new EntityTypeConfiguration(EntityClassIds.File);
        fileTypes.InventorPdfs.Add(new InventorPdfConfiguration
        {
            Id = 1,
            DisplayName = "PDF",
            Enable = true,
            TargetPublicationConfig = new PublishingOutSettingConfiguration { EnablePublishing = true, RootPath = Published, FolderStructure = TargetStructure.Flat },
        });
        // The configuration is set in memory, so publishing goes to the Published folder with the
        // flat structure, where Open writes Bracket.pdf.
        core.Config = new PublisherConfig { EntityTypesConfigs = { fileTypes } };
        Directory.CreateDirectory(Published);
        if (published)
        {
            File.WriteAllText(Path.Combine(Published, "Bracket.pdf"), "bracket");
        }
        // The names are looked up under $/Designs in the copied vault, and each file found becomes
        // one EntityItem.
        WS.File[] files = connection.WebServiceManager.DocumentService.FindLatestFilesByPaths(selection.Select(n => "$/Designs/" + n).ToArray());
        pag = new PackAndGoCore(core, files.Select(f => new EntityItem(new FileIteration(connection, f))).ToList(), EntityClassIds.File);
    }

    /// <summary>
    /// Opens the Pack and Go dialog; each step acts on the dialog then on top (a step that opens
    /// another dialog has the next step act on it). After the last step the dialogs are closed.
    /// </summary>
    private void Run(params Action<Form>[] steps)
    {
        // next is the index of the next step to run, and failure keeps the first exception a step
        // throws.
        int next = 0;
        Exception failure = null;
        // The forms whose step is still running: a dialog a step opened has closed, but the step
        // has not gone on yet.
        var busy = new List<Form>();
        // The handler fires at every idle of the modal loops, whichever dialog is currently
        // showing.
        EventHandler idle = (sender, e) =>
        {
            Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
            // The top form is skipped while its own step is still running; idle can fire inside a
            // nested dialog's loop before that step finishes.
            if (top == null || busy.Contains(top))
            {
                return;
            }
            // Once every step has run, one open form is closed at each idle until none is left and
            // ShowPackAndGoDialog returns.
            if (next == steps.Length)
            {
                top.Close();
                return;
            }
            busy.Add(top);
            try
            {
                // next is advanced before the step runs, so a dialog the step opens is handed the
                // following step.
                steps[next++](top);
            }
            catch (Exception ex)
            {
                failure ??= ex;
                // After a failure no further step runs, and the remaining forms are closed
                // instead.
                next = steps.Length;
            }
            finally
            {
                busy.Remove(top);
            }
        };
        Application.Idle += idle;
        try
        {
            // Blocks in the dialog's modal loop until the idle handler has closed every form.
            pag.ShowPackAndGoDialog();
        }
        finally
        {
            // Unhooking stops the steps from running on forms opened by later tests.
            Application.Idle -= idle;
        }
        if (failure != null)
        {
            // Rethrown only after the dialogs are closed, so the test fails with the step's own
            // exception.
            throw failure;
        }
    }

    /// <summary>Enables the PDF module, ticks its setting and clicks Search.</summary>
    private static void TickPdfSettingAndSearch(Form main)
    {
        PublishingModuleControl pdf = All(main).OfType<PublishingModuleControl>().Single();
        Find<CheckBox>(pdf, "chbEnablePublishingModule").Checked = true;
        // The setting's check box is the only one in the module control that carries a Tag.
        All(pdf).OfType<CheckBox>().Single(c => c.Tag != null).Checked = true;
        Click(main, "tsBtnSearch");
    }

    /// <summary>Types the root path, chooses the path structure and package type, and clicks OK.</summary>
    private void FillInAndConfirm(Form publishing, PackAndGoPackageTypes packageType, string pathStructure)
    {
        TextBox rootPath = Find<TextBox>(publishing, "tbRoot");
        // The root path is typed while its box has focus, and focus then moves to the path combo
        // box, as when a user tabs between the two.
        rootPath.Focus();
        rootPath.Text = Out;
        Find<ComboBox>(publishing, "cbPathModeSetting").Focus();
        Find<ComboBox>(publishing, "cbPathModeSetting").SelectedItem = pathStructure;
        Find<ComboBox>(publishing, "cbTypeOfPackage").SelectedItem = packageType.GetDescription();
        Find<Button>(publishing, "btnOk").PerformClick();
    }

    private static DataGridViewRow Row(Form main, string entity) =>
        Find<DataGridView>(main, "dgv").Rows.Cast<DataGridViewRow>().SingleOrDefault(r => entity.Equals(r.Cells[2].Value));

    /// <summary>
    /// Copies files and subfolders recursively; it throws if a target file already exists.
    /// </summary>
    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        Directory.GetFiles(from).ToList().ForEach(f => File.Copy(f, Path.Combine(to, Path.GetFileName(f))));
        Directory.GetDirectories(from).ToList().ForEach(d => Copy(d, Path.Combine(to, Path.GetFileName(d))));
    }

    private static void Click(Form form, string item) =>
        All(form).OfType<ToolStrip>().SelectMany(t => Items(t.Items)).Single(i => i.Name == item).PerformClick();

    private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items) =>
        items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? Items(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));

    private static IEnumerable<Control> All(Control control) =>
        control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static T Find<T>(Control control, string name) where T : Control =>
        All(control).OfType<T>().Single(c => c.Name == name);

    /// <summary>Keeps the messages the dialogs show (written to the trace when no one answers).</summary>
    private class MessageListener : TraceListener
    {
        private readonly List<string> messages;

        public MessageListener(List<string> messages) => this.messages = messages;

        /// <summary>
        /// Write and WriteLine both store the whole message as one entry, which the tests search by
        /// its prefix and contents.
        /// </summary>
        public override void Write(string message) => messages.Add(message);

        public override void WriteLine(string message) => messages.Add(message);
    }
}
