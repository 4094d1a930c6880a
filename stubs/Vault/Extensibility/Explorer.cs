// Stand-in for Autodesk.Connectivity.Explorer.Extensibility (the Vault Explorer add-in interface): the
// detail tab, selection and context types the project's code uses, written from its callers.
using System;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Autodesk.Connectivity.Explorer.Extensibility
{
    public class SelectionTypeId
    {
        public SelectionTypeId(string entityClassId) { EntityClassId = entityClassId; }
        public string EntityClassId { get; }

        public static SelectionTypeId File { get; } = new SelectionTypeId("FILE");
        public static SelectionTypeId Item { get; } = new SelectionTypeId("ITEM");
        public static SelectionTypeId Folder { get; } = new SelectionTypeId("FLDR");
        public static SelectionTypeId ChangeOrder { get; } = new SelectionTypeId("CO");

        public override string ToString() => EntityClassId;
    }

    public interface ISelection
    {
        long Id { get; }
        string Label { get; }
        SelectionTypeId TypeId { get; }
    }

    public interface IApplication
    {
        Connection Connection { get; }
    }

    public interface ICustomUIEventContext
    {
        ISelection SelectedObject { get; }
        IApplication Application { get; }
        UserControl UserControl { get; }
    }

    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(object context) { Context = context; }
        public object Context { get; }
    }

    /// <summary>A tab of the detail pane, shown for selections of one type, holding a control of the given type.</summary>
    public class DetailPaneTab
    {
        public DetailPaneTab(string tabId, string label, SelectionTypeId selectionType, Type controlType)
        {
            TabId = tabId;
            Label = label;
            SelectionType = selectionType;
            ControlType = controlType;
        }

        public string TabId { get; }
        public string Label { get; }
        public SelectionTypeId SelectionType { get; }
        public Type ControlType { get; }

        public event EventHandler<SelectionChangedEventArgs> SelectionChanged;

        /// <summary>Raised by the host when the selection changes while the tab is shown.</summary>
        public void OnSelectionChanged(object sender, SelectionChangedEventArgs e) => SelectionChanged?.Invoke(sender, e);
    }
}
