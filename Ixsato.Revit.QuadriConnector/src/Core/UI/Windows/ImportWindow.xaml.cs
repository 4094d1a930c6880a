/*
 * Hosts the Quadri import as pages of a flip view. The constructor creates one ImportContext,
 * hands that same instance to the task filter and progress controls, and listens to it so the
 * window's HasFailed follows the context's HasFailed. The Next command copies the checked tasks
 * into the context and advances a page, while Back moves one page back and Validate closes the
 * window. While the window is open, a shared handler sits on the Revit application's
 * FailuresProcessing event; OnClosing detaches it again.
 */
using Autodesk.Revit.DB;

using Ixsato.Core.ObjectModels;
using Ixsato.Revit.Helpers;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl;
using Ixsato.Revit.QuadriConnector.Core.Util;
using Ixsato.UI.WPF.Windows;

using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Windows
{
    /// <summary>
    /// Interaction logic for ImportWindow.xaml
    /// </summary>
    public partial class ImportWindow : Ixsato.UI.WPF.Windows.Window
    {
        // Private
        private Document _document = null;
        /// <summary>
        /// The configuration commands stay unassigned (the window shows no configuration page), so
        /// their public properties return null.
        /// </summary>
        private CommandHandler _taskFilter_NextCommand;
        private CommandHandler _configuration_ImportCommand;
        private CommandHandler _configuration_BackCommand;
        private CommandHandler _import_BackCommand;
        private CommandHandler _import_ValidateCommand;

        // Properties
        private static readonly DependencyPropertyKey ImportContextPropertyKey
            = DependencyProperty.RegisterReadOnly(nameof(ImportContext), typeof(ViewModels.ImportWindow.ImportContext), typeof(ImportWindow),
            new PropertyMetadata(new PropertyChangedCallback(ImportContextPropertyChanged)));

        public static readonly DependencyProperty ImportContextProperty
            = ImportContextPropertyKey.DependencyProperty;

        public ViewModels.ImportWindow.ImportContext ImportContext
        {
            get { return (ViewModels.ImportWindow.ImportContext)GetValue(ImportContextProperty); }
            private set { SetValue(ImportContextPropertyKey, value); }
        }

        private static readonly DependencyPropertyKey SelectedPagePropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(SelectedPage), typeof(ViewModels.ImportWindow.ImportWindowsPage), typeof(ImportWindow),
            new PropertyMetadata(default(ViewModels.ImportWindow.ImportWindowsPage)));

        private static readonly DependencyProperty SelectedPageProperty =
            SelectedPagePropertyKey.DependencyProperty;

        public ViewModels.ImportWindow.ImportWindowsPage SelectedPage
        {
            get { return (ViewModels.ImportWindow.ImportWindowsPage)GetValue(SelectedPageProperty); }
            private set { SetValue(SelectedPagePropertyKey, value); }
        }

        public static readonly DependencyProperty HasFailedProperty =
            DependencyProperty.Register(nameof(HasFailed), typeof(bool), typeof(ImportWindow),
            new PropertyMetadata(false));

        /// <summary>
        /// Unlike the context and page properties this is read-write, so a binding may set it too;
        /// _updateHasFailed otherwise keeps it in step with the context.
        /// </summary>
        public bool HasFailed
        {
            get => (bool)GetValue(HasFailedProperty);
            set => SetValue(HasFailedProperty, value);
        }

        /// <summary>
        /// Reads straight through to the context and throws if ImportContext has not been assigned
        /// yet.
        /// </summary>
        public Ixsato.Revit.QuadriConnector.Core.DB.OperationType OperationType => ImportContext.OperationType;

        // Constructor
        internal ImportWindow(Document document)
        {
            // Must run first, because taskFilterControl, importProgressControl and flipView are
            // only created when the XAML is loaded.
            InitializeComponent();
            this._document = document;
            ImportContext = new Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow.ImportContext(document);
            // Removed again in OnClosed, so the context stops notifying the window once it is
            // closed.
            ImportContext.PropertyChanged += ImportContext_PropertyChanged;
            // Paired with the removal in OnClosing; both use the same static method, so the -=
            // there finds exactly the handler added here.
            this._document.Application.FailuresProcessing += ManageFailuresHelper.Application_FailuresProcessing;

            _taskFilter_NextCommand = new CommandHandler(_taskFilter_NextExecute, _taskFilter_NextCanExecute);
            _import_BackCommand = new CommandHandler(_import_BackExecute, _import_BackCanExecute);
            _import_ValidateCommand = new CommandHandler(_import_ValidateExecute, _import_ValidateCanExecute);
            // Both controls receive the same context instance, so the selection from the filter
            // and the state used by the progress control are one object.
            taskFilterControl.ImportContext = ImportContext;
            importProgressControl.ImportContext = ImportContext;
            // The progress control's own Back reuses the Back command's action and moves the flip
            // view one page back; its Cancel closes the whole window.
            importProgressControl.Back += (s, e) => _import_BackExecute(null);
            importProgressControl.Cancel += (s, e) => Close();
        }

        // Events
        private static void ImportContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Enables the third action button directly rather than through a command's CanExecute, so
        /// it stays enabled until something else resets it.
        /// </summary>
        internal void RaiseImportCanExecute()
        {
            this.flipView.ActionButton3.IsEnabled = true;
        }

        /// <summary>
        /// True only when the context reports that the import failed.
        /// </summary>
        private void _updateHasFailed()
        {
            // Comparing against true turns a missing context into false instead of throwing.
            HasFailed = ImportContext?.HasFailed == true;
        }

        protected override void OnClosed(EventArgs e)
        {
            // The null check keeps closing from throwing when no context was assigned.
            if (null != ImportContext)
            {
                ImportContext.PropertyChanged -= ImportContext_PropertyChanged;
            }
            base.OnClosed(e);
        }

        #region Commands
        // Filter Next Command
        public ICommand TaskFilter_NextCommand => _taskFilter_NextCommand;
        /// <summary>
        /// The checked tasks, at every level of the tree, are the ones imported.
        /// </summary>
        private void _taskFilter_NextExecute(object parameter)
        {
            // Flatten yields each root and then its descendants depth first, so the checked test
            // sees every node. For example, an unchecked root A with a checked child B contributes
            // only B's task. A null QuadriTasks gives an empty list, and only an IsChecked of
            // exactly true passes.
            ImportContext.SelectedQuadriTasks = (taskFilterControl.QuadriTasks ?? Enumerable.Empty<TaskWrapperVM>())
                .SelectMany(t => t.Flatten(vm => vm.Children))
                .Where(t => t.IsChecked == true).Select(t => t.Task).ToList();
            // The selection is stored before the page changes, so the list is already in the
            // context when the next page is shown.
            flipView.MoveToNextPage();
        }
        /// <summary>
        /// Always true, so Next is never disabled even with nothing checked; SelectedQuadriTasks
        /// then becomes an empty list.
        /// </summary>
        private bool _taskFilter_NextCanExecute(object parameter)
        { return true; }

        // Configuration Import Command
        public ICommand Configuration_ImportCommand => _configuration_ImportCommand;
        private void _configuration_ImportExecute(object parameter)
        {

        }
        private bool _configuration_ImportCanExecute(object parameter)
        { return true; }

        // Configuration Back Command
        public ICommand Configuration_BackCommand => _configuration_BackCommand;
        private void _configuration_ImportBackExecute(object parameter)
        {

        }
        private bool _configuration_ImportBackCanExecute(object parameter)
        { return true; }

        // Import Back Command
        public ICommand Import_BackCommand => _import_BackCommand;
        /// <summary>
        /// Also called from the progress control's Back event with a null parameter, which this
        /// method does not use.
        /// </summary>
        private void _import_BackExecute(object parameter)
        {
            flipView.MoveToPreviousPage();
        }
        private bool _import_BackCanExecute(object parameter)
        { return true; }

        // Import Validate Command
        public ICommand Import_ValidateCommand => _import_ValidateCommand;
        /// <summary>
        /// Validate only closes the window; it sets no DialogResult.
        /// </summary>
        private void _import_ValidateExecute(object parameter)
        {
            Close();
        }
        private bool _import_ValidateCanExecute(object parameter)
        { return true; }
        #endregion

        /// <summary>
        /// Only a change of the context's HasFailed recomputes HasFailed.
        /// </summary>
        private void ImportContext_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // nameof keeps this text comparison tied to the context property's name at compile
            // time; changes to any other property are ignored.
            if (e.PropertyName == nameof(Core.UI.ViewModels.ImportWindow.ImportContext.HasFailed))
            {
                _updateHasFailed();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Removes the application handler added in the constructor; this runs before OnClosed,
            // which drops the context subscription.
            this._document.Application.FailuresProcessing -= ManageFailuresHelper.Application_FailuresProcessing;
            base.OnClosing(e);
        }
    }
}
