/*
 * Hosts a WPF user control inside a Revit dockable pane. The constructor fetches the application
 * service from the service locator, and Show, IsShown and Hide all act on the pane that is looked
 * up by PanelId.
 */
using Ixsato.Core;
using Ixsato.Revit.Services;
using Autodesk.Revit.UI;
using System;
using System.Windows.Controls;

namespace Ixsato.Revit.UI.DockablePanel
{
    // The user control for the dockable panel.
    public class RevitDockablePanel : UserControl
    {
        private readonly IRevitApplicationService _revitApplicationService;
        private DockablePane _dockablePane;

        public RevitDockablePanel()
        {
            _revitApplicationService = ServiceManager.GetService<IRevitApplicationService>()
                        ?? throw new InvalidOperationException("IRevitApplicationService is'nt initialized");
        }
        /// <summary>
        /// The pane is looked up on first use and cached. PanelId must therefore be set before
        /// Show, IsShown or Hide is first called, and changing PanelId afterwards leaves the cached
        /// pane unchanged.
        /// </summary>
        internal DockablePane DockablePane
        {
            get
            {
                if (_dockablePane == null)
                {
                    _dockablePane = _revitApplicationService.UIApplication.GetDockablePane(new DockablePaneId(PanelId));
                }
                return _dockablePane;
            }
        }

        public Guid PanelId { get; internal set; }

        public void Show()
        {
            DockablePane.Show();
        }

        public bool IsShown()
        {
            return DockablePane.IsShown();
        }

        public void Hide()
        {
            DockablePane.Hide();
        }

    }
}
