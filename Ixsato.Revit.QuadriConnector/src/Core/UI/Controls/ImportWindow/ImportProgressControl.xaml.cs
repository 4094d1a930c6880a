/*
 * Runs an import from the UI in two stages: InitImportCommand builds the import state step from
 * the ImportContext and generates the step list with its view models, and RunImportCommand then
 * runs that step and watches it. The _isInitialized flag switches the commands, with
 * InitImportCommand enabled only before initialization and the run and cancel commands only after,
 * and a requery makes buttons notice the switch. The import state is checked when the step
 * collection reports a change and again when the run task ends. Success is reported as a bubbling
 * Validate routed event and failure as HasImportFailed, which is also copied into the context.
 */
using System.Windows.Input;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Extensions;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.Models;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Ixsato.Revit.QuadriConnector.Core.Extensions;
using Ixsato.Revit.QuadriConnector.Core.Helpers.Extensions;
using Ixsato.Revit.QuadriConnector.Core.Import;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow;
using Ixsato.UI.WPF;
using Element = Autodesk.Revit.DB.Element;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.ImportWindow
{
    /// <summary>
    /// Interaction logic for ImportProgressControl.xaml
    /// </summary>
    /// <inheritdoc cref="UserControl"/>
    public partial class ImportProgressControl : UserControl, INotifyPropertyChanged
    {
        private IModelsConfigurationService _modelsConfigurationService;
        /// <summary>
        /// Assigned by _initImportExecute and null before that, so the run members need
        /// InitImportCommand to have executed first.
        /// </summary>
        private RunableStepCollection<ImportStateStep> _stepCollection;
        private CancellationTokenSource _exporCancellationTokenSource;
        /// <summary>
        /// The step passed to RunStepAsync; its IsFaulted flag decides whether the import has
        /// failed.
        /// </summary>
        private ImportStateStep _importStateStep;
        private bool _hasImportFailed;

        /// <summary>
        /// Gates the commands: false enables only InitImportCommand, true enables RunImportCommand
        /// and CancelImportCommand.
        /// </summary>
        private bool _isInitialized = default;

        /// <summary>
        /// Registered without a change callback, so assigning a different context after
        /// initialization does not rebuild the step.
        /// </summary>
        private static readonly DependencyProperty ImportContextProperty = DependencyProperty.Register(
            nameof(ImportContext),
            typeof(ImportContext),
            typeof(ImportProgressControl),
            new PropertyMetadata());

        /// <summary>
        /// Read-only key: Steps is set only by _initImportExecute through the private setter.
        /// </summary>
        private static readonly DependencyPropertyKey StepsPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(Steps),
            typeof(IReadOnlyObservableCollection<StepVM>),
            typeof(ImportProgressControl),
            new PropertyMetadata());

        /// <summary>
        /// Identifies the <see cref="StepsProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StepsProperty = StepsPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the <see cref="BackEvent"/> routed event.
        /// </summary>
        public static readonly RoutedEvent BackEvent = EventManager.RegisterRoutedEvent("Back", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImportProgressControl));

        /// <summary>
        /// Identifies the <see cref="CancelEvent"/> routed event.
        /// </summary>
        public static readonly RoutedEvent CancelEvent = EventManager.RegisterRoutedEvent("Cancel", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImportProgressControl));

        /// <summary>
        /// Identifies the <see cref="ValidateEvent"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ValidateEvent = EventManager.RegisterRoutedEvent("Validate", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ImportProgressControl));

        /// <summary>
        /// Each command is created on first access of its property and the same instance is
        /// returned afterwards.
        /// </summary>
        private ICommand _runImportCommand;
        private ICommand _initImportCommand;
        private ICommand _cancelImportCommand;

        private ImportProgressControl control;

        /// <summary>
        /// Import progress control
        /// </summary>
        public ImportProgressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Import context
        /// </summary>
        public ImportContext ImportContext
        {
            get => (ImportContext)GetValue(ImportContextProperty);
            set => SetValue(ImportContextProperty, value);
        }

        /// <summary>
        /// Steps
        /// </summary>
        public IReadOnlyObservableCollection<StepVM> Steps
        {
            get => (IReadOnlyObservableCollection<StepVM>)GetValue(StepsProperty);
            private set => SetValue(StepsPropertyKey, value);
        }

        /// <summary>
        /// Raises PropertyChanged on this control, which implements INotifyPropertyChanged
        /// alongside its dependency properties.
        /// </summary>
        private RunableStepCollection<ImportStateStep> StepCollection 
        { 
            get => _stepCollection;
            set 
            { 
                _stepCollection = value;
                OnPropertyChanged(nameof(StepCollection));
            } 
        }

        private CancellationTokenSource ImporCancellationTokenSource
        {
            get => _exporCancellationTokenSource;
            set
            {
                _exporCancellationTokenSource = value;
                OnPropertyChanged(nameof(ImporCancellationTokenSource));
            }
        }

        /// <summary>
        /// Indicates whether the import has failed.
        /// </summary>
        public bool HasImportFailed
        {
            get => _hasImportFailed;
            // In this class the flag is only ever set to true, and once true _checkImportState
            // stops evaluating.
            private set
            {
                _hasImportFailed = value;
                OnPropertyChanged(nameof(HasImportFailed));
            }
        }

        /// <summary>
        /// Attaches the handler to the steps that _initImportExecute built; it must have run first,
        /// or this throws.
        /// </summary>
        private void _initializeSteps()
        {
            // From here on, every change the step collection reports triggers a state check.
            StepCollection.PropertyChanged += _stepCollection_PropertyChanged;
        }

        private void _runStep()
        {
            // Runs with CancellationToken.None, so no token source here is tied to the run; the
            // task is only observed by the continuation below.
            var t = StepCollection.RunStepAsync(_importStateStep, CancellationToken.None);

            // The continuation is created inside a dispatcher call so that
            // FromCurrentSynchronizationContext captures the UI thread's context and the
            // continuation runs on the UI thread, where dependency properties such as
            // ImportContext can be read.
            Dispatcher.InvokeAsync(() =>
            {
                // ContinueWith without options runs after success, fault or cancellation alike, so
                // the state check and the HasFailed copy happen in every case.
                t.ContinueWith(t =>
                {
                    _checkImportState();
                    // Copied after the check, so the context receives the flag as just updated.
                    ImportContext.HasFailed = HasImportFailed;
                    _raiseCommand();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            });
        }

        private void _raiseCommand()
        {
            // Makes WPF re-query every command's CanExecute so buttons pick up the new
            // _isInitialized value; the call is posted to the dispatcher so it runs on the UI
            // thread.
            Dispatcher.InvokeAsync(() => CommandManager.InvalidateRequerySuggested());
        }

        private void _checkImportState()
        {
            // Failure is final: once flagged, nothing is evaluated again, so Validate is not
            // raised after a failure.
            if (HasImportFailed)
            {
                return;
            }

            // Failure (a faulted import state) is checked before success (no run going on and
            // every step completed).
            if (_importStateStep.IsFaulted)
            {
                HasImportFailed = true;
            }
            else if (!StepCollection.Running && Steps.All(s => s.Completed))
            {
                // Raised only when the collection is idle and every step view model reports
                // Completed; with an empty Steps list All returns true, so an idle empty
                // collection counts as finished.
                RaiseValidateEvent();
            }
        }

        /// <summary>
        /// Back event
        /// </summary>
        public event RoutedEventHandler Back
        {
            add => AddHandler(BackEvent, value);
            remove => RemoveHandler(BackEvent, value);
        }

        private void RaiseBackEvent()
        {
            // Source is set to this control so that handlers further up the tree see it as the
            // origin after bubbling.
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(BackEvent)
                                              {
                                                  Source = this
                                              };

            RaiseEvent(routedEventArgs);
        }

        /// <summary>
        /// Cancel event
        /// </summary>
        public event RoutedEventHandler Cancel
        {
            add => AddHandler(CancelEvent, value);
            remove => RemoveHandler(CancelEvent, value);
        }


        private void RaiseCancelEvent()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(CancelEvent)
            {
                Source = this,
            };
            
            RaiseEvent(routedEventArgs);
        }

        /// <summary>
        /// Validate event
        /// </summary>
        public event RoutedEventHandler Validate
        {
            add => AddHandler(ValidateEvent, value);
            remove => RemoveHandler(ValidateEvent, value);
        }

        private void RaiseValidateEvent()
        {
            RoutedEventArgs routedEventArgs = new RoutedEventArgs(ValidateEvent)
                                              {
                                                  Source = this
                                              };

            RaiseEvent(routedEventArgs);
        }

        /// <summary>
        /// RunImportCommand
        /// </summary>
        public ICommand RunImportCommand => _runImportCommand ?? (_runImportCommand = new ParameterCommand(_runImportExecute, _runImportCanExecute));

        private void _runImportExecute(object parameter)
        {
            // The change handler is attached just before the run starts, so state checks begin
            // together with the run.
            _initializeSteps();
            _runStep();
        }

        private bool _runImportCanExecute(object parameter)
        {
            return _isInitialized;
        }

        /// <summary>
        /// InitImportCommand
        /// </summary>
        public ICommand InitImportCommand => _initImportCommand ?? (_initImportCommand = new ParameterCommand(_initImportExecute, _initImportCanExecute));

        private void _initImportExecute(object parameter)
        {
            // Reads the document, the parents of the selected Quadri tasks, LodValue and
            // GroupByTask from ImportContext without a null check, so the context must be assigned
            // before this command executes.
            _importStateStep = new ImportStateStep(Dispatcher, ImportContext.Document, ImportContext.SelectedQuadriTasks.Select(t => t.Parent),
                ImportContext.LodValue, ImportContext.GroupByTask);
            // The generator is called without the import step; that step is supplied later, when
            // _runStep passes it to RunStepAsync.
            StepCollection = QuadriImportStepGenerator.Generate();
            // The view models are taken from the same steps that _runStep later runs, so the
            // displayed list matches what runs.
            this.Steps = new ObservableCollection<StepVM>(((IReadOnlyObservableCollection<StepInformation<IStep>>)StepCollection)
                .Select(s => new StepVM(s.Step, s.StepProgress))).ToReadOnly();
            // Set before the requery so that InitImportCommand turns off and the run and cancel
            // commands turn on.
            _isInitialized = true;
            _raiseCommand();
        }

        private bool _initImportCanExecute(object parameter)
        {
            return !_isInitialized;
        }

        /// <summary>
        /// CancelImportCommand
        /// </summary>
        public ICommand CancelImportCommand => _cancelImportCommand ?? (_cancelImportCommand = new ParameterCommand(_cancelImportExecute, _cancelImportCanExecute));

        private void _cancelImportExecute(object parameter)
        {
            // Raising the Cancel routed event is all this does; no running step is stopped here.
            RaiseCancelEvent();
        }

        private bool _cancelImportCanExecute(object parameter)
        {
            return _isInitialized;
        }

        private void _stepCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property change, whatever its name, triggers a full state check.
            _checkImportState();
        }

        #region INotifyPropertyChanged

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            // The null-conditional call does nothing when no listener is attached.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
