/*
 * Keeps a sorted, observable collection of the document's elements that pass a quick filter and an
 * optional predicate, in step with the model through Application.DocumentChanged. The constructor
 * subscribes to the event but fills nothing; OnInitialize does the first full scan. Each change
 * event sends its added, modified and deleted ids to _updateCollection, while an undo triggers a
 * full rescan. Matching ids already tracked raise OnUpdateElement, new ones are added and then
 * raise OnAddElement, and non-matching ids raise OnRemoveElement and are removed. Hook exceptions
 * are traced and swallowed.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Extensions;
using Ixsato.Revit.Comparers;
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Ixsato.Revit.DB;

public class ObserveRevitElementsBase<T> : IDisposable
    where T : Element
{
    public Document Document { get; }
    public int DocumentId { get; }

    private readonly ElementFilter _quickFilter;
    private readonly Func<T, bool>? _slowFilter;

    /// <summary>
    /// Its token is passed to both collections, and Dispose disposes it.
    /// </summary>
    private DisposeTokenSource _disposeTokenSource = null!;
    protected SortedObservableCollection<ElementIdKey, T> __BaseSourceElements { get; private set; } = null!;
    protected IReadOnlyObservableCollection<T> ReadOnlySourceElements { get; private set; } = null!;

    protected ObserveRevitElementsBase(Document document, ElementFilter? quickFilter = null, Func<T, bool>? slowFilter = null)
    {
        if (document is null) throw new ArgumentNullException(nameof(document));
        if (!document.IsValidObject) throw new InvalidOperationException("invalid document");
        Document = document;
        DocumentId = document.GetDocumentId();
        // When T is Element, no class filter is added, so the caller's filter is the only
        // restriction and must be supplied.
        if (typeof(T).Equals(typeof(Element)))
        {
            if (quickFilter is not object)
                throw new InvalidOperationException("quickFilter can't bet null when TBase is " + typeof(T).Name);
            _quickFilter = quickFilter;
        }
        else if (quickFilter is not object)
        {
            _quickFilter = new ElementClassFilter(typeof(T));
        }
        else
        {
            // An element must be of class T and also pass the caller's filter.
            _quickFilter = new LogicalAndFilter(new ElementClassFilter(typeof(T)), quickFilter);
        }
        _slowFilter = slowFilter;
        _initializeCollection();
    }

    private void _initializeCollection()
    {
        _disposeTokenSource = new DisposeTokenSource();

        __BaseSourceElements = new(_disposeTokenSource.DisposeToken);
        ReadOnlySourceElements = __BaseSourceElements.ToReadOnlySafe(_disposeTokenSource.DisposeToken);

        Document.Application.DocumentChanged += _documentChanged;
    }

    protected virtual void OnInitialize()
    {
        _updateCollection(null);
    }

    private void _updateCollection(IEnumerable<ElementId>? elementIdsChanged = null)
    {
        // A full rescan takes the union of tracked ids and ids that match now, so tracked elements
        // that were deleted or no longer match are visited and removed.
        if (elementIdsChanged is null)
        {
            var dictSource = new SortedSet<ElementId>(ElementIdComparer.Instance);
            dictSource.TryAddRange(__BaseSourceElements.Keys.Select(k => k.ElementId));
            dictSource.TryAddRange(new FilteredElementCollector(Document)
                .WherePasses(_quickFilter)
                .ToElementIds());
            elementIdsChanged = dictSource;
        }
        else
        {
            // The sorted set drops duplicates, so an id reported both as added and as modified is
            // handled once.
            elementIdsChanged = new SortedSet<ElementId>(elementIdsChanged, ElementIdComparer.Instance);
        }
        // Returns early so that no collector is built from an empty id set.
        if (!elementIdsChanged.Any())
        {
            return;
        }
        var addedRevitElements = new FilteredElementCollector(Document, (ICollection<ElementId>)elementIdsChanged)
            .WherePasses(_quickFilter)
            .Cast<T>()
            .Where(e => e is not null && (_slowFilter is null || _slowFilter.Invoke(e)))
            .ToList();
        foreach (var addedRevitElement in addedRevitElements)
        {
            var key = (ElementIdKey)addedRevitElement.Id;
            if (!__BaseSourceElements.TryGetValue(key, out _))
            {
                _addElement(key, addedRevitElement);
            }
            else
            {
                _updateElement(key);
            }
        }
        // With changed ids {1,2,3} and only 1 and 3 passing the filters, id 2 is removed whether
        // it was deleted or just stopped matching; ids never tracked also reach OnRemoveElement.
        var removedRevitElementIds = elementIdsChanged.Except(addedRevitElements.Select(e => e.Id)).ToList();
        foreach (var removedRevitElementId in removedRevitElementIds)
        {
            _removeElement((ElementIdKey)removedRevitElementId);
        }
    }

    private void _addElement(ElementIdKey key, T element)
    {
        // Added before the hook runs, so OnAddElement already finds the element in the collection.
        __BaseSourceElements.Add(key, element);
        try
        {
            OnAddElement(key, element);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex.Message);
        }
    }

    protected virtual void OnAddElement(ElementIdKey key, T element) { }

    private void _updateElement(ElementIdKey key)
    {
        try
        {
            OnUpdateElement(key);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex.Message);
        }
    }

    protected virtual void OnUpdateElement(ElementIdKey key) { }

    private void _removeElement(ElementIdKey key)
    {
        try
        {
            OnRemoveElement(key);
        }
        catch (Exception ex)
        {
            Trace.WriteLine(ex.Message);
        }
        // Removed after the hook runs, so OnRemoveElement can still read the element.
        __BaseSourceElements.Remove(key);
    }

    protected virtual void OnRemoveElement(ElementIdKey key) { }

    public virtual void Dispose()
    {
        Document.Application.DocumentChanged -= _documentChanged;
        _disposeTokenSource.Dispose();
    }

    private void _documentChanged(object? sender, DocumentChangedEventArgs e)
    {
        try
        {
            // DocumentChanged fires for every document in the application, so events from other
            // documents are dropped by comparing document ids.
            if (!Document.IsValidObject || Document.GetDocumentId() != e.GetDocument().GetDocumentId())
            {
                return;
            }
            // An undo is handled by a full rescan rather than from the event's id lists.
            if (e.Operation == UndoOperation.TransactionUndone)
            {
                _updateCollection();
                return;
            }
            _updateCollection(e.GetAddedElementIds()
            .Concat(e.GetModifiedElementIds())
            .Concat(e.GetDeletedElementIds()));
        }
        finally
        {
            // Once the observed document is no longer valid, the handler unsubscribes itself even
            // if Dispose is never called.
            if (!Document.IsValidObject)
            {
                Document.Application.DocumentChanged -= _documentChanged;
            }
        }
    }
}
