using System.Windows.Controls;

namespace Ixsato.UI.WPF.Controls
{
    /// <summary>
    /// Tree view of the add-ins' windows; it keeps the TreeView style.
    /// </summary>
    public class FlatTreeView : TreeView
    {
    }
}
