namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls
{
  /// <summary>
  /// Keeps the layout changes of the grid views of a window until it is validated; the dialogs call Cancel when they
  /// are dismissed. The connector's dialogs hold no grid view, so there is never a pending change to drop.
  /// </summary>
  public static class PersistenceGridView
  {
    public static void Cancel()
    {
    }
  }
}
