/*
 * Holds the state of an import or export run for one Revit document: the Quadri task list, the
 * tasks the user selected, the base point and flags for running, failing and refreshing. Each
 * settable property raises PropertyChanged through SetProperty so bound views refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Extensions;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.DB;

using Autodesk.Revit.DB;

using Microsoft.Win32;

using Novapoint.Service.Collections;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// Represents an import or export context.
    /// </summary>
    public partial class ImportExportContext : INotifyPropertyChanged
    {
        private readonly object _lock = new();
        private readonly Document document;

        private bool _refreshing;
        private List<TaskWrapper> _selectedQuadriTasks = new();
        /// <summary>
        /// The editable list stays private; outside code gets only the read-only view built from it
        /// in the constructor.
        /// </summary>
        private readonly IObservableCollection<TaskWrapper> _quadriTasks = new ObservableCollection<TaskWrapper>();
        /// <summary>
        /// Topography is the base point used until the user picks another.
        /// </summary>
        private RefPointType _basePoint = RefPointType.Topography;
        private bool _isRunning;
        private bool _hasFailed;

        private readonly IReadOnlyObservableCollection<TaskWrapper> quadriTasks;

        #region Constructors

        /// <summary>
        /// Protected, so only subclasses create a context.
        /// </summary>
        protected ImportExportContext(Document document)
        {
            this.document = document;
            // The view is created once and reused, so bindings to QuadriTasks keep the same
            // instance.
            quadriTasks = _quadriTasks.ToReadOnly();
        }

        #endregion Constructors

        #region Properties

        public Document Document => document;

        public IReadOnlyObservableCollection<TaskWrapper> QuadriTasks => quadriTasks;

        /// <summary>
        /// Notification happens only when the whole list is replaced; adding to or removing from
        /// the current List&lt;TaskWrapper&gt; raises no event.
        /// </summary>
        public List<TaskWrapper> SelectedQuadriTasks
        {
            get => _selectedQuadriTasks;
            set => SetProperty(ref _selectedQuadriTasks, value);
        }


        public bool Refreshing
        {
            get => _refreshing;
            private set => SetProperty(ref _refreshing, value);
        }

        public RefPointType BasePoint
        {
            get => _basePoint;
            set => SetProperty(ref _basePoint, value);
        }

        public bool IsRunning
        {
            get => _isRunning;
            set => SetProperty(ref _isRunning, value);
        }

        public bool HasFailed
        {
            get => _hasFailed;
            set => SetProperty(ref _hasFailed, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears the list and awaits an already completed task, so the returned task finishes
        /// synchronously with the list empty.
        /// </summary>
        public async Task RefreshTaskAsync()
        {
            _quadriTasks.Clear();
            await Task.CompletedTask;
        }

        #endregion Methods

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises one event per name given, in order; with no names nothing is raised.
        /// </summary>
        protected void OnPropertyChanged(params string[] propertiesNames)
        {
            foreach (var propertyName in propertiesNames)
            {
                PropertyChanged?.Invoke(this, new(propertyName));
            }
        }

        #endregion INotifyPropertyChanged

        #region QuadiServer

        private void _startServer()
        {

        }

        #endregion QuadiServer
    }
}
