/*
 * Exposes the running Revit application together with its active UI document, document and view,
 * and three read-only observable document collections: all, main and linked documents. Revit
 * document and view notifications are republished as standard EventHandler events, so subscribers
 * use normal += and -= handling. Because the interface extends INotifyPropertyChanged, listeners
 * can also observe changes to its properties.
 */
using Ixsato.Revit.DB.Events;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Ixsato.Core.Collections.Generic;
using System.ComponentModel;

namespace Ixsato.Revit.Services
{
    public interface IRevitApplicationService : INotifyPropertyChanged
    {
        #region Properties

        UIApplication UIApplication { get; }

        Application Application { get; }

        UIDocument ActiveUIDocument { get; }

        Document ActiveDocument { get; }

        View ActiveView { get; }

        /// <summary>
        /// The collections are typed read-only and observable, so consumers can watch documents
        /// come and go but cannot add or remove entries through this interface.
        /// </summary>
        IReadOnlyObservableCollection<Document> Documents { get; }

        IReadOnlyObservableCollection<Document> MainDocuments { get; }

        IReadOnlyObservableCollection<Document> LinkedDocuments { get; }

        #endregion Properties

        #region RevitAPI Event Wrappers

        event System.EventHandler<ActiveDocumentChangedEventArgs> ActiveDocumentChanged;

        event System.EventHandler<DocumentOpeningEventArgs> DocumentOpening;

        event System.EventHandler<DocumentOpenedEventArgs> DocumentOpened;

        event System.EventHandler<DocumentClosingEventArgs> DocumentClosing;

        event System.EventHandler<DocumentClosedEventArgs> DocumentClosed;

        event System.EventHandler<ActiveViewChangedEventArgs> ActiveViewChanged;

        /// <summary>
        /// DocumentElementChanged and ActiveDocumentElementChanged share one argument type and are
        /// told apart only by which event a handler subscribes to.
        /// </summary>
        event System.EventHandler<ElementChangedEventArgs> DocumentElementChanged;

        event System.EventHandler<ElementChangedEventArgs> ActiveDocumentElementChanged;

        #endregion RevitAPI Event Wrappers
    }
}
