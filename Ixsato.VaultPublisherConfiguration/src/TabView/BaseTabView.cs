/*
 * Shared base for the published-files detail tabs. Each subclass builds its DetailPaneTab, handles
 * the selection event, resolves the selected object to an EntityItem and passes it to
 * ShowPublishedFilesByEntity. That method collects the published files of every publishing entity
 * that passes the compliance filter and hands them to the tab's TabViewControl. VPCCore must be
 * set before selection events arrive, because the lookups and the control both use it.
 */
using System.Collections.Generic;
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.WebServices;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using ADSK = Autodesk.DataManagement.Client.Framework;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using static Ixsato.VaultPublisherConfiguration.Properties.Resources;

namespace Ixsato.VaultPublisherConfiguration.TabView
{
    public abstract class BaseTabView :  IVaultPublisherTabView
    {
       #region Methods

        internal abstract DetailPaneTab GetTabVieDefinition();

        public abstract void EntitySelectionChanged(object sender, SelectionChangedEventArgs e);

        internal void ShowPublishedFilesByEntity( EntityItem ei, UserControl userControl)
        {
            // Nothing is shown when no entity was resolved or the pane has no control.
            if (ei == null || userControl == null)
            {
                return;
            }
            // Only a TabViewControl is filled; any other control type is ignored.
            if (userControl is TabViewControl statusControl)
            {
                statusControl.Clear();
                statusControl.VPCCore = this.VPCCore;
                var publishingEntity = this.VPCCore.PublishingEntityServices.GetPublishingEntitiesByVdfEntity(ei, null, null);
                publishingEntity = this.VPCCore.PublishingEntityServices.ExcludeNoncompliantPublications(publishingEntity, true);

                List<PublishFile> pfs = [];
                // A null or empty result leaves PublishedFiles unassigned. Otherwise the files of
                // all remaining entities are flattened into one list; two entities with 2 and 3
                // files give 5 entries.
                if (publishingEntity?.Count > 0)
                {
                    publishingEntity.ForEach(pe =>
                    {
                        pfs.AddRange(pe.PublishedFiles);
                    });

                    statusControl.PublishedFiles = pfs;
                }

                statusControl.ShowPublishedFilesByEntity(ei);
            }
        }

        public DetailPaneTab GetTabView => GetTabVieDefinition();

        public PublisherConfigurationCore VPCCore {  get; set; }

        #endregion
    }
}
