/*
 * Adds a published-files detail tab for file selections. When the selection changes, the selected
 * file is looked up by its master id and shown through the shared base logic. Any failure is
 * reported in a message box that names the selected object.
 */
using System;
using Autodesk.Connectivity.Explorer.Extensibility;
using Autodesk.Connectivity.WebServices;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using ADSK = Autodesk.DataManagement.Client.Framework;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using static Ixsato.VaultPublisherConfiguration.Properties.Resources;

namespace Ixsato.VaultPublisherConfiguration.TabView
{
    public class FileTabView : BaseTabView
    {
        internal override DetailPaneTab GetTabVieDefinition()
        {
            // The tab id is the app name plus ".FileTab" and must stay distinct from the item
            // tab's id. Both tabs use the same title and control type.
            var tab =new DetailPaneTab($"{PublisherConfigurationCore.InternalAppNameStatic}.FileTab", Properties.Resources.PublishedFiles, SelectionTypeId.File, typeof(TabViewControl));
            tab.SelectionChanged += new EventHandler<SelectionChangedEventArgs>(this.EntitySelectionChanged);
            return tab;
        }
        public override void EntitySelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
            // Returns quietly when nothing is selected or there is no connection, so no lookup
            // runs.
            if (((ICustomUIEventContext)e.Context)?.SelectedObject == null || ((ICustomUIEventContext)e.Context)?.Application.Connection == null)
            {
                return;
            }

            try
            {
                // The selected object's Id is treated as a master id. If VPCCore is null, ei
                // becomes null and the base method shows nothing.
                EntityItem ei = VPCCore?.FileServices.GetFileEntityByEntityId(((ICustomUIEventContext)e.Context).SelectedObject.Id, FileIdTypes.MasterId) ;
                ShowPublishedFilesByEntity(ei, ((ICustomUIEventContext)e.Context)?.UserControl);
            }
            catch (Exception ex)
            {
                // The message includes the selected object's label and the exception text, so the
                // user can see which selection failed.
                Messages.ShowErrorMessageBox(string.Format(ErrorDisplayingPublishedFilesForTheEntity, $"{((ICustomUIEventContext)e.Context).SelectedObject.Label} - Show published files", ex.Message), "");
            }
            
        }
    }
}
