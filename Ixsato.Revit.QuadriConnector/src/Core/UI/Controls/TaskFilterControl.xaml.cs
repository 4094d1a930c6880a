/*
 * Loads a tree of task wrapper view models from whichever import or export context is set,
 * publishes it through a read-only dependency property, and keeps parent and child check states in
 * step. Setting either context reloads the list. The reload detaches the handlers from the old
 * items and fetches the tasks. Once the fetch completes, the new list is stored, parents are
 * flagged with HasChild, the check handlers are attached and the first item is checked. The two
 * handlers work as a pair. One turns an uncheck of a parent into null. The other pushes a leaf's
 * state up to parents whose children all read false.
 */
using Ixsato.Core.Collections.Generic;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using static Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.CheckItem;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow;
using Ixsato.Revit.QuadriConnector.Resources;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls
{
    public partial class TaskFilterControl : UserControl
    {
        #region ImportContextProperty

        /// <summary>
        /// Assigning an import context reloads the task list, but an export context that is also
        /// set still supplies the tasks.
        /// </summary>
        public static readonly DependencyProperty ImportContextProperty = DependencyProperty.Register(
            nameof(ImportContext), typeof(ImportContext), typeof(TaskFilterControl),
            new PropertyMetadata(ImportContextPropertyChanged));

        /// <summary>
        /// The as-cast with ?. makes this callback do nothing for any object that is not a
        /// TaskFilterControl.
        /// </summary>
        private static void ImportContextPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = d as TaskFilterControl;
            control?._initializeQuadrisTasks();
        }

        public ImportContext ImportContext
        {
            get => (ImportContext) GetValue(ImportContextProperty);
            set => SetValue(ImportContextProperty, value);
        }

        #endregion

        #region ExportContextProperty

        public static readonly DependencyProperty ExportContextProperty = DependencyProperty.Register(
            nameof(ExportContext), typeof(ExportContext), typeof(TaskFilterControl),
            new PropertyMetadata(ExportContextPropertyChanged));

        private static void ExportContextPropertyChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var control = d as TaskFilterControl;
            control?._initializeQuadrisTasks();
        }

        public ExportContext ExportContext
        {
            get => (ExportContext) GetValue(ExportContextProperty);
            set => SetValue(ExportContextProperty, value);
        }

        #endregion

        #region QuadriTasksProperty

        /// <summary>
        /// Registered read-only, so only this control can replace the list, through the private
        /// setter that holds the key; bindings read it through QuadriTasksProperty.
        /// </summary>
        private static readonly DependencyPropertyKey QuadriTasksPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(QuadriTasks), typeof(IReadOnlyObservableCollection<TaskWrapperVM>), typeof(TaskFilterControl),
            new PropertyMetadata(null));

        public static readonly DependencyProperty QuadriTasksProperty = QuadriTasksPropertyKey.DependencyProperty;

        public IReadOnlyObservableCollection<TaskWrapperVM> QuadriTasks
        {
            get => (IReadOnlyObservableCollection<TaskWrapperVM>) GetValue(QuadriTasksProperty);
            private set => SetValue(QuadriTasksPropertyKey, value);
        }

        #endregion

        #region OperationTypeProperty

        public static readonly DependencyProperty OperationTypeProperty = DependencyProperty.Register(
            nameof(OperationType), typeof(OperationType), typeof(TaskFilterControl),
            new PropertyMetadata(default(OperationType)));

        public OperationType OperationType
        {
            get => (OperationType) GetValue(OperationTypeProperty);
            set => SetValue(OperationTypeProperty, value);
        }

        #endregion

        private TaskFilterControl control;

        public TaskFilterControl()
        {
            InitializeComponent();
        }

        private void _initializeQuadrisTasks()
        {
            // Handlers come off first so the old items stop driving check logic while the fetch
            // runs; the failure branch below attaches them again.
            if (QuadriTasks?.Any() == true)
            {
                foreach (var quadriTask in QuadriTasks)
                {
                    quadriTask.BeforCheckedChanged -= TaskVM_BeforCheckedChanged;
                    quadriTask.AfterCheckedChanged -= TaskVM_AfterCheckedChanged;
                }
            }

            // When both contexts are set, the export fetch overwrites the import one, though
            // ImportContext.GetTasks is still called.
            Task<ReadOnlyObservableCollection<TaskWrapperVM>> task = null; 
            if (ImportContext != null)
                task = ImportContext.GetTasks();

            if (ExportContext != null)
            {
                task = ExportContext.GetTasks();
            }

            // With neither context set, nothing is fetched and the current list stays as it is.
            if (task == null) return;

            // The continuation runs on the captured UI synchronization context, so it can set the
            // dependency property directly. A failed fetch keeps the old list and its handlers.
            task.ContinueWith(t =>
            {
                // A cancelled fetch is handled like a failed one, except that no message is shown.
                if (t.IsFaulted || t.IsCanceled)
                {
                    if (QuadriTasks != null)
                    {
                        foreach (var quadriTask in QuadriTasks)
                        {
                            quadriTask.BeforCheckedChanged += TaskVM_BeforCheckedChanged;
                            quadriTask.AfterCheckedChanged += TaskVM_AfterCheckedChanged;
                        }
                    }

                    // GetBaseException unwraps the AggregateException, so the message shown is
                    // that of the innermost error.
                    if (t.IsFaulted)
                        MessageBox.Show(t.Exception.GetBaseException().Message);
                    return;
                }

                QuadriTasks = t.Result;

                // HasChild has to be set before the handlers are attached and the first item is
                // checked, because both handlers branch on it.
                _disableCheckIfHasChlid(t.Result);

                foreach (var quadriTask in QuadriTasks)
                {
                    quadriTask.BeforCheckedChanged += TaskVM_BeforCheckedChanged;
                    quadriTask.AfterCheckedChanged += TaskVM_AfterCheckedChanged;
                }

                // Checking the first top-level item goes through the handlers just attached; the
                // continuation already runs on the UI thread, so Dispatcher.Invoke runs the
                // delegate at once.
                Dispatcher.Invoke(() =>
                {
                    if (QuadriTasks?.Any() == true)
                        QuadriTasks[0].IsChecked = true;
                });
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Sets HasChild to true on every node whose Children list is non-empty; without an
        /// argument it walks the current QuadriTasks. The recursive call walks the matched nodes'
        /// children again and only sets the same flag, and no node is reset to false here.
        /// </summary>
        private void _disableCheckIfHasChlid(IEnumerable<TaskWrapperVM> taskVMs = null)
        {
            taskVMs ??= QuadriTasks;

            if (taskVMs == null) return;

            foreach (var taskVM in taskVMs)
            {
                foreach (var individualTask in taskVM.Flatten(vm => vm.Children).Where(vm => vm.Children?.Any() == true))
                {
                    individualTask.HasChild = true;
                    _disableCheckIfHasChlid(individualTask.Children);
                }
            }
        }

        /// <summary>
        /// Changes each requested state before it is applied. A request for true goes ahead. A
        /// request for false on a parent node sets it to null instead, so parents never end up
        /// plainly unchecked.
        /// </summary>
        private void TaskVM_BeforCheckedChanged(object sender, BeforeCheckEventArgs e)
        {
            // The direct cast expects every sender to be a TaskWrapperVM; any other sender throws
            // InvalidCastException.
            var subject = (TaskWrapperVM) sender;
            // A CheckState other than Checked or Unchecked passes through unchanged.
            switch (e.NewValue)
            {
                case CheckState.Checked:
                    break;
                case CheckState.Unchecked:
                    if (subject.HasChild)
                    {
                        subject.IsChecked = null;
                        // Cancelling keeps the requested false from being applied over the null
                        // just assigned.
                        e.Cancel = true;
                    }

                    break;
            }
        }

        /// <summary>
        /// Only a leaf pushes its state upward, and it goes only to ancestors from Parents() whose
        /// children all read false. Example: leaf A is unchecked while its sibling B already is, so
        /// their parent is assigned false.
        /// </summary>
        private void TaskVM_AfterCheckedChanged(object sender, AfterCheckEventArgs e)
        {
            var subject = (TaskWrapperVM) sender;
            if (!subject.HasChild)
            {
                // ToList evaluates the condition for every ancestor before any assignment, so each
                // ancestor is judged on states from before this change.
                subject.Parents().Where(vm =>
                {
                    // A child at null does not count as false, so a partly checked child keeps its
                    // ancestor unchanged.
                    return vm.Children.TrueForAll(cvm => cvm.IsChecked == false);
                }).ToList().ForEach(vm =>
                {
                    vm.IsChecked = subject.IsChecked;
                });
            }
        }
    }
}
