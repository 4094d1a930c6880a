/*
 * Runs the export as a series of steps through three commands: initialise, run and cancel.
 * InitExport builds a step collection from the selected configuration's states plus one view model
 * per step, then calls Init on each step on a worker thread. Only an initialisation that does not
 * fault sets _isInitialized, which enables RunExport and disables InitExport for good. RunExport
 * creates a cancellation source and runs the current step off the UI thread, raising Validate when
 * the step succeeds. When the step collection reports MustAsk, a ContextualHandler deals with the
 * question and is given _runStep to resume the export; if it has no dialog, Cancel is raised
 * instead. Command states are re-queried after each of these transitions.
 */
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Step;
using Ixsato.Revit.QuadriConnector.Core.Commands;
using Ixsato.Revit.QuadriConnector.Core.Export;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ExportWindow;
using Ixsato.Revit.QuadriConnector.Resources.Localisation;
using Ixsato.Revit.QuadriConnector.Resources.Localisation.UI.Resources.ExportStates;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.ExportWindow
{
    public partial class ExportProgressControl : INotifyPropertyChanged
    {
        private IModelsConfigurationService _modelsConfigurationService;
        /// <summary>
        /// Set by _initializeSteps. Command availability and the MustAsk handling both read it
        /// through StepCollection.
        /// </summary>
        private RunableStepCollection<ExportStateStep> _stepCollection;
        /// <summary>
        /// Null until the first run. A cancelled source counts as "not running", which lets
        /// RunExport start again.
        /// </summary>
        private CancellationTokenSource _exporCancellationTokenSource;
        /// <summary>
        /// The step _runStep runs next: null before the first run, then either the first step or
        /// the step that raised a question.
        /// </summary>
        private ExportStateStep _exportStateStep;
        private bool _hasExportFailed;
        /// <summary>
        /// Set only by the InitExport continuation, and only when Init did not fault.
        /// </summary>
        private bool _isInitialized;

        public ExportProgressControl()
        {
            InitializeComponent();
        }

        #region ExportContext

        /// <summary>
        /// Has no change callback; it is read when the steps are built and when a question's error
        /// flag is stored.
        /// </summary>
        private static readonly DependencyProperty ExportContextProperty = DependencyProperty.Register(
            nameof(ExportContext),
            typeof(ExportContext),
            typeof(ExportProgressControl),
            new PropertyMetadata());

        public ExportContext ExportContext
        {
            get => (ExportContext) GetValue(ExportContextProperty);
            set => SetValue(ExportContextProperty, value);
        }

        #endregion

        #region Steps

        /// <summary>
        /// One StepVM per step, in the same order as StepCollection.
        /// </summary>
        private static readonly DependencyPropertyKey StepsPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(Steps),
                typeof(IReadOnlyObservableCollection<StepVM>),
                typeof(ExportProgressControl),
                new PropertyMetadata());

        public static readonly DependencyProperty StepsProperty = StepsPropertyKey.DependencyProperty;

        public IReadOnlyObservableCollection<StepVM> Steps
        {
            get => (IReadOnlyObservableCollection<StepVM>) GetValue(StepsProperty);
            private set => SetValue(StepsPropertyKey, value);
        }

        #endregion

        #region StepCollection

        private RunableStepCollection<ExportStateStep> StepCollection
        {
            get => _stepCollection;
            set
            {
                _stepCollection = value;
                OnPropertyChanged(nameof(StepCollection));
            }
        }

        #endregion

        #region ExporCancellationTokenSource

        private CancellationTokenSource ExporCancellationTokenSource
        {
            get => _exporCancellationTokenSource;
            set
            {
                _exporCancellationTokenSource = value;
                OnPropertyChanged(nameof(ExporCancellationTokenSource));
            }
        }

        #endregion

        #region HasExportFailed

        public bool HasExportFailed
        {
            get => _hasExportFailed;
            private set
            {
                // Raises PropertyChanged only on a real change, so bindings are not refreshed for
                // a repeated value.
                if (_hasExportFailed == value)
                {
                    return;
                }

                _hasExportFailed = value;
                OnPropertyChanged(nameof(HasExportFailed));
            }
        }

        #endregion

        /// <summary>
        /// Needs ExportContext.ModelsConfigurationDataSelected to be set, since each of its States
        /// produces one ExportStateStep. The handler is attached to the new collection so that
        /// CanRun and MustAsk changes reach the commands.
        /// </summary>
        private void _initializeSteps()
        {
            StepCollection = new RunableStepCollection<ExportStateStep>(
                ExportContext.ModelsConfigurationDataSelected.States.Select(i => i.CreateExportStateStep()));

            Steps = new ObservableCollection<StepVM>(StepCollection.Select(i => i.CreateStepVM()));

            StepCollection.PropertyChanged += _stepCollection_PropertyChanged;
        }

        private void _runStep()
        {
            // The step runs on a worker thread. A question picks the step in the MustAsk handler;
            // without one the run starts with the first step.
            _exportStateStep ??= StepCollection.First();
            // Needs a token source already set by _runExportExecute. The token lets a cancel reach
            // the running step.
            var t = Task.Run(() => { _exportStateStep.Run(ExporCancellationTokenSource.Token); });

            // The continuation runs on a pool thread whatever the outcome, so the export command
            // is always unfrozen. UI work is then marshalled to the dispatcher.
            t.ContinueWith(_ =>
            {
                MainCommands.CoreExportCommand.SetFreeze(false);

                Dispatcher.Invoke(() =>
                {
                    // Asks WPF to re-query CanExecute for command-bound controls now that the
                    // worker has finished.
                    CommandManager.InvalidateRequerySuggested();

                    // Validate is raised only when the step ran to completion, not when it faulted
                    // or was cancelled.
                    if (t.IsCompletedSuccessfully)
                    {
                        RaiseValidateEvent();
                    }
                });
            });
        }

        /// <summary>
        /// Must run on the UI thread; the worker continuations call it through Dispatcher.Invoke.
        /// </summary>
        private void _raiseCommand()
        {
            ((RelayCommand) InitExportCommand).RaiseCanEecuteChanged();
            ((RelayCommand) RunExportCommand).RaiseCanEecuteChanged();
            ((RelayCommand) CancelExportCommand).RaiseCanEecuteChanged();
        }

        #region RoutedEvents - Back

        /// <summary>
        /// Bubbles up to the hosting element. It is raised after CancelExport.
        /// </summary>
        public static readonly RoutedEvent BackEvent = EventManager.RegisterRoutedEvent(
            "Back",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(ExportProgressControl));

        public event RoutedEventHandler Back
        {
            add => AddHandler(BackEvent, value);
            remove => RemoveHandler(BackEvent, value);
        }

        private void RaiseBackEvent()
        {
            RaiseEvent(new RoutedEventArgs(BackEvent));
        }

        #endregion

        #region RoutedEvents - Cancel

        /// <summary>
        /// Bubbles up to the hosting element. It is raised when a question arises and no dialog is
        /// available to handle it.
        /// </summary>
        public static readonly RoutedEvent CancelEvent = EventManager.RegisterRoutedEvent(
            "Cancel",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(ExportProgressControl));

        public event RoutedEventHandler Cancel
        {
            add => AddHandler(CancelEvent, value);
            remove => RemoveHandler(CancelEvent, value);
        }

        private void RaiseCancelEvent()
        {
            RaiseEvent(new RoutedEventArgs(CancelEvent));
        }

        #endregion

        #region RoutedEvents - Validate

        /// <summary>
        /// Bubbles up to the hosting element. It is raised after a step completes successfully.
        /// </summary>
        public static readonly RoutedEvent ValidateEvent = EventManager.RegisterRoutedEvent(
            "Validate",
            RoutingStrategy.Bubble,
            typeof(RoutedEventHandler),
            typeof(ExportProgressControl));

        public event RoutedEventHandler Validate
        {
            add => AddHandler(ValidateEvent, value);
            remove => RemoveHandler(ValidateEvent, value);
        }

        private void RaiseValidateEvent()
        {
            RaiseEvent(new RoutedEventArgs(ValidateEvent));
        }

        #endregion

        #region Command - RunExport

        private ICommand _runExportCommand;

        public ICommand RunExportCommand
        {
            get
            {
                return _runExportCommand ??= new RelayCommand(
                    _runExportExecute,
                    _runExportCanExecute);
            }
        }

        private void _runExportExecute(object parameter)
        {
            // A fresh, uncancelled source makes _runExportCanExecute return false until this run
            // is cancelled.
            ExporCancellationTokenSource = new CancellationTokenSource();

            _runStep();

            _raiseCommand();
        }

        /// <summary>
        /// Example: just after a successful init the source is null, so this returns true. During a
        /// run the source is live, so it returns false. After a cancel it returns true again,
        /// provided CanRun still holds.
        /// </summary>
        private bool _runExportCanExecute(object parameter)
        {
            var canExec = _isInitialized &&
                          StepCollection.CanRun &&
                          (ExporCancellationTokenSource is null || ExporCancellationTokenSource.IsCancellationRequested);
            return canExec;
        }

        #endregion

        #region Command - InitExport

        private ICommand _initExportCommand;

        public ICommand InitExportCommand
        {
            get { return _initExportCommand ??= new RelayCommand(_initExportExecute, _initExportCanExecute); }
        }

        private void _initExportExecute(object parameter)
        {
            _initializeSteps();

            // Calls Init on each step in the collection on a worker thread, keeping the UI
            // responsive.
            var t = Task.Run(() => _stepCollection.EachStepOnce(s => s.Init()));
            // The continuation runs even when Init fails, but only a successful initialisation
            // allows Run and blocks a second Init.
            t.ContinueWith(_ =>
            {
                if (!t.IsFaulted)
                {
                    _isInitialized = true;
                }
                // This runs on a pool thread. _raiseCommand is marshalled to the dispatcher
                // here, as in _runStep.
                Dispatcher.Invoke(() => _raiseCommand());
            });
        }

        private bool _initExportCanExecute(object parameter)
        {
            // InitExport stays available until an initialisation succeeds.
            var canExec = !_isInitialized;
            return canExec;
        }

        #endregion

        #region Command - CancelExport

        private ICommand _cancelExportCommand;

        public ICommand CancelExportCommand
        {
            get
            {
                return _cancelExportCommand ??= new RelayCommand(
                    _cancelExportExecute,
                    _cancelExportCanExecute);
            }
        }

        private void _cancelExportExecute(object parameter)
        {
            // The null-conditional covers a cancel before any run. Back is raised either way.
            ExporCancellationTokenSource?.Cancel();
            RaiseBackEvent();

            _raiseCommand();
        }

        /// <summary>
        /// Cancel is blocked while any step is waiting for an answer, so a pending question cannot
        /// be abandoned from here.
        /// </summary>
        private bool _cancelExportCanExecute(object parameter)
        {
            var mustAsk = StepCollection is not null && StepCollection.Any(s => s.MustAsk);
            var canExec = !mustAsk;
            return canExec;
        }

        #endregion

        #region PropertyChanged

        /// <summary>
        /// Receives property changes from StepCollection, which may arrive from the step worker
        /// thread.
        /// </summary>
        private void _stepCollection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(StepCollection.CanRun):
                {
                    _raiseCommand();
                    break;
                }

                case nameof(StepCollection.MustAsk):
                {
                    _raiseCommand();

                    // Check if we must ask the export state
                    if (StepCollection.MustAsk)
                    {
                        // The first asking step becomes the step that _runStep resumes when the
                        // handler calls it back.
                        _exportStateStep = StepCollection.FirstOrDefault(s => s.MustAsk);
                        // The handler gets the asking step, the current token source and _runStep,
                        // so it can cancel or continue the export.
                        var contextualHandler =
                            new ContextualHandler(_exportStateStep, ExporCancellationTokenSource, _runStep);
                        // A null TaskDialog means no question dialog exists for this step's state.
                        if (contextualHandler.TaskDialog is not null)
                        {
                            contextualHandler.Handle();
                            // Copies the handler's error flag into the shared context after the
                            // question has been handled.
                            ExportContext.MustShowError = contextualHandler.MustShowError;
                        }
                        else
                        {
                            // Informs the user with an OK dialog, then raises Cancel so the host
                            // can leave the export.
                            TaskDialogService._taskDialogService.ShowTaskDialogOk(
                                TextUI.Title,
                                Res.HandleAsk_MessageError,
                                Res.HandleAsk_ContextualHelpGoBack);
                            RaiseCancelEvent();
                        }
                    }

                    break;
                }
            }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
