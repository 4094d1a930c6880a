using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Connectivity.Explorer.Extensibility;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.TabView;

namespace Ixsato.Publisher4VLT
{
    /// <summary>
    /// The Vault Explorer extension of the publisher: on sign-in it creates the publisher for the
    /// connection, and it offers the configuration dialog, the queueing of publishing jobs, Pack and
    /// Go, and the published-files tabs of files and items, as the central configuration shows them
    /// per entity type.
    /// </summary>
    public class VaultPublisherExtension : IExplorerExtension
    {
        public const string ConfigureCommandId = "Publisher4VLT.Configure";
        public const string PublishCommandId = "Publisher4VLT.Publish";
        public const string PackAndGoCommandId = "Publisher4VLT.PackAndGo";

        private readonly List<IVaultPublisherTabView> tabViews = new List<IVaultPublisherTabView>();

        /// <summary>The publisher of the signed-in connection (null while signed out).</summary>
        public PublisherConfigurationCore VPCCore { get; private set; }

        public void OnStartup(IApplication application)
        {
        }

        public void OnLogOn(IApplication application)
        {
            VPCCore = new PublisherConfigurationCore(application.Connection, InitializationApplications.VaultExplorer);
            tabViews.ForEach(t => t.VPCCore = VPCCore);
        }

        public void OnLogOff(IApplication application)
        {
            VPCCore = null;
            tabViews.ForEach(t => t.VPCCore = null);
        }

        public void OnShutdown(IApplication application)
        {
        }

        public IEnumerable<CommandSite> CommandSites()
        {
            var configure = new CommandItem(ConfigureCommandId, PublisherConfigurationCore.AppNameStatic + " - " + VaultPublisherConfiguration.Properties.Resources.CommonControls_Configuration);
            configure.Execute += (s, e) => Run(Configure);

            CommandItem SelectionCommand(string id, string label, Action<List<EntityItem>, EntityClassIds> action)
            {
                var command = new CommandItem(id, label) { NavigationTypes = new[] { SelectionTypeId.File, SelectionTypeId.Item }, MultiSelectEnabled = true };
                command.Execute += (s, e) => Run(() =>
                {
                    var selection = e.Context.CurrentSelectionSet.ToList();
                    var classId = selection.Any(x => x.TypeId.EntityClassId == SelectionTypeId.Item.EntityClassId) ? EntityClassIds.Item : EntityClassIds.File;
                    action(GetEntityItems(selection), classId);
                });
                return command;
            }

            var sites = new List<CommandSite> { new CommandSite("Publisher4VLT.ToolsMenu", PublisherConfigurationCore.AppNameStatic) { Location = CommandSiteLocation.ToolsMenu } };
            sites[0].AddCommand(configure);
            foreach (var (entityClassId, location) in new[] { (EntityClassIds.File, CommandSiteLocation.FileContextMenu), (EntityClassIds.Item, CommandSiteLocation.ItemContextMenu) })
            {
                var site = new CommandSite("Publisher4VLT." + location, PublisherConfigurationCore.AppNameStatic) { Location = location };
                if (Shows(entityClassId, c => c.ShowJobPublishCommand)) site.AddCommand(SelectionCommand(PublishCommandId, "Publish", (eis, _) => QueuePublishingJobs(eis)));
                if (Shows(entityClassId, c => c.ShowPackAndGoCommand)) site.AddCommand(SelectionCommand(PackAndGoCommandId, "Pack and Go", PackAndGo));
                if (site.Commands.Any()) sites.Add(site);
            }
            return sites;
        }

        public IEnumerable<DetailPaneTab> DetailTabs()
        {
            var factory = new VaultPublisherTabViewFactory();
            tabViews.Clear();
            tabViews.AddRange(new[] { EntityClassIds.File, EntityClassIds.Item }.Where(e => Shows(e, c => c.ShowTabOfPublishedFiles)).Select(factory.GetTabViewByEntityClassId));
            tabViews.ForEach(t => t.VPCCore = VPCCore);
            return tabViews.Select(t => t.GetTabView).ToList();
        }

        /// <summary>
        /// Whether a command or tab of an entity class is shown: the class must be publishable (items
        /// only on Vault Professional) and its configuration must show it. Before sign-in all are.
        /// </summary>
        private bool Shows(EntityClassIds entityClassId, Func<PublishCommandConfiguration, bool> shown) =>
            VPCCore == null || (VPCCore.IsEntityClassIdPublishable(entityClassId)
                                && VPCCore.Config.EntityTypesConfigs.Any(c => c.EntityClassId == entityClassId && shown(c.PublishCommandConfig)));

        /// <summary>
        /// Opens the configuration dialog on the central configuration; OK saves it back to the
        /// vault (for administrators), and the configuration and its pages are read again when next used.
        /// </summary>
        public void Configure()
        {
            using (var form = new ConfigForm(VPCCore, EntityClassIds.NA))
            {
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                VPCCore.CentralConfigurationIOServices.SaveConfiguration(form.GetValues());
            }
            VPCCore.Config = null;
            VPCCore.ConfigControls = null;
        }

        /// <summary>Queues the publishing jobs the configuration gives for the selected files or items.</summary>
        public void QueuePublishingJobs(List<EntityItem> eis)
        {
            VPCCore.JobServices.CreatePublishingJobs(eis);
            Messages.ShowInfoMessageBox(VPCCore.JobServices.ResultMessage, PublisherConfigurationCore.AppNameStatic);
        }

        /// <summary>Opens Pack and Go for the selection.</summary>
        public void PackAndGo(List<EntityItem> eis, EntityClassIds entityClassId)
        {
            new PackAndGo.PackAndGoCore(VPCCore, eis, entityClassId).ShowPackAndGoDialog();
        }

        /// <summary>The selected files (selected by master id) and items (by revision id).</summary>
        public List<EntityItem> GetEntityItems(IEnumerable<ISelection> selection) =>
            selection.Select(s => s.TypeId.EntityClassId == SelectionTypeId.Item.EntityClassId
                    ? VPCCore.ItemServices.GetEntityItemByEntityId(s.Id)
                    : VPCCore.FileServices.GetFileEntityByEntityId(s.Id, FileIdTypes.MasterId))
                .Where(ei => ei != null).ToList();

        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, PublisherConfigurationCore.AppNameStatic);
            }
        }
    }
}
