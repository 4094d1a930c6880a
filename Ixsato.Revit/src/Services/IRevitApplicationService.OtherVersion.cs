/*
 * Contract for a service that exposes the Revit application, the active document and view, and
 * open documents as read-only observable collections. It reports property changes through
 * INotifyPropertyChanged, so bound views can follow the active document and view. It also relays
 * document lifecycle, view and element-change events to subscribers. Documents, MainDocuments and
 * LinkedDocuments are three separate collections, not filters computed by the caller.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using System;
using System.ComponentModel;

namespace Ixsato.Revit.Services
{
    public interface IRevitApplicationService : INotifyPropertyChanged
    {
        UIApplication UIApplication { get; }
        Application Application { get; }
        UIDocument ActiveUIDocument { get; }
        Document ActiveDocument { get; }
        View ActiveView { get; }
        IReadOnlyObservableCollection<Document> Documents { get; }
        IReadOnlyObservableCollection<Document> MainDocuments { get; }
        IReadOnlyObservableCollection<Document> LinkedDocuments { get; }

        event EventHandler<ActiveDocumentChangedEventArgs> ActiveDocumentChanged;
        event EventHandler<DocumentOpeningEventArgs> DocumentOpening;
        event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        event EventHandler<DocumentClosingEventArgs> DocumentClosing;
        event EventHandler<DocumentClosedEventArgs> DocumentClosed;
        event EventHandler<ActiveViewChangedEventArgs> ActiveViewChanged;
        /// <summary>
        /// Both element-change events use the same argument type, so one handler can be attached to
        /// either.
        /// </summary>
        event EventHandler<ElementChangedEventArgs> DocumentElementChanged;
        event EventHandler<ElementChangedEventArgs> ActiveDocumentElementChanged;
    }
}
