/*
 * Keeps track of Revit's open documents, the active document and view, and element changes, and
 * republishes them as its own events and observable collections. `Initialize` builds one instance
 * and registers it with `ServiceManager`. The constructor fills a keyed collection of document
 * wrappers from the documents already open, then subscribes to Revit application and UI events;
 * those handlers add or remove wrappers and update the current document and view pairs. Read-only
 * views over the wrapper collection split it into main, family and linked documents. Element ids
 * from committed transactions build up per document so a redo can report them, and an external
 * event clears that record when Revit next runs it.
 */
namespace Ixsato.Revit.Services
{
    using Autodesk.Revit.ApplicationServices;
    using Autodesk.Revit.DB;
    using Autodesk.Revit.DB.Events;
    using Autodesk.Revit.DB.Mechanical;
    using Autodesk.Revit.UI;
    using Autodesk.Revit.UI.Events;
    using Ixsato.Core;
    using Ixsato.Core.Collections.Generic;
    using Ixsato.Core.Converters;
    using Ixsato.Core.Extensions;
    using Ixsato.Revit.Extensions;
    using Ixsato.Revit.Comparers;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;

    public sealed class RevitApplicationService : IRevitApplicationService, INotifyPropertyChanged
    {
        private readonly object _lock = new object();

        /// <summary>
        /// Set only as the constructor's last step; every public property checks it through
        /// `_throwIfNotInitialized` before returning anything.
        /// </summary>
        private readonly bool _isInitilized;
        private UIApplication _uiApplication;

        private DisposeTokenSource _disposeTokenSource;
        /// <summary>
        /// Keyed by the id from `GetDocumentId`, so a document appears at most once through
        /// `_tryAddDocument`, and removal on close needs only that id.
        /// </summary>
        private SortedKeyedObservableCollection<int, DocumentWrapper> _documentWrappers;
        /// <summary>
        /// Unwrapped view of `_documentWrappers`; the main, family and linked views below are
        /// filtered from this one and share its dispose token.
        /// </summary>
        private IReadOnlyObservableCollection<Document> _roDocumentWrappers;
        private IReadOnlyObservableCollection<Document> _roMainDocumentWrappers;
        private IReadOnlyObservableCollection<Document> _roLinkedDocumentWrappers;
        private IReadOnlyObservableCollection<Document> _roFamilyDocumentWrappers;

        /// <summary>
        /// A key of -1 with a null value means no active document. Handlers compare this key with
        /// incoming document ids to decide whether the active document changed.
        /// </summary>
        private KeyValuePair<int, Document> _currentDocument = new KeyValuePair<int, Document>(-1, null);
        /// <summary>
        /// Filled by the closing handler so the closed handler can take the document id from here
        /// rather than from its own event args.
        /// </summary>
        private KeyValuePair<int, Document> _closingDocument = new KeyValuePair<int, Document>(-1, null);
        private KeyValuePair<int, View> _currentView = new KeyValuePair<int, View>(-1, null);

        private ExternalCommand _externalCommand;
        private ExternalEvent _externalEvent;
        /// <summary>
        /// For each document id, the ids added, modified or deleted by committed transactions since
        /// the external command last ran; a redo reports this set.
        /// </summary>
        private SortedList<int, SortedSet<ElementId>> _modifiedElementIdByDocument;

        private RevitApplicationService(UIControlledApplication uiApplication)
        {
            if (uiApplication is null)
                throw new ArgumentNullException(nameof(uiApplication));
            _uiApplication = uiApplication.GetUIApplication();

            _externalCommand = new ExternalCommand();
            _externalCommand.Executed += _externalCommand_Executed;
            // Revit calls `ExternalCommand.Execute` only after `Raise`, in a context where the API
            // may be used; `Execute` then triggers `_externalCommand_Executed`.
            _externalEvent = ExternalEvent.Create(_externalCommand);
            _modifiedElementIdByDocument = new SortedList<int, SortedSet<ElementId>>();

            _disposeTokenSource = new DisposeTokenSource();
            _documentWrappers = new SortedKeyedObservableCollection<int, DocumentWrapper>();
            _roDocumentWrappers = _documentWrappers.ToReadOnlyConverted(new DocumentWrapperConverter(), _disposeTokenSource.DisposeToken);
            // Main documents are those neither linked nor family documents; family and linked
            // views below use the other two combinations of the same two flags.
            _roMainDocumentWrappers = _roDocumentWrappers
                .ToReadOnlyFiltered(d => !d.IsLinked && !d.IsFamilyDocument)
                .ToReadOnlySafe(_disposeTokenSource.DisposeToken);
            _roFamilyDocumentWrappers = _roDocumentWrappers
                .ToReadOnlyFiltered(d => !d.IsLinked && d.IsFamilyDocument)
                .ToReadOnlySafe(_disposeTokenSource.DisposeToken);
            _roLinkedDocumentWrappers = _roDocumentWrappers
                .ToReadOnlyFiltered(d => d.IsLinked)
                .ToReadOnlySafe(_disposeTokenSource.DisposeToken);
            // Seeding happens before subscribing, because documents already open when the service
            // starts raise no opened or created events that would add them.
            _initializeDocumentWrappers();

            _uiApplication.Application.DocumentOpening += _application_DocumentOpening;
            _uiApplication.Application.DocumentCreating += _application_DocumentCreating;
            _uiApplication.Application.DocumentOpened += _application_DocumentOpened;
            _uiApplication.Application.DocumentCreated += _application_DocumentCreated;
            _uiApplication.ViewActivated += _uiApplication_ViewActivated;
            _uiApplication.Application.DocumentChanged += _application_DocumentChanged;
            _uiApplication.Application.DocumentClosing += _application_DocumentClosing;
            _uiApplication.Application.DocumentClosed += _application_DocumentClosed;
            _isInitilized = true;
        }

        private void _initializeDocumentWrappers()
        {
            // The cast reaches the base collection's `Add`, and the implicit operator on
            // `DocumentWrapper` turns each `Document` into a wrapper.
            foreach (Document d in _uiApplication.Application.Documents)
                ((SortedKeyedCollection<int, DocumentWrapper>)_documentWrappers).Add(d);
        }

        public UIApplication UIApplication
        {
            get
            {
                _throwIfNotInitialized();
                return _uiApplication;
            }
        }

        public Application Application
        {
            get
            {
                _throwIfNotInitialized();
                return _uiApplication.Application;
            }
        }

        public UIDocument ActiveUIDocument
        {
            get
            {
                _throwIfNotInitialized();
                // A new `UIDocument` is built on each read; the result is null while no document
                // is active.
                return _currentDocument.Value is null ? null : new UIDocument(_currentDocument.Value);
            }
        }

        public Document ActiveDocument
        {
            get
            {
                _throwIfNotInitialized();
                return _currentDocument.Value;
            }
        }

        public View ActiveView
        {
            get
            {
                _throwIfNotInitialized();
                return _currentView.Value;
            }
        }

        public IReadOnlyObservableCollection<Document> Documents
        {
            get
            {
                _throwIfNotInitialized();
                return _roDocumentWrappers;
            }
        }
        public IReadOnlyObservableCollection<Document> MainDocuments
        {
            get
            {
                _throwIfNotInitialized();
                return _roMainDocumentWrappers;
            }
        }

        public IReadOnlyObservableCollection<Document> FamilyDocuments
        {
            get
            {
                _throwIfNotInitialized();
                return _roFamilyDocumentWrappers;
            }
        }

        public IReadOnlyObservableCollection<Document> LinkedDocuments
        {
            get
            {
                _throwIfNotInitialized();
                return _roLinkedDocumentWrappers;
            }
        }

        private void _throwIfNotInitialized()
        {
            if (!_isInitilized)
                throw new InvalidOperationException($"{nameof(RevitApplicationService)} is not initialized.");
        }
        private void _tryAddDocument(Document document)
        {
            // Opened, created and view-activated handlers can all report the same document, so the
            // key check keeps it from being added twice.
            if (!((SortedKeyedCollection<int, DocumentWrapper>)_documentWrappers).ContainsKey(document.GetDocumentId()))
                ((SortedKeyedCollection<int, DocumentWrapper>)_documentWrappers).Add(document);
        }
        private void _tryRemoveDocument(int documentId)
        {
            ((SortedKeyedCollection<int, DocumentWrapper>)_documentWrappers).RemoveKey(documentId);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// An exception from a handler is written to `Trace` and does not stop notification of the
        /// remaining property names.
        /// </summary>
        private void _onPropertyChanged(params string[] propertiesNames)
        {
            if (PropertyChanged is null)
                return;

            foreach (var propertyName in propertiesNames)
            {
                try
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Every `_on...` helper here passes the Revit `Application`, not this service, as the
        /// sender to subscribers.
        /// </summary>
        private void _onActiveDocumentChanged(Ixsato.Revit.DB.Events.ActiveDocumentChangedEventArgs activeDocumentChangedEventArgs)
        {
            var application = _uiApplication.Application;
            ActiveDocumentChanged?.SafeInvoke(d => d(application, activeDocumentChangedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.ActiveDocumentChangedEventArgs> ActiveDocumentChanged;

        private void _onDocumentOpening(Ixsato.Revit.DB.Events.DocumentOpeningEventArgs documentOpeningEventArgs)
        {
            var application = _uiApplication.Application;
            DocumentOpening?.SafeInvoke(d => d(application, documentOpeningEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.DocumentOpeningEventArgs> DocumentOpening;

        private void _onDocumentOpened(Ixsato.Revit.DB.Events.DocumentOpenedEventArgs documentOpenedEventArgs)
        {
            var application = _uiApplication.Application;
            DocumentOpened?.SafeInvoke(d => d(application, documentOpenedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.DocumentOpenedEventArgs> DocumentOpened;

        private void _onDocumentClosing(Ixsato.Revit.DB.Events.DocumentClosingEventArgs documentClosingEventArgs)
        {
            var application = _uiApplication.Application;
            DocumentClosing?.SafeInvoke(d => d(application, documentClosingEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.DocumentClosingEventArgs> DocumentClosing;

        private void _onDocumentClosed(Ixsato.Revit.DB.Events.DocumentClosedEventArgs documentClosedEventArgs)
        {
            var application = _uiApplication.Application;
            DocumentClosed?.SafeInvoke(d => d(application, documentClosedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.DocumentClosedEventArgs> DocumentClosed;

        private void _onActiveViewChanged(Ixsato.Revit.DB.Events.ActiveViewChangedEventArgs activeViewChangedEventArgs)
        {
            var application = _uiApplication.Application;
            ActiveViewChanged?.SafeInvoke(d => d(application, activeViewChangedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.ActiveViewChangedEventArgs> ActiveViewChanged;

        private void _onDocumentElementChanged(Ixsato.Revit.DB.Events.ElementChangedEventArgs elementChangedEventArgs)
        {
            var application = _uiApplication.Application;
            DocumentElementChanged?.SafeInvoke(d => d(application, elementChangedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.ElementChangedEventArgs> DocumentElementChanged;

        private void _onActiveDocumentElementChanged(Ixsato.Revit.DB.Events.ElementChangedEventArgs elementChangedEventArgs)
        {
            var application = _uiApplication.Application;
            ActiveDocumentElementChanged?.SafeInvoke(d => d(application, elementChangedEventArgs));
        }
        public event EventHandler<Ixsato.Revit.DB.Events.ElementChangedEventArgs> ActiveDocumentElementChanged;

        private void _application_DocumentCreating(object sender, DocumentCreatingEventArgs e)
        {
            // Creating a document is reported through the same opening event as opening one; the
            // document type is passed across by casting its enum value.
            _onDocumentOpening(new Ixsato.Revit.DB.Events.DocumentOpeningEventArgs((Ixsato.Revit.DB.Events.DocumentType)e.DocumentType));
        }

        private void _application_DocumentOpening(object sender, DocumentOpeningEventArgs e)
        {
            _onDocumentOpening(new Ixsato.Revit.DB.Events.DocumentOpeningEventArgs((Ixsato.Revit.DB.Events.DocumentType)e.DocumentType));
        }

        private void _application_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            // The wrapper is added before subscribers hear of the open, so `Documents` already
            // holds it when they run.
            _tryAddDocument(e.Document);
            _onDocumentOpened(new Ixsato.Revit.DB.Events.DocumentOpenedEventArgs((Ixsato.Revit.DB.Events.EventStatus)e.Status, e.Document));
        }

        private void _application_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            _tryAddDocument(e.Document);
            _onDocumentOpened(new Ixsato.Revit.DB.Events.DocumentOpenedEventArgs((Ixsato.Revit.DB.Events.EventStatus)e.Status, e.Document));
        }

        private void _application_DocumentClosing(object sender, DocumentClosingEventArgs e)
        {
            // Remembered so the closed handler knows which wrapper to remove and can tell whether
            // the active document went away.
            _closingDocument = new KeyValuePair<int, Document>(e.Document.GetDocumentId(), e.Document);
            _onDocumentClosing(new Ixsato.Revit.DB.Events.DocumentClosingEventArgs(e.Document));
        }

        private void _application_DocumentClosed(object sender, DocumentClosedEventArgs e)
        {
            // On any status other than `Succeeded`, nothing is removed and `_closingDocument`
            // keeps its value until the next closing event overwrites it.
            if (e.Status != RevitAPIEventStatus.Succeeded)
                return;

            _tryRemoveDocument(_closingDocument.Key);

            try
            {
                // For example, if document 5 is active and document 5 closes, the current document
                // and view reset to key -1. `ActiveDocumentChanged` is raised with null as the new
                // document and 5's document as the old one, followed by change notice for all
                // three active properties.
                if (_closingDocument.Key == _currentDocument.Key)
                {
                    var prev = _currentDocument;
                    _currentDocument = new KeyValuePair<int, Document>(-1, null);
                    _currentView = new KeyValuePair<int, View>(-1, null);
                    _onActiveDocumentChanged(new Ixsato.Revit.DB.Events.ActiveDocumentChangedEventArgs(null, prev.Value));
                    _onPropertyChanged(nameof(ActiveUIDocument), nameof(ActiveDocument), nameof(ActiveView));
                }

                _onDocumentClosed(new Ixsato.Revit.DB.Events.DocumentClosedEventArgs((Ixsato.Revit.DB.Events.EventStatus)e.Status, _closingDocument.Key));
            }
            finally
            {
                // The reset runs even when a subscriber throws, so a later close cannot match a
                // stale id.
                _closingDocument = new KeyValuePair<int, Document>(-1, null);
            }
        }

        private void _uiApplication_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            // Linked documents are still added before the return below, so this handler can add
            // entries to `LinkedDocuments`.
            _tryAddDocument(e.Document);

            // A linked document never becomes the active document or view.
            if (e.Document.IsLinked)
                return;

            _currentView = new KeyValuePair<int, View>(e.Document.GetDocumentId(), e.CurrentActiveView);

            // Activating another view in the same document skips this block and raises only the
            // view events below.
            if (_currentDocument.Key != e.Document.GetDocumentId())
            {
                var prev = _currentDocument;
                _currentDocument = new KeyValuePair<int, Document>(e.Document.GetDocumentId(), e.Document);
                _onActiveDocumentChanged(new Ixsato.Revit.DB.Events.ActiveDocumentChangedEventArgs(_currentDocument.Value, prev.Value));
                _onPropertyChanged(nameof(ActiveUIDocument));
                _onPropertyChanged(nameof(ActiveDocument));
            }

            _onActiveViewChanged(new Ixsato.Revit.DB.Events.ActiveViewChangedEventArgs(e.PreviousActiveView, e.CurrentActiveView));
            _onPropertyChanged(nameof(ActiveView));
        }

        private void _application_DocumentChanged(object sender, DocumentChangedEventArgs e)
        {
            var documentId = e.GetDocument().GetDocumentId();

            // On a redo, the accumulated set is reported as the modified ids; added and deleted
            // ids from commits are merged into that one list. A document with no entry gets an
            // empty list.
            if (e.Operation == UndoOperation.TransactionRedone)
            {
                IReadOnlyCollection<ElementId> modifiedElementIds = null;

                if (_modifiedElementIdByDocument.TryGetValue(documentId, out SortedSet<ElementId> modifiedElementIdSortedSet))
                {
                    modifiedElementIds = modifiedElementIdSortedSet.ToList().AsReadOnly();
                }
                else
                {
                    modifiedElementIds = Enumerable.Empty<ElementId>().ToList().AsReadOnly();
                }

                _onDocumentElementChanged(new Ixsato.Revit.DB.Events.ElementChangedEventArgs(e.GetDocument(), (Ixsato.Revit.DB.Events.TransactionOperation)e.Operation, modifiedElementIds));

                // Active-document subscribers receive the same data as the general event, but only
                // when the change belongs to the current document.
                if (_currentDocument.Key == documentId)
                {
                    _onActiveDocumentElementChanged(new Ixsato.Revit.DB.Events.ElementChangedEventArgs(e.GetDocument(), (Ixsato.Revit.DB.Events.TransactionOperation)e.Operation, modifiedElementIds));
                }
            }
            else
            {
                var addedElementIds = e.GetAddedElementIds().ToList().AsReadOnly();
                var modifiedElementIds = e.GetModifiedElementIds().ToList().AsReadOnly();
                var deletedElementIds = e.GetDeletedElementIds().ToList().AsReadOnly();

                // Only commits add to the record; undo and other operations pass their ids to
                // subscribers without storing them.
                if (e.Operation == UndoOperation.TransactionCommitted)
                {
                    if (!_modifiedElementIdByDocument.TryGetValue(documentId, out SortedSet<ElementId> modifiedElementIdSortedSet))
                    {
                        // `ElementIdComparer` orders the set, since `ElementId` is kept in a
                        // `SortedSet`.
                        _modifiedElementIdByDocument.Add(documentId, modifiedElementIdSortedSet = new SortedSet<ElementId>(ElementIdComparer.Instance));
                    }

                    foreach (var elementId in addedElementIds.Concat(modifiedElementIds).Concat(deletedElementIds))
                    {
                        if (!modifiedElementIdSortedSet.Contains(elementId))
                        {
                            modifiedElementIdSortedSet.Add(elementId);
                        }
                    }
                }

                _onDocumentElementChanged(new Ixsato.Revit.DB.Events.ElementChangedEventArgs(e.GetDocument(), (Ixsato.Revit.DB.Events.TransactionOperation)e.Operation, addedElementIds, modifiedElementIds, deletedElementIds));

                if (_currentDocument.Key == documentId)
                {
                    _onActiveDocumentElementChanged(new Ixsato.Revit.DB.Events.ElementChangedEventArgs(e.GetDocument(), (Ixsato.Revit.DB.Events.TransactionOperation)e.Operation, addedElementIds, modifiedElementIds, deletedElementIds));
                }
            }

            // The event is raised once per batch of changes. For example, if a commit touches ids
            // 10 and 11 and a redo comes before Revit runs the command, the redo reports 10 and
            // 11; a redo after the run reports an empty list.
            if (!_externalEvent.IsPending)
                _externalEvent.Raise();
        }

        private void _externalCommand_Executed(object sender, EventArgs e)
        {
            // Clears the record for all documents at once, not just the one that last changed.
            _modifiedElementIdByDocument.Clear();
        }

        /// <summary>
        /// Calling this again once an `IRevitApplicationService` is registered does nothing, so the
        /// constructor and its event subscriptions run only for the first registration.
        /// </summary>
        public static void Initialize(UIControlledApplication uIControlledApplication)
        {
            if (!ServiceManager.TryGetService<IRevitApplicationService>(out _))
                ServiceManager.RegisterService<IRevitApplicationService>(new RevitApplicationService(uIControlledApplication));
        }

        /// <summary>
        /// Bridges Revit's external-event callback to a .NET event; the constructor subscribes to
        /// `Executed` before the external event is created.
        /// </summary>
        private class ExternalCommand : IExternalEventHandler
        {
            public void Execute(UIApplication app)
            {
                Executed(this, EventArgs.Empty);
            }

            /// <summary>
            /// The name Revit associates with this external event handler.
            /// </summary>
            public string GetName() => nameof(RevitApplicationService) + "_" + nameof(ExternalCommand);

            public event EventHandler Executed;
        }

        /// <summary>
        /// Gives each `Document` the integer key that the sorted keyed collection needs. The key is
        /// read once at construction and never changes.
        /// </summary>
        private class DocumentWrapper : IKeyedItem<int>
        {
            public Document Document { get; }
            public DocumentWrapper(Document document)
            {
                Document = document ?? throw new ArgumentNullException(nameof(document));
                Key = Document.GetDocumentId();
            }

            public int Key { get; }

            /// <summary>
            /// The key is fixed, so subscriptions are accepted and ignored and the event is never
            /// raised.
            /// </summary>
            public event EventHandler<Ixsato.Core.Events.KeyChangedEventArgs<int>> KeyChanged
            {
                add { }
                remove { }
            }

            /// <summary>
            /// These conversions let a `Document` be added directly to the wrapper collection and
            /// let the converter return the wrapped document.
            /// </summary>
            public static implicit operator DocumentWrapper(Document document) => new DocumentWrapper(document);
            public static implicit operator Document(DocumentWrapper documentWrapper) => documentWrapper.Document;
        }

        private class DocumentWrapperConverter : IConverter<DocumentWrapper, Document>
        {
            /// <summary>
            /// The implicit operator to `Document` returns the wrapped document.
            /// </summary>
            public Document Convert(DocumentWrapper objectBase) => objectBase;
        }
    }
}
