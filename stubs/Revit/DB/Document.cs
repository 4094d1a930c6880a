// Stand-in for the Revit API's document (RevitAPI.dll, Autodesk.Revit.DB): a model held in memory, its elements,
// categories, worksets and units, with transactions that report what they changed through Application.DocumentChanged.
// Rendering (ExportImage) writes a blank image: the stand-in has no renderer.
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private static int _nextDocumentId;
        private readonly SortedDictionary<long, Element> _elements = new();
        private long _nextElementId = 1000;
        private Units _units = new Units(UnitSystem.Metric);
        internal readonly List<ElementId> Added = new(), Modified = new(), Deleted = new();

        /// <summary>Creates an empty project document in the given application (the stand-in's way to open a model).</summary>
        public Document(Application application, string pathName = "", string title = null)
        {
            Application = application;
            PathName = pathName ?? string.Empty;
            Title = title ?? (string.IsNullOrEmpty(pathName) ? "Project" + (++_nextDocumentId) : System.IO.Path.GetFileNameWithoutExtension(pathName));
            Create = new Creation.Document(this);
            application?.AddDocument(this);
        }

        public Application Application { get; }
        public Creation.Document Create { get; }
        public string PathName { get; set; }
        public bool HasPathName => !string.IsNullOrEmpty(PathName);
        public string Title { get; set; }
        public bool IsFamilyDocument { get; set; }
        public bool IsLinked { get; set; }
        public bool IsWorkshared => Worksets.Count > 0;
        public bool IsReadOnly { get; set; }
        public bool IsValidObject { get; internal set; } = true;
        public bool IsModified { get; internal set; }
        public Settings Settings { get; } = new Settings();
        public List<Workset> Worksets { get; } = new();
        public View ActiveView { get; set; }
        public ProjectLocation ActiveProjectLocation { get; set; }
        public PhaseArray Phases => new PhaseArray(Elements.OfType<Phase>());

        internal Transaction OpenTransaction { get; set; }
        internal int SubTransactionDepth { get; set; }
        public bool IsModifiable => OpenTransaction is not null;

        internal IEnumerable<Element> Elements => _elements.Values;
        internal bool Contains(Element element) => _elements.TryGetValue(element.Id.Value, out var e) && ReferenceEquals(e, element);

        /// <summary>Adds an element to the model (stand-in: outside a transaction this only builds the model).</summary>
        public T AddElement<T>(T element) where T : Element
        {
            element.Document = this;
            if (element.Id == ElementId.InvalidElementId || _elements.ContainsKey(element.Id.Value))
                element.Id = new ElementId(_nextElementId++);
            else
                _nextElementId = Math.Max(_nextElementId, element.Id.Value + 1);
            _elements[element.Id.Value] = element;
            if (IsModifiable) Added.Add(element.Id);
            return element;
        }

        public Element GetElement(ElementId id) => id is not null && _elements.TryGetValue(id.Value, out var e) ? e : null;
        public Element GetElement(string uniqueId) => _elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);
        public Element GetElement(Reference reference) => GetElement(reference.ElementId);

        public ICollection<ElementId> Delete(ElementId elementId)
        {
            ThrowIfNotModifiable();
            var element = GetElement(elementId) ?? throw new ArgumentException("The element does not exist in the document.", nameof(elementId));
            var deleted = new List<ElementId> { elementId };
            // Elements owned by or typed by the deleted one go with it.
            deleted.AddRange(_elements.Values.Where(e => e.OwnerViewId == elementId || e.TypeId == elementId).Select(e => e.Id));
            foreach (var id in deleted)
            {
                _elements.Remove(id.Value);
                Deleted.Add(id);
            }
            return deleted;
        }

        public ICollection<ElementId> Delete(ICollection<ElementId> elementIds) => elementIds.SelectMany(id => GetElement(id) is null ? Enumerable.Empty<ElementId>() : Delete(id)).ToList();

        internal void RemoveForRollBack(Element element) => _elements.Remove(element.Id.Value);

        internal void MarkModified(ElementId id)
        {
            if (id == ElementId.InvalidElementId || !_elements.ContainsKey(id.Value)) return;
            ThrowIfNotModifiable();
            if (!Modified.Contains(id) && !Added.Contains(id)) Modified.Add(id);
        }

        internal void ThrowIfNotModifiable()
        {
            if (!IsModifiable)
                throw new Autodesk.Revit.Exceptions.ModificationOutsideTransactionException("Attempt to modify the model outside of transaction.");
        }

        /// <summary>The first element type of the group (view family types by their family).</summary>
        public ElementId GetDefaultElementTypeId(ElementTypeGroup group)
        {
            var family = group switch
            {
                ElementTypeGroup.ViewTypeFloorPlan => ViewFamily.FloorPlan, ElementTypeGroup.ViewTypeCeilingPlan => ViewFamily.CeilingPlan,
                ElementTypeGroup.ViewType3D => ViewFamily.ThreeDimensional, ElementTypeGroup.ViewTypeSection => ViewFamily.Section,
                ElementTypeGroup.ViewTypeElevation => ViewFamily.Elevation, _ => ViewFamily.Sheet,
            };
            return Elements.OfType<ViewFamilyType>().FirstOrDefault(t => t.ViewFamily == family)?.Id ?? ElementId.InvalidElementId;
        }

        public Units GetUnits() => _units;
        /// <summary>
        /// Does nothing in this stub, unlike Revit, where Regenerate updates the elements and
        /// geometry that earlier changes in the open transaction affect.
        /// </summary>
        public void Regenerate() { }
        public WorksetTable GetWorksetTable() => new WorksetTable(this);

        public Workset AddWorkset(string name) { var w = new Workset(Worksets.Count + 1, name); Worksets.Add(w); return w; }

        /// <summary>Writes one blank PNG per exported view, named after the options' file path and the view.</summary>
        public void ExportImage(ImageExportOptions options)
        {
            foreach (var id in options.ViewsAndSheets)
            {
                var view = GetElement(id) as View;
                var path = options.FilePath + " - " + (view?.ViewType.ToString() ?? "View") + " - " + (view?.Name ?? id.ToString()) + ".png";
                var size = Math.Max(1, options.PixelSize);
                using var bitmap = new System.Drawing.Bitmap(size, size);
                using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.White);
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        /// <summary>Raised to the application once a transaction commits or is undone.</summary>
        internal void ReportChanges(UndoOperation operation, string transactionName)
        {
            var args = new DocumentChangedEventArgs(this, operation, Added.ToList(), Modified.ToList(), Deleted.ToList(), transactionName);
            Added.Clear(); Modified.Clear(); Deleted.Clear();
            if (args.GetAddedElementIds().Count + args.GetModifiedElementIds().Count + args.GetDeletedElementIds().Count > 0)
            {
                IsModified = true;
                Application?.RaiseDocumentChanged(args);
            }
        }

        /// <summary>
        /// saveModified is ignored and nothing is written to disk, unlike Revit, which saves a
        /// modified document before closing it when saveModified is true.
        /// </summary>
        public bool Close(bool saveModified = false)
        {
            Application?.CloseDocument(this);
            return true;
        }

        public override string ToString() => Title;
    }

    public class PhaseArray : System.Collections.IEnumerable
    {
        private readonly List<Phase> _phases;
        internal PhaseArray(IEnumerable<Phase> phases) { _phases = phases.ToList(); }
        public int Size => _phases.Count;
        public Phase get_Item(int index) => _phases[index];
        public System.Collections.IEnumerator GetEnumerator() => _phases.GetEnumerator();
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    public class Transaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;

        /// <summary>
        /// A transaction built without a name is given the name "Transaction" here, while Revit
        /// leaves it unnamed and its Start throws until a name is given.
        /// </summary>
        public Transaction(Document document) : this(document, "Transaction") { }
        public Transaction(Document document, string name) { _document = document; Name = name; }

        public string Name { get; set; }
        public bool HasStarted() => _status == TransactionStatus.Started;
        public bool HasEnded() => _status == TransactionStatus.Committed || _status == TransactionStatus.RolledBack;

        public TransactionStatus Start()
        {
            if (_document.OpenTransaction is not null)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("Another transaction is already open in the document.");
            if (_document.IsReadOnly || _document.IsLinked)
                throw new Autodesk.Revit.Exceptions.InvalidOperationException("The document is read-only.");
            _document.OpenTransaction = this;
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Start(string name) { Name = name; return Start(); }

        public TransactionStatus Commit()
        {
            if (!HasStarted()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            if (_document.Added.Count + _document.Modified.Count + _document.Deleted.Count > 0)
                UpdaterRegistry.Run(new DocumentChangedEventArgs(_document, UndoOperation.TransactionCommitted, _document.Added.ToList(), _document.Modified.ToList(), _document.Deleted.ToList(), Name));
            _document.OpenTransaction = null;
            _status = TransactionStatus.Committed;
            _document.ReportChanges(UndoOperation.TransactionCommitted, Name);
            return _status;
        }

        /// <summary>Rolls back: added elements are removed again (other changes are kept by the stand-in, which stores no undo history).</summary>
        public TransactionStatus RollBack()
        {
            if (!HasStarted()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The transaction has not been started.");
            foreach (var id in _document.Added.ToList())
                if (_document.GetElement(id) is { } e) _document.RemoveForRollBack(e);
            _document.Added.Clear(); _document.Modified.Clear(); _document.Deleted.Clear();
            _document.OpenTransaction = null;
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (HasStarted()) RollBack();
        }
    }

    public class SubTransaction : IDisposable
    {
        private readonly Document _document;
        private TransactionStatus _status = TransactionStatus.Uninitialized;
        private int _addedAtStart;

        public SubTransaction(Document document) { _document = document; }
        public bool HasStarted() => _status == TransactionStatus.Started;
        public bool HasEnded() => _status == TransactionStatus.Committed || _status == TransactionStatus.RolledBack;

        public TransactionStatus Start()
        {
            _document.ThrowIfNotModifiable();
            _addedAtStart = _document.Added.Count;
            _document.SubTransactionDepth++;
            return _status = TransactionStatus.Started;
        }

        public TransactionStatus Commit()
        {
            if (!HasStarted()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            _document.SubTransactionDepth--;
            return _status = TransactionStatus.Committed;
        }

        public TransactionStatus RollBack()
        {
            if (!HasStarted()) throw new Autodesk.Revit.Exceptions.InvalidOperationException("The sub-transaction has not been started.");
            foreach (var id in _document.Added.Skip(_addedAtStart).ToList())
            {
                if (_document.GetElement(id) is { } e) _document.RemoveForRollBack(e);
                _document.Added.Remove(id);
            }
            _document.SubTransactionDepth--;
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose()
        {
            if (HasStarted()) RollBack();
        }
    }

    /// <summary>
    /// In this stub Start, Commit and RollBack only return a status, without tracking any state or
    /// checking order, unlike Revit. There, a group gathers the transactions committed inside it,
    /// RollBack undoes them all, and calls made in the wrong order throw.
    /// </summary>
    public class TransactionGroup : IDisposable
    {
        private readonly Document _document;
        public TransactionGroup(Document document, string name = null) { _document = document; }
        public TransactionStatus Start() => TransactionStatus.Started;
        public TransactionStatus Commit() => TransactionStatus.Committed;
        public TransactionStatus RollBack() => TransactionStatus.RolledBack;
        public void Dispose() { }
    }

    public enum ImageResolution { DPI_72, DPI_150, DPI_300, DPI_600 }
    public enum ImageFileType { BMP, JPEGLossless, JPEGMedium, JPEGSmallest, PNG, TARGA, TIFF }
    public enum ExportRange { CurrentView, VisibleRegionOfCurrentView, SetOfViews }
    public enum ZoomFitType { FitToPage, Zoom }

    public class ImageExportOptions
    {
        internal List<ElementId> ViewsAndSheets { get; } = new();
        public string FilePath { get; set; }
        public ImageFileType ShadowViewsFileType { get; set; }
        public ImageFileType HLRandWFViewsFileType { get; set; }
        public ImageResolution ImageResolution { get; set; }
        public bool ShouldCreateWebSite { get; set; }
        public ExportRange ExportRange { get; set; }
        public ZoomFitType ZoomType { get; set; }
        public int Zoom { get; set; }
        public int PixelSize { get; set; } = 64;
        public void SetViewsAndSheets(IList<ElementId> viewsAndSheets) { ViewsAndSheets.Clear(); ViewsAndSheets.AddRange(viewsAndSheets); }
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    /// <summary>Stand-in for the Revit API's element creation on a document (Document.Create).</summary>
    public class Document
    {
        private readonly Autodesk.Revit.DB.Document _document;
        internal Document(Autodesk.Revit.DB.Document document) { _document = document; }

        public ModelCurve NewModelCurve(Curve curve, SketchPlane sketchPlane)
        {
            _document.ThrowIfNotModifiable();
            return _document.AddElement(new ModelLine { GeometryCurve = curve, SketchPlane = sketchPlane, Name = "Model Lines" });
        }
    }
}
