// Stand-in for the Revit ribbon API (RevitAPIUI.dll: Autodesk.Revit.UI ribbon panels, buttons, combo boxes and their
// item data). Each Revit UI item wraps an Autodesk.Windows item in the private fields the callers read by reflection
// (m_RibbonPanel, m_RibbonItem, m_ItemsNameDictionary, addItemToRowPanel), so the AdWindows ribbon records all that
// an add-in creates. Values of WPF types are kept in object fields, so that the classes load where WPF is
// missing (Mono).
using System.Windows.Media;
using AW = Autodesk.Windows;

namespace Autodesk.Revit.UI
{
    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
        public string ToolTip { get; set; }
        public string LongDescription { get; set; }
        private object _toolTipImage;
        public ImageSource ToolTipImage { get => (ImageSource)_toolTipImage; set => _toolTipImage = value; }
    }

    public abstract class ButtonData : RibbonItemData
    {
        protected ButtonData(string name, string text) : base(name) { Text = text; }
        public string Text { get; set; }
        private object _image;
        public ImageSource Image { get => (ImageSource)_image; set => _image = value; }
        private object _largeImage;
        public ImageSource LargeImage { get => (ImageSource)_largeImage; set => _largeImage = value; }
        internal object ImageValue => _image;
        internal object LargeImageValue => _largeImage;
    }

    public class PushButtonData : ButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
            AssemblyName = assemblyName; ClassName = className;
        }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; }
    }

    public class SplitButtonData : ButtonData
    {
        public SplitButtonData(string name, string text) : base(name, text) { }
    }

    public class PulldownButtonData : ButtonData
    {
        public PulldownButtonData(string name, string text) : base(name, text) { }
    }

    public class ComboBoxData : RibbonItemData
    {
        public ComboBoxData(string name) : base(name) { }
    }

    public class ComboBoxMemberData : ButtonData
    {
        public ComboBoxMemberData(string name, string text) : base(name, text) { }
    }

    public enum ContextualHelpType { None, Url, ContextId, ChmFile }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath) { HelpType = helpType; HelpPath = helpPath; }
        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; set; }
        public string HelpTopicUrl { get; set; }
    }

    public abstract class RibbonItem
    {
        private readonly AW.RibbonItem m_RibbonItem;
        private ContextualHelp _contextualHelp;

        protected RibbonItem(AW.RibbonItem ribbonItem, string name) { m_RibbonItem = ribbonItem; Name = name; }

        public string Name { get; }
        public string ItemText { get => m_RibbonItem.Text; set => m_RibbonItem.Text = value; }
        public string ToolTip { get => m_RibbonItem.ToolTip as string; set => m_RibbonItem.ToolTip = value; }
        public string LongDescription { get => m_RibbonItem.Description; set => m_RibbonItem.Description = value; }
        public bool Visible { get => m_RibbonItem.IsVisible; set => m_RibbonItem.IsVisible = value; }
        public bool Enabled { get => m_RibbonItem.IsEnabled; set => m_RibbonItem.IsEnabled = value; }
        private object _toolTipImage;
        public ImageSource ToolTipImage { get => (ImageSource)_toolTipImage; set => _toolTipImage = value; }
        /// <summary>
        /// The help is only kept in a field that nothing reads, whereas Revit attaches it to the
        /// item so that F1 opens it.
        /// </summary>
        public void SetContextualHelp(ContextualHelp contextualHelp) => _contextualHelp = contextualHelp;
    }

    public class RibbonButton : RibbonItem
    {
        protected RibbonButton(AW.RibbonItem ribbonItem, string name) : base(ribbonItem, name) { }
        private AW.RibbonButton Base => (AW.RibbonButton)GetBase();
        internal AW.RibbonItem GetBase() => (AW.RibbonItem)typeof(RibbonItem).GetField("m_RibbonItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(this);
        public ImageSource Image { get => Base.Image; set => Base.Image = value; }
        public ImageSource LargeImage { get => Base.LargeImage; set => Base.LargeImage = value; }
    }

    /// <summary>A button that runs ClassName from AssemblyName (an IExternalCommand) when pressed.</summary>
    public class PushButton : RibbonButton
    {
        internal PushButton(AW.RibbonButton ribbonItem, PushButtonData data) : base(ribbonItem, data.Name)
        {
            AssemblyName = data.AssemblyName; ClassName = data.ClassName; AvailabilityClassName = data.AvailabilityClassName;
            ((AW.RibbonButton)GetBase()).CommandParameter = this;
        }

        public string AssemblyName { get; }
        public string ClassName { get; }
        public string AvailabilityClassName { get; set; }
    }

    public class SplitButton : PushButton
    {
        private readonly AW.RibbonSplitButton _split;
        internal SplitButton(AW.RibbonSplitButton ribbonItem, SplitButtonData data) : base(ribbonItem, new PushButtonData(data.Name, data.Text, null, null)) { _split = ribbonItem; }

        public PushButton AddPushButton(PushButtonData buttonData)
        {
            var button = RibbonPanel.NewPushButton(buttonData);
            _split.Items.Add(((RibbonButton)button).GetBase());
            if (_split.Items.Count == 1) ItemText = buttonData.Text;
            return button;
        }
    }

    public class ComboBoxMember : RibbonButton
    {
        internal ComboBoxMember(AW.RibbonButton ribbonItem, ComboBoxMemberData data) : base(ribbonItem, data.Name) { }
    }

    public class ComboBox : RibbonItem
    {
        private readonly Dictionary<string, ComboBoxMember> m_ItemsNameDictionary = new();
        private readonly AW.RibbonCombo _combo;
        internal ComboBox(AW.RibbonCombo ribbonItem, ComboBoxData data) : base(ribbonItem, data.Name) { _combo = ribbonItem; }

        public ComboBoxMember AddItem(ComboBoxMemberData data)
        {
            // The member gets only the data's name and text; its images and tooltip are dropped in
            // this stub, whereas Revit shows them on the combo box member.
            var member = new ComboBoxMember(new AW.RibbonButton { Id = data.Name, Name = data.Name, Text = data.Text }, data);
            m_ItemsNameDictionary.Add(data.Name, member);
            _combo.Items.Add(member.GetBase());
            return member;
        }
    }

    public class RibbonPanel
    {
        private readonly AW.RibbonPanel m_RibbonPanel;

        internal RibbonPanel(AW.RibbonPanel ribbonPanel) { m_RibbonPanel = ribbonPanel; }

        public string Name => m_RibbonPanel.Source.Name;
        public string Title { get => m_RibbonPanel.Source.Title; set => m_RibbonPanel.Source.Title = value; }
        public bool Visible { get => m_RibbonPanel.IsVisible; set => m_RibbonPanel.IsVisible = value; }
        public bool Enabled { get => m_RibbonPanel.IsEnabled; set => m_RibbonPanel.IsEnabled = value; }

        internal static PushButton NewPushButton(PushButtonData data)
        {
            var item = new AW.RibbonButton { Id = data.Name, Name = data.Name, Text = data.Text, ShowText = true };
            // Only the two images are copied here; the data's ToolTipImage is not passed on,
            // unlike Revit, where a button built from the data shows that tooltip image.
            item.CopyImages(data.ImageValue, data.LargeImageValue);
            var button = new PushButton(item, data);
            if (data.ToolTip is not null) button.ToolTip = data.ToolTip;
            if (data.LongDescription is not null) button.LongDescription = data.LongDescription;
            return button;
        }

        private RibbonItem Create(RibbonItemData itemData)
        {
            if (m_RibbonPanel.Source.Items.Concat(m_RibbonPanel.Source.Items.OfType<AW.RibbonRowPanel>().SelectMany(r => r.Items)).Any(i => i.Id == itemData.Name))
                throw new Autodesk.Revit.Exceptions.ArgumentException($"An item named '{itemData.Name}' already exists in the panel.");
            // Only split button, push button and combo box data are built here; other data that
            // Revit's AddItem accepts, such as PulldownButtonData or TextBoxData, throws an
            // ArgumentException in this stub.
            return itemData switch
            {
                SplitButtonData s => new SplitButton(new AW.RibbonSplitButton { Id = s.Name, Name = s.Name, Text = s.Text, ShowText = true }, s),
                PushButtonData p => NewPushButton(p),
                ComboBoxData c => new ComboBox(new AW.RibbonCombo { Id = c.Name, Name = c.Name }, c),
                _ => throw new Autodesk.Revit.Exceptions.ArgumentException("The item data is not supported by the stand-in."),
            };
        }

        private static AW.RibbonItem Base(RibbonItem item) =>
            (AW.RibbonItem)typeof(RibbonItem).GetField("m_RibbonItem", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(item);

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            var item = Create(itemData);
            m_RibbonPanel.Source.Items.Add(Base(item));
            return item;
        }

        private RibbonItem addItemToRowPanel(AW.RibbonRowPanel rowPanel, RibbonItemData itemData)
        {
            var item = Create(itemData);
            rowPanel.Items.Add(Base(item));
            return item;
        }
    }
}
