// Stand-in for the Revit UI API (RevitAPIUI.dll: Autodesk.Revit.UI, Autodesk.Revit.UI.Events,
// Autodesk.Revit.UI.Selection, Autodesk.Revit.Attributes): the UI application that add-ins start in, documents and
// views, external commands and events, dockable panes and task dialogs. There is no user: picking is cancelled and
// dialogs answer with their default.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.Attributes
{
    public enum TransactionMode { Manual = 1, ReadOnly = 2 }
    public enum RegenerationOption { Manual }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionMode mode) { Mode = mode; }
        public TransactionMode Mode { get; }
    }

    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class RegenerationAttribute : Attribute
    {
        public RegenerationAttribute(RegenerationOption option) { Option = option; }
        public RegenerationOption Option { get; }
    }
}

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
        public View View => Application.ActiveUIDocument?.ActiveView;
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public enum ExternalEventRequest { Accepted, Pending, Denied, TimedOut }

    /// <summary>An event the host runs on its own thread when it is idle (UIApplication.RaiseIdling in the stand-in).</summary>
    public class ExternalEvent : IDisposable
    {
        private static readonly List<ExternalEvent> _pending = new();
        private readonly IExternalEventHandler _handler;
        private ExternalEvent(IExternalEventHandler handler) { _handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);
        public bool IsPending { get { lock (_pending) return _pending.Contains(this); } }

        public ExternalEventRequest Raise()
        {
            lock (_pending)
            {
                if (_pending.Contains(this)) return ExternalEventRequest.Pending;
                _pending.Add(this);
                return ExternalEventRequest.Accepted;
            }
        }

        internal static void RunPending(UIApplication application)
        {
            List<ExternalEvent> events;
            lock (_pending) { events = _pending.ToList(); _pending.Clear(); }
            foreach (var e in events) e._handler.Execute(application);
        }

        public void Dispose() { lock (_pending) _pending.Remove(this); }
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }
        public View ActiveView { get => Document.ActiveView; set => Document.ActiveView = value; }
        public Selection.Selection Selection { get; } = new Selection.Selection();
        public Application Application => Document.Application;
        /// <summary>
        /// Only the active view is listed here. Revit lists every view open in a window of the
        /// document.
        /// </summary>
        public IList<UIView> GetOpenUIViews() => Document.ActiveView is null ? new List<UIView>() : new List<UIView> { new UIView(Document.ActiveView.Id) };
        /// <summary>
        /// Does nothing here. Revit shows the elements to the user, zooming or switching views as
        /// needed.
        /// </summary>
        public void ShowElements(ICollection<ElementId> ids) { }
    }

    public class UIView
    {
        internal UIView(ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        /// <summary>
        /// Does nothing here, where Revit closes the view's window.
        /// </summary>
        public void Close() { }
    }

    /// <summary>The running UI: application, active document, ribbon and dockable panes.</summary>
    public class UIApplication
    {
        /// <summary>Tab name → panel name → panel of every panel an add-in created.</summary>
        private static Dictionary<string, Dictionary<string, RibbonPanel>> m_ItemsNameDictionary = new();
        private readonly Dictionary<Guid, (string Title, IDockablePaneProvider Provider, DockablePane Pane)> _panes = new();
        private UIDocument _activeUIDocument;

        public UIApplication(Application application) { Application = application; }

        public Application Application { get; }
        public UIDocument ActiveUIDocument => _activeUIDocument;
        /// <summary>
        /// Zero unless a caller sets it, as there is no main window here. In Revit it is the handle
        /// of Revit's own window.
        /// </summary>
        public IntPtr MainWindowHandle { get; set; } = IntPtr.Zero;

        public event EventHandler<ViewActivatedEventArgs> ViewActivated;
        public event EventHandler<DialogBoxShowingEventArgs> DialogBoxShowing;
        public event EventHandler<IdlingEventArgs> Idling;

        /// <summary>Makes the view of the document the active one and raises ViewActivated.</summary>
        public UIDocument ActivateView(Document document, View view)
        {
            var previous = _activeUIDocument?.ActiveView;
            document.ActiveView = view;
            _activeUIDocument = new UIDocument(document);
            ViewActivated?.Invoke(this, new ViewActivatedEventArgs(document, previous, view));
            return _activeUIDocument;
        }

        public UIDocument OpenAndActivateDocument(string fileName)
        {
            var document = Application.Documents.Cast<Document>().FirstOrDefault(d => d.PathName == fileName) ?? Application.OpenDocumentFile(fileName);
            var view = document.ActiveView ?? new FilteredElementCollector(document).OfClass(typeof(View)).Cast<View>().FirstOrDefault(v => !v.IsTemplate);
            return ActivateView(document, view);
        }

        /// <summary>Runs the pending external events, then the Idling handlers.</summary>
        public void RaiseIdling()
        {
            ExternalEvent.RunPending(this);
            Idling?.Invoke(this, new IdlingEventArgs());
        }

        public TaskDialogResult ShowDialog(string dialogId, TaskDialogResult defaultResult)
        {
            var args = new TaskDialogShowingEventArgs(dialogId);
            DialogBoxShowing?.Invoke(this, args);
            return args.Result == 0 ? defaultResult : (TaskDialogResult)args.Result;
        }

        public void CreateRibbonTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName)) throw new Autodesk.Revit.Exceptions.ArgumentException("The tab name is empty.");
            var tabs = UIFramework.RevitRibbonControl.RibbonControl.Tabs;
            if (tabs.Any(t => t.Id == tabName)) throw new Autodesk.Revit.Exceptions.ArgumentException($"The tab '{tabName}' already exists.");
            tabs.Add(new Autodesk.Windows.RibbonTab { Id = tabName, Name = tabName, Title = tabName });
        }

        public RibbonPanel CreateRibbonPanel(string panelName) => CreateRibbonPanel("Add-Ins", panelName);

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            var tab = UIFramework.RevitRibbonControl.RibbonControl.Tabs.FirstOrDefault(t => t.Id == tabName);
            if (tab is null)
            {
                if (tabName != "Add-Ins") throw new Autodesk.Revit.Exceptions.ArgumentException($"The tab '{tabName}' does not exist.");
                CreateRibbonTab(tabName);
                tab = UIFramework.RevitRibbonControl.RibbonControl.Tabs.First(t => t.Id == tabName);
            }
            if (!m_ItemsNameDictionary.TryGetValue(tabName, out var panels)) m_ItemsNameDictionary[tabName] = panels = new Dictionary<string, RibbonPanel>();
            if (panels.ContainsKey(panelName)) throw new Autodesk.Revit.Exceptions.ArgumentException($"The panel '{panelName}' already exists in '{tabName}'.");
            var basePanel = new Autodesk.Windows.RibbonPanel { Source = new Autodesk.Windows.RibbonPanelSource { Id = panelName, Name = panelName, Title = panelName }, Tab = tab };
            tab.Panels.Add(basePanel);
            return panels[panelName] = new RibbonPanel(basePanel);
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName) =>
            m_ItemsNameDictionary.TryGetValue(tabName, out var panels) ? panels.Values.ToList() : throw new Autodesk.Revit.Exceptions.ArgumentException($"The tab '{tabName}' does not exist.");

        public List<RibbonPanel> GetRibbonPanels() => GetRibbonPanels("Add-Ins");

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (_panes.ContainsKey(id.Guid)) throw new Autodesk.Revit.Exceptions.ArgumentException("The pane is already registered.");
            var data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            _panes.Add(id.Guid, (title, provider, new DockablePane(id, title, data.VisibleByDefault)));
        }

        public DockablePane GetDockablePane(DockablePaneId id) =>
            _panes.TryGetValue(id.Guid, out var p) ? p.Pane : throw new Autodesk.Revit.Exceptions.InvalidOperationException("The pane is not registered.");
    }

    /// <summary>What an add-in receives in OnStartup: the UI application behind it (field read by reflection) and the ribbon calls.</summary>
    public class UIControlledApplication
    {
        private readonly UIApplication m_uiapplication;

        public UIControlledApplication(UIApplication application, AddInId activeAddInId)
        {
            m_uiapplication = application;
            ControlledApplication = new ControlledApplication(application.Application, activeAddInId);
        }

        public ControlledApplication ControlledApplication { get; }
        public AddInId ActiveAddInId => ControlledApplication.ActiveAddInId;
        public IntPtr MainWindowHandle => m_uiapplication.MainWindowHandle;

        public event EventHandler<ViewActivatedEventArgs> ViewActivated { add => m_uiapplication.ViewActivated += value; remove => m_uiapplication.ViewActivated -= value; }
        public event EventHandler<DialogBoxShowingEventArgs> DialogBoxShowing { add => m_uiapplication.DialogBoxShowing += value; remove => m_uiapplication.DialogBoxShowing -= value; }
        public event EventHandler<IdlingEventArgs> Idling { add => m_uiapplication.Idling += value; remove => m_uiapplication.Idling -= value; }

        public void CreateRibbonTab(string tabName) => m_uiapplication.CreateRibbonTab(tabName);
        public RibbonPanel CreateRibbonPanel(string panelName) => m_uiapplication.CreateRibbonPanel(panelName);
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName) => m_uiapplication.CreateRibbonPanel(tabName, panelName);
        public List<RibbonPanel> GetRibbonPanels(string tabName) => m_uiapplication.GetRibbonPanels(tabName);
        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider) => m_uiapplication.RegisterDockablePane(id, title, provider);
        public DockablePane GetDockablePane(DockablePaneId id) => m_uiapplication.GetDockablePane(id);
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
    }

    public class DockablePane
    {
        private bool _shown;
        internal DockablePane(DockablePaneId id, string title, bool shown) { Id = id; Title = title; _shown = shown; }
        public DockablePaneId Id { get; }
        public string Title { get; }
        /// <summary>
        /// Only sets a flag here, where Revit shows or hides the pane window.
        /// </summary>
        public void Show() => _shown = true;
        public void Hide() => _shown = false;
        public bool IsShown() => _shown;
    }

    public enum DockPosition { Top, Bottom, Left, Right, Floating, Tabbed }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; } = DockPosition.Right;
    }

    public interface IFrameworkElementCreator
    {
        System.Windows.FrameworkElement CreateFrameworkElement();
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public enum EditorInteractionType { Dismiss, KeepAlive, HidePane }

    public class EditorInteraction
    {
        public EditorInteraction(EditorInteractionType type) { InteractionType = type; }
        public EditorInteractionType InteractionType { get; set; }
    }

    public class DockablePaneProviderData
    {
        public IFrameworkElementCreator FrameworkElementCreator { get; set; }
        private object _frameworkElement;
        public System.Windows.FrameworkElement FrameworkElement { get => (System.Windows.FrameworkElement)_frameworkElement; set => _frameworkElement = value; }
        public bool VisibleByDefault { get; set; } = true;
        public EditorInteraction EditorInteraction { get; set; } = new EditorInteraction(EditorInteractionType.Dismiss);
    }

    public enum TaskDialogResult { None = 0, Ok = 1, Cancel = 2, Retry = 4, Yes = 6, No = 7, Close = 8, CommandLink1 = 1001, CommandLink2 = 1002, CommandLink3 = 1003, CommandLink4 = 1004 }

    [Flags]
    public enum TaskDialogCommonButtons { None = 0, Ok = 1, Yes = 2, No = 4, Cancel = 8, Retry = 16, Close = 32 }

    /// <summary>A task dialog: shown on the console (there is no user); it answers with its first button.</summary>
    public class TaskDialog
    {
        public TaskDialog(string title) { Title = title; }
        public string Title { get; }
        public string MainInstruction { get; set; }
        public string MainContent { get; set; }
        public TaskDialogCommonButtons CommonButtons { get; set; } = TaskDialogCommonButtons.Close;

        public static TaskDialogResult Show(string title, string mainInstruction) => new TaskDialog(title) { MainInstruction = mainInstruction }.Show();
        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons) => new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();

        public TaskDialogResult Show()
        {
            Console.WriteLine($"[TaskDialog] {Title}: {MainInstruction}{(string.IsNullOrEmpty(MainContent) ? "" : " - " + MainContent)}");
            if (CommonButtons.HasFlag(TaskDialogCommonButtons.Ok)) return TaskDialogResult.Ok;
            if (CommonButtons.HasFlag(TaskDialogCommonButtons.Yes)) return TaskDialogResult.Yes;
            return TaskDialogResult.Close;
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : EventArgs
    {
        public ViewActivatedEventArgs(Document document, View previousActiveView, View currentActiveView)
        {
            Document = document; PreviousActiveView = previousActiveView; CurrentActiveView = currentActiveView;
        }
        public Document Document { get; }
        public View PreviousActiveView { get; }
        public View CurrentActiveView { get; }
        /// <summary>
        /// Always Succeeded here. Revit can also report a failed or cancelled activation.
        /// </summary>
        public Autodesk.Revit.DB.Events.RevitAPIEventStatus Status => Autodesk.Revit.DB.Events.RevitAPIEventStatus.Succeeded;
    }

    public class IdlingEventArgs : EventArgs { }

    public class DialogBoxShowingEventArgs : EventArgs
    {
        internal DialogBoxShowingEventArgs(string dialogId) { DialogId = dialogId; }
        public string DialogId { get; }
        internal int Result { get; private set; }
        public bool OverrideResult(int resultCode) { Result = resultCode; return true; }
    }

    public class TaskDialogShowingEventArgs : DialogBoxShowingEventArgs
    {
        internal TaskDialogShowingEventArgs(string dialogId) : base(dialogId) { }
        public string Message { get; set; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    [Flags]
    public enum ObjectSnapTypes { None = 0, Endpoints = 1, Midpoints = 2, Nearest = 4, WorkPlaneGrid = 8, Intersections = 16, Centers = 32, Perpendicular = 64, Tangents = 128, Quadrants = 256, Points = 512, CodePoints = 1024 }
    public enum ObjectType { Nothing, Element, PointOnElement, Edge, Face, LinkedElement, Subelement }

    public interface ISelectionFilter
    {
        bool AllowElement(Element elem);
        bool AllowReference(Reference reference, XYZ position);
    }

    /// <summary>The user's selection. Nobody picks in the stand-in: every pick is cancelled as if Esc was pressed.</summary>
    public class Selection
    {
        private static Exception Cancelled() => new Autodesk.Revit.Exceptions.OperationCanceledException("The user aborted the pick operation.");
        public XYZ PickPoint(ObjectSnapTypes snapSettings, string statusPrompt) => throw Cancelled();
        public XYZ PickPoint(string statusPrompt) => throw Cancelled();
        public Reference PickObject(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) => throw Cancelled();
        public Reference PickObject(ObjectType objectType, string statusPrompt) => throw Cancelled();
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt, IList<Reference> pPreSelected) => throw Cancelled();
        public IList<Reference> PickObjects(ObjectType objectType, ISelectionFilter selectionFilter, string statusPrompt) => throw Cancelled();
    }
}
