// Stand-in for the ribbon control library of the Revit host (AdWindows.dll: Autodesk.Windows) and for the host's
// UIFramework.dll (UIFramework): a ribbon model of tabs, panels, rows and items that keeps what is added to it, and
// the main window objects the callers reach (they have no window here: the handles are zero). Values of WPF
// types are kept in object fields, so that the classes load where WPF is missing (Mono).
using System.Collections.ObjectModel;
using System.Windows.Data;
using System.Windows.Media;

namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public bool ShowText { get; set; } = true;
        public string Description { get; set; }
        public object ToolTip { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
        private object _image;
        public ImageSource Image { get => (ImageSource)_image; set => _image = value; }
        private object _largeImage;
        public ImageSource LargeImage { get => (ImageSource)_largeImage; set => _largeImage = value; }
        public object Tag { get; set; }
        internal void CopyImages(object image, object largeImage) { _image = image; _largeImage = largeImage; }
        private object _isEnabledBinding;
        /// <summary>
        /// Bindings are only stored and never evaluated in this stub, so IsEnabled does not follow
        /// IsEnabledBinding as it does in AdWindows, where it is a WPF binding.
        /// </summary>
        public BindingBase IsEnabledBinding { get => (BindingBase)_isEnabledBinding; set => _isEnabledBinding = value; }
        public override string ToString() => Text ?? Name ?? Id ?? GetType().Name;
    }

    public class RibbonButton : RibbonItem
    {
        public object CommandParameter { get; set; }
    }

    public class RibbonSplitButton : RibbonButton
    {
        public ObservableCollection<RibbonItem> Items { get; } = new();
    }

    public class RibbonToggleButton : RibbonButton
    {
        public bool IsChecked { get; set; }
    }

    public class RibbonCheckBox : RibbonToggleButton
    {
        private object _isCheckedBinding;
        public BindingBase IsCheckedBinding { get => (BindingBase)_isCheckedBinding; set => _isCheckedBinding = value; }
    }

    public class RibbonCombo : RibbonItem
    {
        public ObservableCollection<object> Items { get; } = new();
        public object Current { get; set; }
        private object _currentBinding;
        public BindingBase CurrentBinding { get => (BindingBase)_currentBinding; set => _currentBinding = value; }
        private object _itemsSourceBinding;
        /// <summary>
        /// This binding is likewise only kept, and Items is never filled from it.
        /// </summary>
        public BindingBase ItemsSourceBinding { get => (BindingBase)_itemsSourceBinding; set => _itemsSourceBinding = value; }
        private object _itemTemplate;
        public System.Windows.DataTemplate ItemTemplate { get => (System.Windows.DataTemplate)_itemTemplate; set => _itemTemplate = value; }
        public double Width { get; set; }
    }

    public class RibbonLabel : RibbonItem
    {
        private object _textBinding;
        public BindingBase TextBinding { get => (BindingBase)_textBinding; set => _textBinding = value; }
    }

    public class RibbonSeparator : RibbonItem { }

    public class RibbonRowBreak : RibbonItem { }

    public class RibbonRowPanel : RibbonItem
    {
        public ObservableCollection<RibbonItem> Items { get; } = new();
    }

    public class RibbonPanelSource
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public ObservableCollection<RibbonItem> Items { get; } = new();
    }

    public class RibbonPanel
    {
        public RibbonPanelSource Source { get; set; }
        public RibbonTab Tab { get; set; }
        public bool IsVisible { get; set; } = true;
        public bool IsEnabled { get; set; } = true;
    }

    public class RibbonTab
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public bool IsVisible { get; set; } = true;
        public ObservableCollection<RibbonPanel> Panels { get; } = new();
    }

    public class RibbonControl
    {
        public ObservableCollection<RibbonTab> Tabs { get; } = new();
    }
}

namespace UIFramework
{
    public static class RevitRibbonControl
    {
        public static Autodesk.Windows.RibbonControl RibbonControl { get; } = new Autodesk.Windows.RibbonControl();
    }

    public class MFCMDIFrameHost
    {
        public IntPtr hostHWnd { get; } = IntPtr.Zero;
    }

    public class FrameWndManager
    {
        public MFCMDIFrameHost onGetActiveFrame() => new MFCMDIFrameHost();
        public void onMDIActivate(IntPtr hwnd, bool activate) { }
    }

    public class MainWindow
    {
        private static readonly MainWindow _main = new MainWindow();
        public FrameWndManager frameManager { get; } = new FrameWndManager();
        public static MainWindow getMainWnd() => _main;
    }
}
