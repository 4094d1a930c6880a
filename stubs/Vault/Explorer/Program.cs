// Stand-in for Vault Explorer, the host program of Explorer extensions: it plays the host's part and no
// more. It signs in to a vault kept in a folder, loads the extensions of the given assemblies, prints
// their commands and detail tabs, runs a command by id or label on a selection, or shows a detail
// tab for a selection. With --ok or --close it answers the dialogs it shows (presses OK where it is
// enabled, else closes them) so it can run unattended.
//
//   VaultExplorer.exe --extension <dll> [--vault <folder>] [--user <name>] [--password <pwd>]
//                     [--select FILE:<name> | ITEM:<number> ...] [--run <command>] [--tab <tab>]
//                     [--ok | --close] [--wait <ms>]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Autodesk.Connectivity.Explorer
{
    internal static class Program
    {
        private sealed class Host : IApplication
        {
            public Connection Connection { get; set; }
        }

        private sealed class Selection : ISelection
        {
            public long Id { get; set; }
            public string Label { get; set; }
            public SelectionTypeId TypeId { get; set; }
        }

        private sealed class Context : ICommandContext, ICustomUIEventContext
        {
            public IEnumerable<ISelection> CurrentSelectionSet { get; set; }
            public ISelection SelectedObject => CurrentSelectionSet.FirstOrDefault();
            public IApplication Application { get; set; }
            public UserControl UserControl { get; set; }
        }

        [STAThread]
        private static int Main(string[] args)
        {
            var options = new HostArguments(args);

            try
            {
                Application.EnableVisualStyles();
                var host = new Host { Connection = FolderVault.LogIn(options.Option("--vault"), options.Option("--user", "Administrator"), options.Option("--password", string.Empty)) };
                Console.WriteLine($"Signed in to vault '{host.Connection.Vault}' as {host.Connection.UserName}.");

                var extensions = options.LoadExtensions<IExplorerExtension>();
                var commands = new List<CommandItem>();
                var tabs = new List<DetailPaneTab>();
                foreach (var extension in extensions)
                {
                    extension.OnStartup(host);
                    extension.OnLogOn(host);
                    foreach (var site in extension.CommandSites() ?? new CommandSite[0])
                    {
                        Console.WriteLine($"Command site {site.Id} ({site.Location}): {site.Label}");
                        site.Commands.ForEach(c => Console.WriteLine($"  command {c.Id}: {c.Label}"));
                        commands.AddRange(site.Commands);
                    }
                    foreach (var tab in extension.DetailTabs() ?? new DetailPaneTab[0])
                    {
                        Console.WriteLine($"Detail tab {tab.TabId} ({tab.SelectionType}): {tab.Label}");
                        tabs.Add(tab);
                    }
                }

                var selection = options.Values("--select").Select(s => Select(host.Connection, s)).ToList();
                var context = new Context { CurrentSelectionSet = selection, Application = host };
                string answer = options.Has("--ok") ? "ok" : options.Has("--close") ? "close" : null;
                int wait = int.Parse(options.Option("--wait", "1500"));

                string run = options.Option("--run");
                if (run != null)
                {
                    var command = commands.FirstOrDefault(c => c.Id == run || string.Equals(c.Label, run, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"No command '{run}'.");
                    using (AnswerDialogs(answer, wait))
                    {
                        command.OnExecute(host, new CommandItemEventArgs(context));
                    }
                    Console.WriteLine($"Command {command.Id} done.");
                }

                string tabName = options.Option("--tab");
                if (tabName != null)
                {
                    var tab = tabs.FirstOrDefault(t => (t.TabId == tabName || string.Equals(t.Label, tabName, StringComparison.OrdinalIgnoreCase)) && (selection.Count == 0 || t.SelectionType.EntityClassId == selection[0].TypeId.EntityClassId))
                              ?? throw new ArgumentException($"No tab '{tabName}' for the selection.");
                    ShowTab(tab, context, answer, wait);
                }

                extensions.ForEach(e => { e.OnLogOff(host); e.OnShutdown(host); });
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>A selection given as FILE:&lt;file name&gt; (selected by master id) or ITEM:&lt;item number&gt; (by revision id).</summary>
        private static ISelection Select(Connection connection, string text)
        {
            var vault = connection.WebServiceManager.Vault;
            string[] parts = text.Split(new[] { ':' }, 2);
            if (parts.Length == 2 && parts[0].Equals("ITEM", StringComparison.OrdinalIgnoreCase))
            {
                var item = vault.Data.Items.Where(i => i.ItemNum == parts[1] && !i.Locked).OrderBy(i => i.VerNum).LastOrDefault() ?? throw new ArgumentException($"No item '{parts[1]}'.");
                return new Selection { Id = item.Id, Label = item.ItemNum, TypeId = SelectionTypeId.Item };
            }
            string name = parts.Length == 2 ? parts[1] : parts[0];
            var file = vault.LatestFiles.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)) ?? throw new ArgumentException($"No file '{name}'.");
            return new Selection { Id = file.MasterId, Label = file.Name, TypeId = SelectionTypeId.File };
        }

        /// <summary>Shows the tab's control in a window for the selection, as the detail pane does, and prints the grids it shows.</summary>
        private static void ShowTab(DetailPaneTab tab, Context context, string answer, int wait)
        {
            var control = (UserControl)Activator.CreateInstance(tab.ControlType);
            control.Dock = DockStyle.Fill;
            context.UserControl = control;
            using (var form = new Form { Text = tab.Label, Width = 900, Height = 400 })
            {
                form.Controls.Add(control);
                form.Shown += (s, e) => tab.OnSelectionChanged(form, new SelectionChangedEventArgs(context));
                using (AnswerDialogs(answer, wait))
                {
                    form.ShowDialog();
                }
                foreach (var grid in Controls(control).OfType<DataGridView>())
                {
                    Console.WriteLine($"{tab.Label} of {context.SelectedObject?.Label}: {grid.Rows.Count} row(s)");
                    foreach (DataGridViewRow row in grid.Rows)
                        Console.WriteLine("  " + string.Join(" | ", row.Cells.Cast<DataGridViewCell>().Where(c => !(c is DataGridViewImageCell)).Select(c => Convert.ToString(c.FormattedValue))));
                }
            }
        }

        private static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>
        /// While the command runs, answers each window that has been shown for the given time:
        /// prints it, then presses its OK (accept) button when "ok" is asked and it is enabled,
        /// else closes it. Without an answer the windows wait for the user.
        /// </summary>
        private static IDisposable AnswerDialogs(string answer, int wait)
        {
            var timer = new Timer { Interval = 200 };
            if (answer == null) return timer;
            var seen = new Dictionary<Form, DateTime>();
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    if (!seen.ContainsKey(form)) seen[form] = DateTime.Now;
                    if ((DateTime.Now - seen[form]).TotalMilliseconds < wait || Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Owner == form)) continue;
                    string text = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string))
                                      .Select(f => f.GetValue(form) as string).Where(t => !string.IsNullOrEmpty(t)).OrderByDescending(t => t.Length).FirstOrDefault();
                    Console.WriteLine($"Window '{form.Text}' ({form.GetType().Name}){(text != null && form.GetType().Name.Contains("MessageBox") ? ": " + text : string.Empty)}");
                    var ok = form.AcceptButton as Button ?? Controls(form).OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.OK);
                    if (answer == "ok" && ok != null && ok.Enabled)
                    {
                        Console.WriteLine($"  pressed {ok.Text}");
                        ok.PerformClick();
                    }
                    else
                    {
                        Console.WriteLine(answer == "ok" ? "  OK is not enabled: closed" : "  closed");
                        form.Close();
                    }
                    seen.Remove(form);
                    break;
                }
            };
            timer.Start();
            return timer;
        }
    }
}
