/*
 * Adds a published-files detail tab for item selections. It mirrors the file tab, except that the
 * selected item is resolved through ItemServices by its id before the shared base logic displays
 * its published files. Errors are shown in a message box with the item's label.
 */
using System;
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.WebServices;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using ADSK = Autodesk.DataManagement.Client.Framework;
using static Ixsato.VaultPublisherConfiguration.Properties.Resources;

namespace Ixsato.VaultPublisherConfiguration.TabView
{
    public class ItemTabView : BaseTabView
    {
        internal override DetailPaneTab GetTabVieDefinition()
        {
            // The tab id ends in ".ItemTab", so it differs from the file tab. Its
            // SelectionTypeId.Item makes the pane show the tab for items.
            var tab = new DetailPaneTab($"{PublisherConfigurationCore.InternalAppNameStatic}.ItemTab", Properties.Resources.PublishedFiles, SelectionTypeId.Item, typeof(TabViewControl));
           tab.SelectionChanged += new EventHandler<SelectionChangedEventArgs>(this.EntitySelectionChanged);
            return tab;
        }
        public override void EntitySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
            // Returns without a lookup when nothing is selected or no connection exists.
            if (((ICustomUIEventContext)e.Context)?.SelectedObject == null || ((ICustomUIEventContext)e.Context)?.Application.Connection == null)
            {
                return;
            }

            try
            {
                // Unlike the file tab, this line accesses VPCCore directly; an exception here is
                // caught below and shown.
                var item = VPCCore.ItemServices.GetEntityItemByEntityId(((ICustomUIEventContext)e.Context).SelectedObject.Id);
                ShowPublishedFilesByEntity(item, ((ICustomUIEventContext)e.Context)?.UserControl);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(ErrorDisplayingPublishedFilesForTheEntity, $"{((ICustomUIEventContext)e.Context).SelectedObject.Label} - Show published files", ex.Message), "");
            }
        }
    }
}
