// Stand-in for Autodesk.Connectivity.Explorer.Extensibility (the Vault Explorer add-in interface): the
// detail tab, selection and context types the project's code uses, written from its callers.
using System;
using System.Collections.Generic;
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

    /// <summary>An add-in of Vault Explorer: started and signed in by the host, it gives its command sites and detail tabs.</summary>
    public interface IExplorerExtension
    {
        void OnStartup(IApplication application);
        void OnLogOn(IApplication application);
        void OnLogOff(IApplication application);
        void OnShutdown(IApplication application);
        IEnumerable<CommandSite> CommandSites();
        IEnumerable<DetailPaneTab> DetailTabs();
    }

    /// <summary>The selection a command runs on.</summary>
    public interface ICommandContext
    {
        IEnumerable<ISelection> CurrentSelectionSet { get; }
    }

    public class CommandItemEventArgs : EventArgs
    {
        public CommandItemEventArgs(ICommandContext context) { Context = context; }
        public ICommandContext Context { get; }
    }

    /// <summary>A command of a menu or toolbar, offered for selections of the given types.</summary>
    public class CommandItem
    {
        public CommandItem(string commandId, string label)
        {
            Id = commandId;
            Label = label;
        }

        public string Id { get; }
        public string Label { get; }
        public SelectionTypeId[] NavigationTypes { get; set; } = new SelectionTypeId[0];
        public bool MultiSelectEnabled { get; set; }

        public event EventHandler<CommandItemEventArgs> Execute;

        /// <summary>Raised by the host when the user runs the command.</summary>
        public void OnExecute(object sender, CommandItemEventArgs e) => Execute?.Invoke(sender, e);
    }

    public class CommandSiteLocation
    {
        public CommandSiteLocation(string name) { Name = name; }
        public string Name { get; }

        public static CommandSiteLocation FileContextMenu { get; } = new CommandSiteLocation("FileContextMenu");
        public static CommandSiteLocation ItemContextMenu { get; } = new CommandSiteLocation("ItemContextMenu");
        public static CommandSiteLocation ToolsMenu { get; } = new CommandSiteLocation("ToolsMenu");

        public override string ToString() => Name;
    }

    /// <summary>A place in the host's menus that holds commands.</summary>
    public class CommandSite
    {
        public CommandSite(string siteId, string label)
        {
            Id = siteId;
            Label = label;
        }

        public string Id { get; }
        public string Label { get; }
        public CommandSiteLocation Location { get; set; }
        public List<CommandItem> Commands { get; } = new List<CommandItem>();

        public void AddCommand(CommandItem command) => Commands.Add(command);
    }
}
