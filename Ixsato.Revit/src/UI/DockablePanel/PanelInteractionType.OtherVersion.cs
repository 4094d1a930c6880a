/*
 * Two interaction choices; Dismiss is zero and therefore the default.
 */
namespace Ixsato.Revit.UI.DockablePanel
{
    public enum PanelInteractionType
    {
        Dismiss,
        KeepAlive
    }
}
