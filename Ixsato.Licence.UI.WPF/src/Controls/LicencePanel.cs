/*
 * Shows a licence and sign-in dialog over this control's content, and decides when that dialog
 * must be visible from the state of an ILicenceManager. Manager events refresh the read-only
 * IsLogged, IsValidLicence and IsStandAlone properties on the UI thread.
 * UpdateShownConnectionDialog then combines them with a client request flag into
 * ShownConnectionDialog. The template's PART_licence LicenceControl receives this panel's
 * settings, and its events trigger re-evaluation. A quit from it raises QuitEvent and then
 * CloseWindow for the hosting window.
 */
namespace Ixsato.Licence.UI.WPF.Controls
{
    using Ixsato.Licence.Common;
    using Ixsato.Licence.Common.Licence;
    using Ixsato.Licence.UI.WPF;
    using Ixsato.Licence.UI.WPF.Licence;
    using Ixsato.UI.WPF;
    using Ixsato.UI.WPF.Configuration;
    using System;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class LicencePanel : ContentControl
    {
        /// <summary>
        /// Set in OnApplyTemplate from the template part named PART_licence; stays null until a
        /// template is applied, or when the template lacks that part, and every use checks for
        /// null.
        /// </summary>
        private LicenceControl _licenceControl;
        /// <summary>
        /// Set by ShowConnectionDialog and cleared only by HideConnectionDialog; while true the
        /// dialog stays shown whatever the manager reports.
        /// </summary>
        private bool _clientShowConnectionDialog;

        #region AppName

        /// <summary>
        /// AppName, ShowShopText, ShopURL and ShopText have no change callbacks, so they reach the
        /// LicenceControl only when _updateLicenceControl runs, on template application or
        /// ShowConnectionDialog.
        /// </summary>
        public static readonly DependencyProperty AppNameProperty = DependencyProperty.Register(
            nameof(AppName),
            typeof(string),
            typeof(LicencePanel),
            new FrameworkPropertyMetadata());

        public string AppName
        {
            get => (string)this.GetValue(AppNameProperty);
            set => this.SetValue(AppNameProperty, value);
        }

        #endregion

        #region ShowShopText

        public static DependencyProperty ShowShopTextProperty = DependencyProperty.Register(
            nameof(ShowShopText),
            typeof(bool),
            typeof(LicencePanel),
            new FrameworkPropertyMetadata(false));

        public bool ShowShopText
        {
            get => (bool)this.GetValue(ShowShopTextProperty);
            set => this.SetValue(ShowShopTextProperty, value);
        }

        #endregion

        #region ShopURL

        public static DependencyProperty ShopURLProperty = DependencyProperty.Register(
            nameof(ShopURL),
            typeof(string),
            typeof(LicencePanel),
            new FrameworkPropertyMetadata(string.Empty));

        public string ShopURL
        {
            get => (string)this.GetValue(ShopURLProperty);
            set => this.SetValue(ShopURLProperty, value);
        }

        #endregion

        #region ShopText

        public static DependencyProperty ShopTextProperty = DependencyProperty.Register(
            nameof(ShopText),
            typeof(string),
            typeof(LicencePanel),
            new FrameworkPropertyMetadata(string.Empty));

        public string ShopText
        {
            get => (string)this.GetValue(ShopTextProperty);
            set => this.SetValue(ShopTextProperty, value);
        }

        #endregion

        #region LicenceManager

        /// <summary>
        /// Changing this property moves the event subscriptions from the old manager to the new one
        /// through LicenceManagerPropertyCallback.
        /// </summary>
        public static readonly DependencyProperty LicenceManagerProperty = DependencyProperty.Register(
            nameof(LicenceManager),
            typeof(ILicenceManager),
            typeof(LicencePanel),
            new PropertyMetadata(null, new PropertyChangedCallback(LicenceManagerPropertyCallback)));

        public ILicenceManager LicenceManager
        {
            get => (ILicenceManager)this.GetValue(LicencePanel.LicenceManagerProperty);
            set => this.SetValue(LicencePanel.LicenceManagerProperty, value);
        }

        #endregion

        #region ShownConnectionDialog

        /// <summary>
        /// Read-only to callers; only this class writes it, through the private key, and a template
        /// can bind to it to show or hide the licence dialog.
        /// </summary>
        private static DependencyPropertyKey ShownConnectionDialogPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ShownConnectionDialog),
                typeof(bool),
                typeof(LicencePanel),
                new PropertyMetadata(false, new PropertyChangedCallback(ShownConnectionDialogCallback)));

        public static readonly DependencyProperty ShownConnectionDialogProperty =
            ShownConnectionDialogPropertyKey.DependencyProperty;

        public bool ShownConnectionDialog
        {
            get => (bool)GetValue(ShownConnectionDialogProperty);
            private set => SetValue(ShownConnectionDialogPropertyKey, value);
        }

        #endregion

        #region IsLogged

        /// <summary>
        /// True only while the manager's token exists and has status CONNECTED; recomputed by
        /// UpdateIsLogged.
        /// </summary>
        private static DependencyPropertyKey IsLoggedPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsLogged),
                typeof(bool),
                typeof(LicencePanel),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsLoggedProperty = IsLoggedPropertyKey.DependencyProperty;

        public bool IsLogged
        {
            get => (bool)GetValue(IsLoggedProperty);
            private set => SetValue(IsLoggedPropertyKey, value);
        }

        #endregion

        #region IsValidLicence

        /// <summary>
        /// True only for a present, unsuspended licence whose expiration is later than the local
        /// current time; recomputed by UpdateIsValidLicence.
        /// </summary>
        private static DependencyPropertyKey IsValidLicencePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsValidLicence),
                typeof(bool),
                typeof(LicencePanel),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsValidLicenceProperty = IsValidLicencePropertyKey.DependencyProperty;

        public bool IsValidLicence
        {
            get => (bool)GetValue(IsValidLicenceProperty);
            private set => SetValue(IsValidLicencePropertyKey, value);
        }

        #endregion

        #region IsStandAlone

        /// <summary>
        /// Read by UpdateShownConnectionDialog through the manager directly, not through this
        /// property.
        /// </summary>
        private static DependencyPropertyKey IsStandAlonePropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(IsStandAlone),
                typeof(bool),
                typeof(LicencePanel),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty IsStandAloneProperty = IsStandAlonePropertyKey.DependencyProperty;

        public bool IsStandAlone
        {
            get => (bool)GetValue(IsStandAloneProperty);
            private set => SetValue(IsStandAlonePropertyKey, value);
        }

        #endregion

        #region ShowConnectionDialogCommmand

        /// <summary>
        /// Holds one ParameterCommand created per instance in the constructor; it has no public
        /// setter.
        /// </summary>
        private static readonly DependencyPropertyKey ShowConnectionDialogCommmandPropertyKey =
            DependencyProperty.RegisterReadOnly(
                nameof(ShowConnectionDialogCommmand),
                typeof(ICommand),
                typeof(LicencePanel),
                new PropertyMetadata((PropertyChangedCallback)null));

        public static readonly DependencyProperty ShowConnectionDialogCommmandProperty =
            ShowConnectionDialogCommmandPropertyKey.DependencyProperty;

        #endregion

        static LicencePanel()
        {
            // Makes the control look up the default style keyed by LicencePanel, which must supply
            // a template with PART_licence for the dialog to work.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(LicencePanel),
                new FrameworkPropertyMetadata(typeof(LicencePanel)));

            // The panel itself never takes keyboard focus, so focus goes to its content and the
            // dialog.
            FocusableProperty.OverrideMetadata(
                typeof(LicencePanel),
                new FrameworkPropertyMetadata(false));
        }

        public LicencePanel()
        {
            // Created before the Loaded and Unloaded hooks so bindings to the command find it as
            // soon as the control exists.
            this.InitShowConnectionDialogCommmand();
            this.Loaded += this.LicencePanel_Loaded;
            this.Unloaded += this.LicencePanel_Unloaded;
        }

        /// <summary>
        /// The window that hosts the panel.
        /// </summary>
        public Ixsato.UI.WPF.Windows.Window Window { get; set; }

        /// <summary>
        /// Raised with QuitEvent, so the hosting window closes.
        /// </summary>
        public event EventHandler CloseWindow;

        /// <summary>
        /// Opens the sign-in and licence dialog over the content.
        /// </summary>
        public void Connect()
        {
            this.ShowConnectionDialog();
        }

        #region private methods

        #region Licence Manager

        /// <summary>
        /// Null managers are ignored; the three handlers only refresh state, they never read the
        /// event arguments.
        /// </summary>
        private void AttachLicenceManager(ILicenceManager manager)
        {
            if (manager != null)
            {
                manager.ConnectionEvent += this.licenceManager_ConnectionEvent;
                manager.TokenChanged += this.licenceManager_TokenChanged;
                manager.LicenceChanged += this.licenceManager_LicenceChanged;
            }
        }

        private void DetachLicenceManager(ILicenceManager manager)
        {
            if (manager != null)
            {
                manager.ConnectionEvent -= this.licenceManager_ConnectionEvent;
                manager.TokenChanged -= this.licenceManager_TokenChanged;
                manager.LicenceChanged -= this.licenceManager_LicenceChanged;
            }
        }

        #endregion

        /// <summary>
        /// Does nothing while the user is logged in with a valid licence, so a connected client
        /// cannot reopen the dialog through this method.
        /// </summary>
        public async void ShowConnectionDialog()
        {
            if (!this.IsLogged || !this.IsValidLicence)
            {
                this._clientShowConnectionDialog = true;

                // Pushes current settings to the LicenceControl first, so the dialog opens with
                // this panel's latest AppName and shop values.
                this._updateLicenceControl();

                await this.UpdateShownConnectionDialog();
            }
        }

        /// <summary>
        /// Clears only the client request; the dialog can still stay shown if the manager state
        /// alone requires it.
        /// </summary>
        public async void HideConnectionDialog()
        {
            this._clientShowConnectionDialog = false;
            await this.UpdateShownConnectionDialog();
        }

        /// <summary>
        /// forceUpdate is passed on to LicenceControl.UpdateStatusAsync, and the status update only
        /// happens when the dialog ends up shown.
        /// </summary>
        private async Task UpdateShownConnectionDialog(bool forceUpdate = false)
        {
            var mgr = this.LicenceManager;
            // Example: no client request, a non-standalone manager, logged in, invalid licence and
            // InitializationCompleted true gives shown true; with a valid licence it gives false.
            // A standalone manager suppresses the dialog unless the client asked for it. Because
            // && binds tighter than ||, the licence check only counts once initialization has
            // completed, while a logged-out state counts at once.
            var shown = this._clientShowConnectionDialog ||
                        ((mgr == null  || !mgr.IsStandAlone) &&
                            (!this.IsLogged || (!this.IsValidLicence) && mgr.InitializationCompleted));

            this.ShownConnectionDialog = shown;

            if (shown && this._licenceControl != null)
            {
                await this._licenceControl.UpdateStatusAsync(forceUpdate);
            }
        }

        #region UpdateProperties

        /// <summary>
        /// Runs on the Dispatcher because manager events may arrive off the UI thread, and
        /// dependency properties must be set on the thread that owns the control.
        /// </summary>
        private async Task UpdateIsLogged()
        {
            await this.Dispatcher.InvokeAsync(() =>
                {
                    var mgr = this.LicenceManager;
                    this.IsLogged = !(mgr == null || mgr.Token == null) && mgr.Token.Status == TokenStatus.CONNECTED;
                }
            );
        }

        /// <summary>
        /// A null manager, a null licence or a suspended licence each give false before the
        /// expiration is compared.
        /// </summary>
        private async Task UpdateIsValidLicence()
        {
            await this.Dispatcher.InvokeAsync(() =>
                {
                    ILicenceManager mgr = this.LicenceManager;
                    this.IsValidLicence = !(mgr == null || mgr.Licence == null || mgr.Licence.Suspended) &&
                                          mgr.Licence?.Expiration > DateTime.Now;
                }
            );
        }

        /// <summary>
        /// Without a licence the panel never reports standalone, even if the manager does.
        /// </summary>
        private async Task UpdateIsStandAlone()
        {
            await this.Dispatcher.InvokeAsync(() =>
                {
                    ILicenceManager mgr = this.LicenceManager;
                    this.IsStandAlone = !(mgr == null || mgr.Licence == null) && mgr.IsStandAlone;
                }
            );
        }

        #endregion

        #endregion

        #region commands

        private void InitShowConnectionDialogCommmand()
        {
            // CanExecute is false while the dialog is shown, so the command cannot request it
            // twice.
            this.SetValue(ShowConnectionDialogCommmandPropertyKey, new ParameterCommand(
                (s) =>
                {
                    this.ShowConnectionDialog();
                }, (o) =>
                {
                    return !this.ShownConnectionDialog;
                }));
        }


        public ICommand ShowConnectionDialogCommmand => (ICommand)GetValue(ShowConnectionDialogCommmandProperty);

        #endregion

        /// <summary>
        /// WPF raises this callback only when the value actually changes, so old and new managers
        /// are different objects here.
        /// </summary>
        private static void LicenceManagerPropertyCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LicencePanel lp = (LicencePanel)d;
            ILicenceManager oldMgr = (ILicenceManager)e.OldValue;
            ILicenceManager newMgr = (ILicenceManager)e.NewValue;

            // Subscribes the new manager before unsubscribing the old one; either may be null,
            // which each helper skips.
            lp.AttachLicenceManager(newMgr);

            lp.DetachLicenceManager(oldMgr);
        }

        private static void ShownConnectionDialogCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #region override

        /// <summary>When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.</summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The explicit cast fails if PART_licence exists with another type; a missing part
            // leaves the field null.
            this._licenceControl = (LicenceControl)this.GetTemplateChild("PART_licence");
            this._updateLicenceControl();

            // Starts hidden after every template application; the next manager or LicenceControl
            // event re-evaluates it.
            this.ShownConnectionDialog = false;
            // Asks the manager to refresh, which may raise the events handled below once their
            // handlers are attached.
            this.LicenceManager?.Update();
            if (this._licenceControl != null)
            {
                // Each handler is removed before it is added, so applying the template again to
                // the same LicenceControl never subscribes it twice.
                this._licenceControl.InitializingConnection -= this._licenceControl_InitializingConnection;
                this._licenceControl.InitializingConnection += this._licenceControl_InitializingConnection;
                this._licenceControl.InitializedConnection -=this._licenceControl_InitializedConnection;
                this._licenceControl.InitializedConnection += this._licenceControl_InitializedConnection;
                this._licenceControl.ReturnEvent -= this._licenceControl_ReturnEvent;
                this._licenceControl.ReturnEvent += this._licenceControl_ReturnEvent;
                this._licenceControl.QuitEvent -= this._licenceControl_QuitEvent;
                this._licenceControl.QuitEvent += this._licenceControl_QuitEvent;
            }
            // Not awaited, because OnApplyTemplate is synchronous; IsLogged settles once the
            // dispatcher runs the update.
            this.UpdateIsLogged().FireAndForget();
        }

        /// <summary>
        /// Updates the LicenceControl object
        /// </summary>
        private void _updateLicenceControl()
        {
            // Passes the manager on as well, so the LicenceControl reads the same licence and
            // token state as this panel.
            if (this._licenceControl != null)
            {
                this._licenceControl.LicenceManager = this.LicenceManager;
                this._licenceControl.AppName = this.AppName;
                this._licenceControl.ShowShopText = this.ShowShopText;
                this._licenceControl.ShopURL = this.ShopURL;
                this._licenceControl.ShopText = this.ShopText;
            }
        }

        #endregion

        #region events

        /// <summary>
        /// Refreshes IsStandAlone on load only when it was already true, so a panel that later
        /// loses its licence or standalone mode drops the flag.
        /// </summary>
        private void LicencePanel_Loaded(object sender, RoutedEventArgs e)
        {
            if (this.IsStandAlone)
            {
                this.UpdateIsStandAlone().FireAndForget();
            }
        }

        private void LicencePanel_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Connection and token changes update IsLogged only; the dialog is re-evaluated on the
        /// next licence or LicenceControl event, or by a client call.
        /// </summary>
        private async void licenceManager_ConnectionEvent(object sender, ConnectionEventArgs e)
        {
            await this.UpdateIsLogged();
        }

        private async void licenceManager_TokenChanged(object sender, TokenChangedEventArgs e)
        {
            await this.UpdateIsLogged();
        }

        /// <summary>
        /// Validity and standalone state are refreshed first, because UpdateShownConnectionDialog
        /// reads IsValidLicence and the manager state to decide visibility.
        /// </summary>
        private async void licenceManager_LicenceChanged(object sender, LicenceChangedEventArgs e)
        {
            await this.UpdateIsValidLicence();

            await this.UpdateIsStandAlone();
            await this.UpdateShownConnectionDialog(true);
        }

        /// <summary>
        /// Both connection events re-evaluate the dialog with a forced status update, so the
        /// LicenceControl shows progress and result.
        /// </summary>
        private async void _licenceControl_InitializingConnection(object sender, EventArgs e)
        {
            await this.UpdateShownConnectionDialog(true);
        }

        private async void _licenceControl_InitializedConnection(object sender, EventArgs e)
        {
            await this.UpdateShownConnectionDialog(true);
        }

        /// <summary>
        /// The dialog state is recomputed before ReturnEvent is raised; a client request is not
        /// cleared here, so a dialog opened by ShowConnectionDialog stays until
        /// HideConnectionDialog.
        /// </summary>
        private async void _licenceControl_ReturnEvent(object sender, EventArgs e)
        {
            await this.UpdateShownConnectionDialog(true);
            this.OnReturnEvent();
        }

        private void _licenceControl_QuitEvent(object sender, EventArgs e)
        {
            this.OnQuitEvent();
        }

        /// <summary>
        /// Return Event. Used by the LicenceControl object
        /// </summary>
        public event EventHandler ReturnEvent;

        private void OnReturnEvent()
        {
            ReturnEvent?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Quit Event. Used by the LicenceControl object
        /// </summary>
        public event EventHandler QuitEvent;

        /// <summary>
        /// QuitEvent subscribers run before CloseWindow, so they still see the window open.
        /// </summary>
        private void OnQuitEvent()
        {
            QuitEvent?.Invoke(this, EventArgs.Empty);
            CloseWindow?.Invoke(this, EventArgs.Empty);
        }

#endregion
    }
}
