/*
 * Two options for a panel interaction: Dismiss or KeepAlive.
 */
namespace Ixsato.Revit.UI.DockablePanel
{
    public enum PanelInteractionType
    {
        Dismiss,
        KeepAlive
    }
}
