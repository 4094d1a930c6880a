/*
 * Base WPF user control for a Revit dockable pane. It gets the Revit application service when it
 * is constructed. Show, IsShown and Hide pass through to the pane registered under PanelId, which
 * is looked up on first use and then reused.
 */
using Autodesk.Revit.UI;
using Ixsato.Core;
using Ixsato.Revit.Services;
using System;
using System.Windows.Controls;

namespace Ixsato.Revit.UI.DockablePanel
{
    public class RevitDockablePanel : UserControl
    {
        DockablePane _dockablePane;
        IRevitApplicationService _revitApplicationService;

        public RevitDockablePanel()
        {
            // Construction fails right away, rather than at the first Show, when the service
            // lookup yields null.
            _revitApplicationService = ServiceManager.GetService<IRevitApplicationService>() ??
                                throw new InvalidOperationException("IRevitApplicationService is'nt initialized");
        }

        internal DockablePane DockablePane
        {
            get
            {
                // The lookup is deferred and cached, so PanelId must be set before the first Show,
                // IsShown or Hide. Changing PanelId after that keeps the old pane.
                if (_dockablePane == null)
                    _dockablePane = _revitApplicationService.UIApplication.GetDockablePane(new DockablePaneId(PanelId));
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
