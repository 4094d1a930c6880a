/*
 * Builds an isolated vault for one test. The sample vault folder is copied to a fresh temporary
 * folder, and environment variables point fonts, documents, temp files, the AutoCAD install path
 * and the workspace into that folder. The extension is then started and logged on the way Vault
 * Explorer does it. The class is both the IApplication given to the extension and the
 * IJobProcessorServices given to the job handler, so queueing (Publish) and running (Run) share
 * one connection and one vault. Environment variables are process-wide, so each new instance
 * repoints them for all code that runs after it.
 */
using System.Windows.Forms;
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.Publisher4VLT.Tests;

/// <summary>
/// A copy of the sample vault (stubs/Vault/SampleVault) signed in to by a user, with the extension
/// started as Vault Explorer starts it. Local settings, temporary files and results go to a
/// temporary folder.
/// </summary>
internal sealed class TestVault : IApplication, IJobProcessorServices
{
    /// <summary>
    /// Walks up from the test binaries to the folder that holds Enterprise.sln; the sample vault
    /// and the AutoCAD console folders are found relative to it.
    /// </summary>
    private static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

    public TestVault(string user = "Administrator", string edition = null)
    {
        // A new GUID-named folder for each instance keeps the tests' copies of the vault apart.
        Folder = Path.Combine(Path.GetTempPath(), "p4v-tests", Guid.NewGuid().ToString("N"));
        Copy(Path.Combine(Root, "stubs", "Vault", "SampleVault"), Path.Combine(Folder, "vault"));
        var fonts = Directory.CreateDirectory(Path.Combine(Folder, "fonts")).FullName;
        // Copies the first DejaVuSans.ttf found under /usr/share/fonts as "DejaVu Sans.ttf". If no
        // such file is installed, indexing the empty result throws and the constructor fails.
        System.IO.File.Copy(Directory.GetFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories)[0], Path.Combine(fonts, "DejaVu Sans.ttf"));
        Environment.SetEnvironmentVariable("IXSATO_FONTS", fonts);
        Environment.SetEnvironmentVariable("VPC_COMMON_DOCUMENTS", Path.Combine(Folder, "documents"));
        Environment.SetEnvironmentVariable("VPC_TEMP", Path.Combine(Folder, "temp"));
        // The AutoCAD install path points at the built console folder under the solution root.
        Environment.SetEnvironmentVariable(AutoCadPdfSpecificConfiguration.AutoCadInstallPathVariable, Path.Combine(Root, "stubs", "AutoCAD", "AcCoreConsole", "bin", "Debug"));
        Environment.SetEnvironmentVariable("VAULT_WORKSPACE", Path.Combine(Folder, "workspace"));
        // Signs in with an empty password; the user decides which permissions the tests get.
        Connection = FolderVault.LogIn(Path.Combine(Folder, "vault"), user, "");
        // The edition override is applied before OnStartup and OnLogOn, so the extension never
        // sees the sample vault's own edition.
        if (edition != null) Vault.Data.Edition = edition;
        Extension.OnStartup(this);
        Extension.OnLogOn(this);
        Messages.Interactive = false;
    }

    public string Folder { get; }
    public Connection Connection { get; }
    public FolderVault Vault => Connection.WebServiceManager.Vault;
    public VaultPublisherExtension Extension { get; } = new();
    /// <summary>
    /// A new Inventor server object for each vault; the job handler receives it as the Job
    /// Processor's Inventor object.
    /// </summary>
    public object InventorObject { get; } = new Inventor.InventorServerClass();

    /// <summary>Points the configuration's out-of-vault targets at a folder of the test and saves it.</summary>
    public string RedirectOutput()
    {
        string output = Path.Combine(Folder, "published");
        var config = Extension.VPCCore.Config;
        // Sets RootPath to the test's published folder on every module of every entity type that
        // has an out-of-vault target; modules without one are dropped by the null filter.
        config.EntityTypesConfigs.SelectMany(e => e.AllPublishingModuleConfigurations).Select(c => c.PublishingOutConfig).Where(c => c != null).ToList().ForEach(c => c.RootPath = output);
        // Saving makes the new paths reach anything that reads the stored configuration, not just
        // this in-memory copy.
        Extension.VPCCore.CentralConfigurationIOServices.SaveConfiguration(config);
        return output;
    }

    /// <summary>A file by name (selected by master id), or an item as ITEM:&lt;number&gt; (by revision id).</summary>
    public ISelection Select(string name)
    {
        // "ITEM:" has five characters, so Substring(5) is the item number. Last takes the newest
        // row for that number, and that row's Id becomes the selection id.
        if (name.StartsWith("ITEM:"))
        {
            var item = Vault.Data.Items.Last(i => i.ItemNum == name.Substring(5));
            return new Selection(item.Id, item.ItemNum, SelectionTypeId.Item);
        }
        // Files are matched by name among the latest versions; First throws if no file has that
        // name.
        var file = Vault.LatestFiles.First(f => f.Name == name);
        return new Selection(file.MasterId, file.Name, SelectionTypeId.File);
    }

    /// <summary>Queues the publishing jobs of the selection, then runs each queued job through the job handler.</summary>
    public List<(string Type, JobOutcome Outcome, string Message)> Publish(params string[] names)
    {
        // Select is applied to the names in order, so jobs queue in the order the names are given.
        Extension.QueuePublishingJobs(Extension.GetEntityItems(names.Select(Select)));
        return Run();
    }

    /// <summary>Runs each queued job through the job handler, as the Job Processor does.</summary>
    public List<(string Type, JobOutcome Outcome, string Message)> Run()
    {
        var handler = new PublishingJobHandler();
        // Jobs run in queue order, and each result is paired with its job type. An exception
        // becomes a Failure with its message, so one failing job does not stop the rest.
        return Vault.Data.Jobs.Select(j =>
        {
            try
            {
                // Job wraps the stored VaultJob as the IJob the handler expects.
                return (j.Typ, handler.Execute(this, new Job(j)), (string)null);
            }
            catch (Exception ex)
            {
                return (j.Typ, JobOutcome.Failure, ex.Message);
            }
        }).ToList();
    }

    /// <summary>Runs a dialog; when it has been shown, presses its OK button if it is enabled, else closes it.</summary>
    public static void Answer(Action showDialog)
    {
        // A WinForms timer ticks on the UI thread's message loop, so it fires every 300 ms while
        // the modal dialog that showDialog opens is running.
        using var timer = new System.Windows.Forms.Timer { Interval = 300 };
        timer.Tick += (s, e) =>
        {
            // The last visible open form is taken as the dialog. Until one is shown, the tick
            // returns and the timer keeps running.
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            if (form == null) return;
            // Stopping the timer before acting answers the dialog only once.
            timer.Stop();
            // Controls searches nested controls, so an OK button inside panels is found. If OK is
            // missing or disabled, the dialog is closed instead.
            var ok = Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
            if (ok != null && ok.Enabled) ok.PerformClick(); else form.Close();
        };
        timer.Start();
        showDialog();
    }

    /// <summary>
    /// Depth-first: each control is followed by all of its descendants.
    /// </summary>
    private static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

    /// <summary>
    /// TrimEnd removes a trailing separator, so GetDirectoryName returns the parent folder and not
    /// the same folder again.
    /// </summary>
    private static string FindRoot(string dir) => System.IO.File.Exists(Path.Combine(dir, "Enterprise.sln")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar))!);

    /// <summary>
    /// Copies files and subfolders recursively without overwriting; the target is a fresh folder,
    /// so no file exists there yet.
    /// </summary>
    private static void Copy(string from, string to)
    {
        Directory.CreateDirectory(to);
        foreach (var file in Directory.GetFiles(from)) System.IO.File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
        foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
    }

    internal sealed class Selection(long id, string label, SelectionTypeId type) : ISelection
    {
        public long Id => id;
        public string Label => label;
        public SelectionTypeId TypeId => type;
    }

    internal sealed class Context(ISelection selection, IApplication application, UserControl control) : ICustomUIEventContext
    {
        public ISelection SelectedObject => selection;
        public IApplication Application => application;
        public UserControl UserControl => control;
    }

    private sealed class Job(VaultJob job) : IJob
    {
        public long Id => job.Id;
        public string JobType => job.Typ;
        public string Description => job.Descr;
        public int Priority => job.Priority;
        /// <summary>
        /// ToDictionary throws if a job has two parameters with the same name.
        /// </summary>
        public IDictionary<string, string> Params { get; } = job.ParamArray.ToDictionary(p => p.Name, p => p.Val);
    }
}
