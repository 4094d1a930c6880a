/*
 * Hosts a three-page configuration wizard in a flip view, in the order element filter, parameter
 * filter, cutting model. Page buttons bind to lazily created commands. Each page action moves the
 * flip view one page and records where it lands in the read-only SelectedPage property, which
 * starts at ElementFilter. Cancel and Save do not touch the configuration themselves; they raise
 * bubbling routed events so that an enclosing element can decide what to do. They are raised only
 * while the control is loaded.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow;
using System.Windows;
using Ixsato.UI.WPF;
using Autodesk.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.SharedParams;
using Grid = System.Windows.Controls.Grid;
using MessageBox = System.Windows.MessageBox;
using TabControl = Ixsato.UI.WPF.Controls.FlipView;
using TabItem = System.Windows.Controls.TabItem;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Controls.EditConfigurationWindow
{
    /// <summary>
    /// Interaction logic for EditConfigurationControl.xaml
    /// </summary>
   
    
    public partial class EditConfigurationControl : UserControl
    {
        #region Attributes

        /// <summary>
        /// Registered with no change callback, so the context is only stored here for bindings to
        /// use.
        /// </summary>
        static readonly DependencyProperty                EditConfigurationContextProperty = DependencyProperty.Register("EditConfigurationContext", typeof(EditConfigurationContext), typeof(EditConfigurationControl), new PropertyMetadata(default(EditConfigurationContext), null));
        /// <summary>
        /// Read-only, settable only inside this class through the key. Its default matches the
        /// first page the wizard shows.
        /// </summary>
        private static readonly DependencyPropertyKey     SelectedPagePropertyKey = DependencyProperty.RegisterReadOnly("SelectedPage", typeof(SettingPages), typeof(EditConfigurationControl), new PropertyMetadata(SettingPages.ElementFilter));
        private static readonly DependencyProperty        SelectedPageProperty    = SelectedPagePropertyKey.DependencyProperty;

        /// <summary>
        /// Caches for the command properties below, each filled on first read.
        /// </summary>
        private ICommand                _settingsControl_CancelCommand, _settingsControl_SaveCommand, _elementFilter_NextCommand, _paramFilter_BackCommand, 
                                                  _paramFilter_NextCommand, _cuttingModel_BackCommand;

        /// <summary>
        /// Bubbling, so a handler on any ancestor, such as the hosting window, receives a Cancel
        /// raised here.
        /// </summary>
        public static readonly RoutedEvent CancelEvent =
            EventManager.RegisterRoutedEvent(
                "Cancel",
                RoutingStrategy.Bubble,
                typeof( RoutedEventHandler ),
                typeof( EditConfigurationControl ) );
        /// <summary>
        /// Same routing as Cancel; ancestors handle Save by listening for this event.
        /// </summary>
        public static readonly RoutedEvent SaveEvent =
            EventManager.RegisterRoutedEvent(
                "Save",
                RoutingStrategy.Bubble,
                typeof( RoutedEventHandler ),
                typeof( EditConfigurationControl ) );

        EditConfigurationControl  control;

        #endregion

        #region Constructors
        public EditConfigurationControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        public EditConfigurationContext EditConfigurationContext
        {
            get => (EditConfigurationContext)this.GetValue(EditConfigurationContextProperty);
            set => this.SetValue(EditConfigurationContextProperty, value);
        }

        public SettingPages SelectedPage
        {
            get => (SettingPages) this.GetValue(SelectedPageProperty);
            private set => this.SetValue(SelectedPagePropertyKey, value);
        }

        public ICommand SettingsControl_CancelCommand
        {
            // Each command is created once on first access and reused afterwards, so every binding
            // sees the same instance. Its can-execute test always returns true.
            get => _settingsControl_CancelCommand ??= new ParameterCommand(_settingsControl_CancelAction, param => true);
        }
        public ICommand SettingsControl_SaveCommand
        {
            get => _settingsControl_SaveCommand ??= new ParameterCommand(_settingsControl_SaveAction, param => true);
        }
        public ICommand ElementFilter_NextCommand
        {
            get => _elementFilter_NextCommand ??= new ParameterCommand(_elementFilter_NextAction, param => true);
        }
        public ICommand ParamFilter_BackCommand
        {
            get => _paramFilter_BackCommand ??= new ParameterCommand(_paramFilter_BackAction, param => true);
        }
        public ICommand ParamFilter_NextCommand
        {
            get => _paramFilter_NextCommand ??= new ParameterCommand(_paramFilter_NextAction, param => true);
        }
        public ICommand CuttingModel_BackCommand
        {
            get => _cuttingModel_BackCommand ??= new ParameterCommand(_cuttingModel_BackAction, param => true);
        }


        #endregion

        #region eventHandlers 

        /// <summary>
        /// SelectedPage is assigned by hand after each move rather than read back from the flip
        /// view. Each action's page value must therefore match the page the move reaches in the
        /// order element filter, parameter filter, cutting model.
        /// </summary>
        private void _elementFilter_NextAction(object parameter)
        {
            flipView.MoveToNextPage();
            SelectedPage = SettingPages.ParameterFilter;
        }
        /// <summary>
        /// Going back from the parameter filter lands on the first page, so ElementFilter is
        /// recorded.
        /// </summary>
        private void _paramFilter_BackAction(object parameter)
        {
            flipView.MoveToPreviousPage();
            SelectedPage = SettingPages.ElementFilter;
        }
        /// <summary>
        /// Going forward from the parameter filter reaches the last page, the cutting model.
        /// </summary>
        private void _paramFilter_NextAction(object parameter)
        {
            flipView.MoveToNextPage();
            SelectedPage = SettingPages.CuttingModel;
        }
        /// <summary>
        /// Going back from the cutting model returns to the middle page.
        /// </summary>
        private void _cuttingModel_BackAction(object parameter)
        {
            flipView.MoveToPreviousPage();
            SelectedPage = SettingPages.ParameterFilter;
        }


        /// <summary>
        /// Only forwards to the routed event; the handlers decide what cancelling means.
        /// </summary>
        private void _settingsControl_CancelAction( object parameter )
        {
            this.RaiseCancelEvent();
        }

        private void _settingsControl_SaveAction(object parameter)
        {
            this.RaiseSaveEvent();
        }

        #endregion



        #region Methods

        /// <summary>
        /// The custom accessors store handlers in the routed-event system rather than a delegate
        /// field. Handlers attached on ancestors with AddHandler therefore hear the event too.
        /// </summary>
        public event RoutedEventHandler Cancel
        {
            add => this.AddHandler(CancelEvent, value);
            remove => this.RemoveHandler(CancelEvent, value);
        }

        protected virtual void RaiseCancelEvent()
        {
            // An unloaded control raises nothing, so a Cancel invoked before load or after unload
            // has no effect.
            if (!IsLoaded)
                return;
            this.RaiseEvent(new RoutedEventArgs( EditConfigurationControl.CancelEvent, this ));
        }

        public event RoutedEventHandler Save
        {
            add => this.AddHandler(SaveEvent, value);
            remove => this.RemoveHandler(SaveEvent, value);
        }

        /// <summary>
        /// Same loaded check as for Cancel: a Save invoked while the control is not loaded is
        /// ignored.
        /// </summary>
        protected virtual void RaiseSaveEvent()
        {
            if (!IsLoaded)
                return;
            this.RaiseEvent(new RoutedEventArgs( EditConfigurationControl.SaveEvent, this ));
        }

        #endregion
    }
}
