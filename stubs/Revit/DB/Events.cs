// Stand-in for the Revit API's application object, its document events, failures handling and dynamic model
// updaters (RevitAPI.dll: Autodesk.Revit.ApplicationServices, Autodesk.Revit.DB, Autodesk.Revit.DB.Events).
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public class DocumentSet : System.Collections.IEnumerable
    {
        private readonly List<Document> _documents;
        internal DocumentSet(IEnumerable<Document> documents) { _documents = documents.ToList(); }
        public int Size => _documents.Count;
        public bool IsEmpty => _documents.Count == 0;
        public bool Contains(Document document) => _documents.Contains(document);
        public System.Collections.IEnumerator GetEnumerator() => _documents.GetEnumerator();
    }

    /// <summary>The host application: its open documents and the events it raises about them.</summary>
    public class Application
    {
        private readonly List<Document> _documents = new();

        public static double MinimumThickness => 1.0 / 256 / 12;
        /// <summary>
        /// This stub always reports 2025, whereas Revit reports the version of the application
        /// actually running.
        /// </summary>
        public string VersionNumber => "2025";
        public DocumentSet Documents => new DocumentSet(_documents);

        /// <summary>Reads a model file into a document; the stand-in's runner sets it.</summary>
        public Func<Application, string, Document> DocumentLoader { get; set; }

        public event EventHandler<DocumentChangedEventArgs> DocumentChanged;
        public event EventHandler<DocumentOpeningEventArgs> DocumentOpening;
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentCreatingEventArgs> DocumentCreating;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed;
        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing;

        internal void AddDocument(Document document) { if (!_documents.Contains(document)) _documents.Add(document); }

        public Document OpenDocumentFile(string modelPath)
        {
            if (DocumentLoader is null) throw new Autodesk.Revit.Exceptions.InvalidOperationException("No model loader is set.");
            // The opening event always names DocumentType.Project here, whatever the path points
            // to; Revit reports the kind of file being opened, for example Family for a family
            // file.
            DocumentOpening?.Invoke(this, new DocumentOpeningEventArgs(DocumentType.Project, modelPath));
            var document = DocumentLoader(this, modelPath);
            AddDocument(document);
            DocumentOpened?.Invoke(this, new DocumentOpenedEventArgs(document, RevitAPIEventStatus.Succeeded));
            return document;
        }

        internal void CloseDocument(Document document)
        {
            DocumentClosing?.Invoke(this, new DocumentClosingEventArgs(document));
            _documents.Remove(document);
            document.IsValidObject = false;
            DocumentClosed?.Invoke(this, new DocumentClosedEventArgs(RevitAPIEventStatus.Succeeded, document.GetHashCode()));
        }

        internal void RaiseDocumentChanged(DocumentChangedEventArgs args) => DocumentChanged?.Invoke(this, args);
    }

    /// <summary>The application as an add-in sees it during start-up.</summary>
    public class ControlledApplication
    {
        internal ControlledApplication(Application application, AddInId activeAddInId) { Application = application; ActiveAddInId = activeAddInId; }
        internal Application Application { get; }
        public AddInId ActiveAddInId { get; }
        public string VersionNumber => Application.VersionNumber;
        public event EventHandler<DocumentChangedEventArgs> DocumentChanged { add => Application.DocumentChanged += value; remove => Application.DocumentChanged -= value; }
        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened { add => Application.DocumentOpened += value; remove => Application.DocumentOpened -= value; }
        public event EventHandler<DocumentClosingEventArgs> DocumentClosing { add => Application.DocumentClosing += value; remove => Application.DocumentClosing -= value; }
        public event EventHandler<DocumentClosedEventArgs> DocumentClosed { add => Application.DocumentClosed += value; remove => Application.DocumentClosed -= value; }
        public event EventHandler<FailuresProcessingEventArgs> FailuresProcessing { add => Application.FailuresProcessing += value; remove => Application.FailuresProcessing -= value; }
    }
}

namespace Autodesk.Revit.DB
{
    public class AddInId
    {
        private readonly Guid _guid;
        public AddInId(Guid guid) { _guid = guid; }
        public Guid GetGUID() => _guid;
    }

    public class FailureMessageAccessor
    {
        private readonly List<FailureResolutionType> _resolutions;

        /// <summary>A failure as a transaction posts it (stand-in).</summary>
        public FailureMessageAccessor(FailureSeverity severity, string description, params FailureResolutionType[] resolutions)
        {
            Severity = severity; Description = description; _resolutions = resolutions.ToList();
        }

        internal FailureSeverity Severity { get; }
        internal string Description { get; }
        public bool Resolved { get; internal set; }
        public FailureSeverity GetSeverity() => Severity;
        public bool HasResolutions() => _resolutions.Count > 0;
        public FailureResolutionType GetCurrentResolutionType() => _resolutions.FirstOrDefault();
        internal bool Permits(FailureResolutionType type) => _resolutions.Contains(type);
    }

    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> _messages;
        internal FailuresAccessor(Document document, IList<FailureMessageAccessor> messages) { Document = document; _messages = messages.ToList(); }
        public Document GetDocument() => Document;
        internal Document Document { get; }
        public IList<FailureMessageAccessor> GetFailureMessages() => _messages.Where(m => !m.Resolved).ToList();
        public void DeleteWarning(FailureMessageAccessor message)
        {
            if (message.GetSeverity() != FailureSeverity.Warning) throw new Autodesk.Revit.Exceptions.ArgumentException("Only warnings can be deleted.");
            message.Resolved = true;
        }
        public bool IsFailureResolutionPermitted(FailureMessageAccessor message, FailureResolutionType type) => message.Permits(type);
        public void ResolveFailure(FailureMessageAccessor message)
        {
            if (!message.HasResolutions()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The failure has no resolution.");
            // This stub only marks the message resolved so later calls to GetFailureMessages skip
            // it; Revit also carries out the chosen resolution, such as deleting or moving the
            // failing elements.
            message.Resolved = true;
        }
    }

    /// <summary>Looks at a transaction's failures before they are shown.</summary>
    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class ChangeType
    {
        private readonly HashSet<string> _kinds;
        private ChangeType(IEnumerable<string> kinds) { _kinds = new HashSet<string>(kinds); }
        public static ChangeType ConcatenateChangeTypes(ChangeType first, ChangeType second) => new ChangeType(first._kinds.Concat(second._kinds));
        internal bool Includes(string kind) => _kinds.Contains(kind);
    }

    public class UpdaterId
    {
        public UpdaterId(AddInId addInId, Guid guid) { AddInId = addInId; Guid = guid; }
        public AddInId AddInId { get; }
        public Guid Guid { get; }
        public Guid GetGUID() => Guid;
    }

    public class UpdaterData
    {
        private readonly DocumentChangedEventArgs _change;
        internal UpdaterData(DocumentChangedEventArgs change) { _change = change; }
        public Document GetDocument() => _change.GetDocument();
        public ICollection<ElementId> GetAddedElementIds() => _change.GetAddedElementIds();
        public ICollection<ElementId> GetModifiedElementIds() => _change.GetModifiedElementIds();
        public ICollection<ElementId> GetDeletedElementIds() => _change.GetDeletedElementIds();
    }

    public interface IUpdater
    {
        void Execute(UpdaterData data);
        UpdaterId GetUpdaterId();
        ChangePriority GetChangePriority();
        string GetUpdaterName();
        string GetAdditionalInformation();
    }

    /// <summary>Registered updaters are run for each committed change of every document of the application that reports it.</summary>
    public static class UpdaterRegistry
    {
        private static readonly Dictionary<Guid, IUpdater> _updaters = new();

        public static void RegisterUpdater(IUpdater updater) => RegisterUpdater(updater, false);

        /// <summary>
        /// isOptional is ignored in this stub.
        /// </summary>
        public static void RegisterUpdater(IUpdater updater, bool isOptional)
        {
            var id = updater.GetUpdaterId().GetGUID();
            if (_updaters.ContainsKey(id)) throw new Autodesk.Revit.Exceptions.ArgumentException("The updater is already registered.");
            _updaters.Add(id, updater);
        }

        internal static void Run(DocumentChangedEventArgs change)
        {
            // This stub runs every registered updater on every change of every document, in
            // dictionary order. Revit runs an updater only for changes matching the triggers added
            // for it, and orders updaters by their ChangePriority. Here no trigger, change type or
            // priority is consulted.
            foreach (var updater in _updaters.Values.ToList()) updater.Execute(new UpdaterData(change));
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    public enum RevitAPIEventStatus { Failed = -1, Succeeded = 0, Cancelled = 1 }
    public enum UndoOperation { TransactionCommitted = 0, TransactionRolledBack = 1, TransactionGroupRolledBack = 2, TransactionUndone = 3, TransactionRedone = 4 }
    public enum DocumentType { Project = 0, Family = 1, Template = 2, IFC = 3, BuildingComponent = 4, Other = 100 }

    public class RevitAPIPreEventArgs : EventArgs { }
    public class RevitAPIPostEventArgs : EventArgs
    {
        protected RevitAPIPostEventArgs(RevitAPIEventStatus status) { Status = status; }
        public RevitAPIEventStatus Status { get; }
    }

    public class DocumentChangedEventArgs : EventArgs
    {
        private readonly Document _document;
        private readonly List<ElementId> _added, _modified, _deleted;

        internal DocumentChangedEventArgs(Document document, UndoOperation operation, List<ElementId> added, List<ElementId> modified, List<ElementId> deleted, string transactionName)
        {
            // transactionName is dropped here, so the names cannot be read back, unlike Revit's
            // DocumentChangedEventArgs.GetTransactionNames.
            _document = document; Operation = operation; _added = added; _modified = modified; _deleted = deleted;
        }

        public UndoOperation Operation { get; }
        public Document GetDocument() => _document;
        public ICollection<ElementId> GetAddedElementIds() => _added.ToList();
        public ICollection<ElementId> GetModifiedElementIds() => _modified.ToList();
        public ICollection<ElementId> GetDeletedElementIds() => _deleted.ToList();
    }

    public class DocumentOpeningEventArgs : RevitAPIPreEventArgs
    {
        public DocumentOpeningEventArgs(DocumentType documentType, string pathName) { DocumentType = documentType; PathName = pathName; }
        public DocumentType DocumentType { get; }
        public string PathName { get; }
    }

    public class DocumentOpenedEventArgs : RevitAPIPostEventArgs
    {
        public DocumentOpenedEventArgs(Document document, RevitAPIEventStatus status) : base(status) { Document = document; }
        public Document Document { get; }
    }

    public class DocumentCreatingEventArgs : RevitAPIPreEventArgs
    {
        public DocumentCreatingEventArgs(DocumentType documentType) { DocumentType = documentType; }
        public DocumentType DocumentType { get; }
    }

    public class DocumentCreatedEventArgs : RevitAPIPostEventArgs
    {
        public DocumentCreatedEventArgs(Document document, RevitAPIEventStatus status) : base(status) { Document = document; }
        public Document Document { get; }
    }

    public class DocumentClosingEventArgs : RevitAPIPreEventArgs
    {
        public DocumentClosingEventArgs(Document document) { Document = document; }
        public Document Document { get; }
    }

    public class DocumentClosedEventArgs : RevitAPIPostEventArgs
    {
        public DocumentClosedEventArgs(RevitAPIEventStatus status, int documentId) : base(status) { DocumentId = documentId; }
        public int DocumentId { get; }
    }

    public class FailuresProcessingEventArgs : EventArgs
    {
        private readonly FailuresAccessor _accessor;
        internal FailuresProcessingEventArgs(FailuresAccessor accessor) { _accessor = accessor; }
        internal FailureProcessingResult ProcessingResult { get; private set; } = FailureProcessingResult.Continue;
        public FailuresAccessor GetFailuresAccessor() => _accessor;
        public void SetProcessingResult(FailureProcessingResult result) => ProcessingResult = result;
    }
}
