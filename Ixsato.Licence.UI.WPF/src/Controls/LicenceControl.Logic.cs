/*
 * Connects the licence dialog's commands to the licence manager and copies the manager's state
 * into dependency properties that the template binds to. The constructor builds each command. The
 * commands that call the manager go through CallManager, which sets Loading so that CanCallManager
 * disables them until the call ends, puts a failure message into a property for that operation,
 * and then reads the status again. UpdateStatusAsync copies the token and the licence on the UI
 * thread and picks the panel the first time. After that, the panel changes through the change
 * callbacks of IsLogged and of the panel flags. Clearing a flag does not go back to the panel
 * shown before it; it falls back to the panel for the sign-in state.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.Database.Enums;
using Ixsato.Licence.UI.WPF.Licence;
using Ixsato.UI.WPF;
using Ixsato.UI.WPF.Commands;
using Microsoft.Win32;

namespace Ixsato.Licence.UI.WPF.Controls
{
    /// <summary>
    /// Second half of LicenceControl: the commands behind the panels and the state read from the
    /// licence manager. The template supplies PART_Login (TextBox), PART_Password (PasswordBox)
    /// and PART_Email (TextBox).
    /// </summary>
    public partial class LicenceControl
    {
        /// <summary>
        /// These template parts are read in OnApplyTemplate and stay null if the template lacks
        /// them or gives them another type. The calls reach them with ?., so a missing part sends
        /// null to the manager instead of throwing here.
        /// </summary>
        private TextBox _login;
        private PasswordBox _password;
        private TextBox _email;

        /// <summary>
        /// Each command is created once for each instance and stored through its property key. A
        /// binding therefore finds it before the template is applied.
        /// </summary>
        public LicenceControl()
        {
            SetValue(ConnectionWeb_CommandPropertyKey, new ActionCommand(() => ShowPanel(LicencePanelEnum.ConnectionWeb)));
            SetValue(_connectionStandAlone_CommandPropertyKey, new ActionCommand(() => ShowPanel(LicencePanelEnum.ConnectionStandAlone)));
            // Both Back commands go back to the choice between signing in on the web and loading a
            // licence file.
            SetValue(_licenceWebBack_CommandPropertyKey, new ActionCommand(() => ShowPanel(LicencePanelEnum.ConnectionType)));
            SetValue(_licenceFileBack_CommandPropertyKey, new ActionCommand(() => ShowPanel(LicencePanelEnum.ConnectionType)));
            // These commands only set flags. The flag's change callback shows the panel, and
            // clearing the flag falls back to ShowStatePanel.
            SetValue(_createAccountForTrial_GoTo_CommandPropertyKey, new ActionCommand(() => ShowCreatingAccountPanel = true));
            SetValue(_createAccountForTrial_GoToCancel_CommandPropertyKey, new ActionCommand(() => ShowCreatingAccountPanel = false));
            SetValue(_reconnection_CommandPropertyKey, new ActionCommand(() => Reconnecting = true));
            SetValue(_cancelReconnection_CommandPropertyKey, new ActionCommand(() => Reconnecting = false));
            // Borrowing is offered only for a shared licence that is not already borrowed.
            // UpdateStatusAsync asks WPF to requery commands after each read, so this condition
            // follows the manager.
            SetValue(_borrowShareLicence_GoTo_CommandPropertyKey, new ActionCommand(() => ShowBorrowShareLicencePanel = true,
                () => LicenceType == LicenceType.Shared && !IsBorrowShareLicence));
            SetValue(_borrowShareLicence_GoToCancel_CommandPropertyKey, new ActionCommand(() => ShowBorrowShareLicencePanel = false));
            // This copies the id from the last UpdateStatusAsync, which is an empty string when
            // there was no manager.
            SetValue(_copyHardwareId_CommandPropertyKey, new ActionCommand(() => Clipboard.SetText(HardWareId)));
            // Both commands only raise the event; the control itself closes nothing.
            SetValue(_return_CommandPropertyKey, new ActionCommand(() => ReturnEvent?.Invoke(this, EventArgs.Empty)));
            SetValue(_quit_CommandPropertyKey, new ActionCommand(() => QuitEvent?.Invoke(this, EventArgs.Empty)));
            SetValue(_shopLicence_CommandPropertyKey, new ActionCommand(OpenShop));

            // The commands that call the manager wait while another call runs.
            SetValue(_connection_CommandPropertyKey, new ActionCommand(Connect, CanCallManager));
            // Each manager lambda turns the answer into an exception: null on success, otherwise
            // the answer's own exception. CallManager then shows that exception's message.
            SetValue(_deconnection_CommandPropertyKey, new ActionCommand(() => CallManager(_exceptionDeconnectionMessagePropertyKey, async m =>
            {
                var answer = await m.DisconnectAsync();
                return answer.SuccessfullyDisconnected ? null : answer.Exception;
            }), CanCallManager));
            SetValue(_getLicence_CommandPropertyKey, new ActionCommand(() => CallManager(_exceptionLicenceMessagePropertyKey, async m =>
            {
                var answer = await m.UpdateLicenceAsync();
                return answer.SuccessfullyUpdated ? null : answer.Exception;
            }), CanCallManager));
            SetValue(_chooseLicenceFile_CommandPropertyKey, new ActionCommand(ChooseLicenceFile, CanCallManager));
            SetValue(_createAccount_CommandPropertyKey, new ActionCommand(CreateAccount, CanCallManager));
            // Borrowing can run only for a date after now. The panel closes only on success, so
            // after a failure the chosen date stays and the message shows why it failed.
            SetValue(_borrowShareLicence_Validate_CommandPropertyKey, new ActionCommand(() => CallManager(_exceptionBorrowShareLicenceMessagePropertyKey, async m =>
            {
                var answer = await m.BorrowShareLicenceAsync(BorrowExpirationDateShareLicence);
                if (answer.SuccessfullyBorrow)
                {
                    ShowBorrowShareLicencePanel = false;
                }
                return answer.SuccessfullyBorrow ? null : answer.Exception;
            }), () => CanCallManager() && BorrowExpirationDateShareLicence > DateTime.Now));
            // Release is offered only while a shared licence is borrowed. It writes to the same
            // message property as borrowing.
            SetValue(_releaseBorrowShareLicence_CommandPropertyKey, new ActionCommand(() => CallManager(_exceptionBorrowShareLicenceMessagePropertyKey, async m =>
            {
                var answer = await m.ReleaseBorrowShareLicenceAsync();
                return answer.SuccessfullyRelease ? null : answer.Exception;
            }), () => CanCallManager() && IsBorrowShareLicence));
        }

        #region Events

        /// <summary>
        /// The user is done with the dialog.
        /// </summary>
        public event ReturnEventHandler ReturnEvent;

        /// <summary>
        /// The user quits the dialog.
        /// </summary>
        public event EventHandler QuitEvent;

        /// <summary>
        /// Raised before the sign-in is sent to the manager, and after its answer.
        /// </summary>
        public event EventHandler InitializingConnection;

        /// <summary>
        /// Connect raises this after its sign-in call has ended and the status has been read again,
        /// whether the sign-in succeeded or failed.
        /// </summary>
        public event EventHandler InitializedConnection;

        #endregion

        #region Properties

        /// <summary>
        /// When this is null, CanCallManager disables every manager command, and UpdateStatusAsync
        /// fills the properties with empty values, false and LicenceType.Invalid.
        /// </summary>
        public ILicenceManager LicenceManager
        {
            get => (ILicenceManager)GetValue(LicenceManagerProperty);
            set => SetValue(LicenceManagerProperty, value);
        }

        public string AppName
        {
            get => (string)GetValue(AppNameProperty);
            set => SetValue(AppNameProperty, value);
        }

        public bool ShowShopText
        {
            get => (bool)GetValue(ShowShopTextProperty);
            set => SetValue(ShowShopTextProperty, value);
        }

        public string ShopURL
        {
            get => (string)GetValue(ShopURLProperty);
            set => SetValue(ShopURLProperty, value);
        }

        public string ShopText
        {
            get => (string)GetValue(ShopTextProperty);
            set => SetValue(ShopTextProperty, value);
        }

        /// <summary>
        /// While this is Invalid, UpdateStatusAsync treats its call as the first read and picks the
        /// panel itself.
        /// </summary>
        public LicencePanelEnum ShownPanel => (LicencePanelEnum)GetValue(ShownPanelProperty);

        public bool ShowCreatingAccountPanel
        {
            get => (bool)GetValue(ShowCreatingAccountPanelProperty);
            set => SetValue(ShowCreatingAccountPanelProperty, value);
        }

        public bool Reconnecting
        {
            get => (bool)GetValue(ReconnectingProperty);
            set => SetValue(ReconnectingProperty, value);
        }

        public bool ShowBorrowShareLicencePanel
        {
            get => (bool)GetValue(ShowBorrowShareLicencePanelProperty);
            set => SetValue(ShowBorrowShareLicencePanelProperty, value);
        }

        /// <summary>
        /// The borrow command runs only while this date is after now. Setting the date clears the
        /// borrow message through its callback.
        /// </summary>
        public DateTime BorrowExpirationDateShareLicence
        {
            get => (DateTime)GetValue(BorrowExpirationDateShareLicenceProperty);
            set => SetValue(BorrowExpirationDateShareLicenceProperty, value);
        }

        /// <summary>
        /// This is true while CallManager runs a call. Because CanCallManager checks it, no second
        /// manager call can start meanwhile.
        /// </summary>
        public bool Loading => (bool)GetValue(LoadingProperty);

        public bool IsLogged => (bool)GetValue(IsLoggedProperty);

        public LicenceType LicenceType => (LicenceType)GetValue(LicenceTypeProperty);

        public bool IsBorrowShareLicence => (bool)GetValue(IsBorrowShareLicenceProperty);

        public string HardWareId => (string)GetValue(HardWareIdProperty);

        #endregion

        /// <summary>
        /// The parts are read again each time a template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            _login = GetTemplateChild("PART_Login") as TextBox;
            _password = GetTemplateChild("PART_Password") as PasswordBox;
            _email = GetTemplateChild("PART_Email") as TextBox;
        }

        /// <summary>
        /// Reads the token and the licence of the manager into the properties the panels show.
        /// Without forceUpdate this happens only once; the panel is chosen the first time and
        /// whenever the sign-in changes.
        /// </summary>
        public async Task UpdateStatusAsync(bool forceUpdate)
        {
            // Dispatcher.InvokeAsync runs the body on the UI thread. Manager events raised on
            // other threads can therefore call this method and still set dependency properties.
            await Dispatcher.InvokeAsync(() =>
            {
                // With forceUpdate false, only a first read goes on; every later call returns
                // without touching anything.
                var firstRead = ShownPanel == LicencePanelEnum.Invalid;
                if (!forceUpdate && !firstRead)
                {
                    return;
                }

                var mgr = LicenceManager;
                var licence = mgr?.Licence;
                SetValue(LoginPropertyKey, mgr?.Token?.Login ?? string.Empty);
                // A licence counts as valid when it exists, is not suspended and expires after
                // now. For example, a licence that expired yesterday shows as not valid even if it
                // is not suspended.
                SetValue(_isValidLicencePropertyKey, licence != null && !licence.Suspended && licence.Expiration > DateTime.Now);
                // ToShortDateString formats the date in the current culture.
                SetValue(_licenceExpirationDatePropertyKey, licence?.Expiration.ToShortDateString() ?? string.Empty);
                SetValue(_licenceTypePropertyKey, mgr?.LicenceType ?? LicenceType.Invalid);
                SetValue(_isBorrowShareLicencePropertyKey, mgr?.IsBorrowShareLicence ?? false);
                SetValue(_isTrialLicencePropertyKey, mgr?.IsTrialLicence ?? false);
                SetValue(_hardWareIdPropertyKey, mgr?.HardwareId ?? string.Empty);
                // A change of the sign-in chooses the panel through its callback.
                SetValue(IsLoggedPropertyKey, mgr?.Token != null && mgr.Token.Status == TokenStatus.CONNECTED);
                // On the first read, IsLogged may keep its value, so its callback would not fire.
                // That is why the panel is picked here; later reads depend on the callback.
                if (firstRead)
                {
                    ShowStatePanel();
                }
                // The CanExecute checks of the commands read the values just set, so WPF is asked
                // to evaluate them again.
                CommandManager.InvalidateRequerySuggested();
            });
        }

        #region Private methods

        private void ShowPanel(LicencePanelEnum panel)
        {
            SetValue(_shownPanelPropertyKey, panel);
        }

        /// <summary>
        /// The panel of the sign-in state: the account once signed in, the licence file for a
        /// stand-alone manager, else the choice of the connection.
        /// </summary>
        private void ShowStatePanel()
        {
            // Signing in comes first: a stand-alone manager whose token is connected still shows
            // the account panel.
            ShowPanel(IsLogged ? LicencePanelEnum.Deconnection
                : LicenceManager?.IsStandAlone == true ? LicencePanelEnum.ConnectionStandAlone
                : LicencePanelEnum.ConnectionType);
        }

        /// <summary>
        /// This gates every command that calls the manager, so at most one call runs at a time.
        /// </summary>
        private bool CanCallManager() => LicenceManager != null && !Loading;

        /// <summary>
        /// Runs one call of the manager: the control is busy meanwhile, the message of a failed
        /// answer goes to the given property, and the status is read again after it.
        /// </summary>
        private async Task CallManager(DependencyPropertyKey messageKey, Func<ILicenceManager, Task<Exception>> call)
        {
            // The old message is cleared first, so a success leaves no earlier error on screen.
            SetValue(messageKey, string.Empty);
            SetValue(_loadingPropertyKey, true);
            try
            {
                // The command starts this on the UI thread, so the lambdas continue there after
                // their await and can set dependency properties.
                var exception = await call(LicenceManager);
                SetValue(messageKey, exception?.Message ?? string.Empty);
            }
            catch (Exception ex)
            {
                // An exception thrown by the call is shown like a failed answer instead of leaving
                // this method.
                SetValue(messageKey, ex.Message);
            }
            finally
            {
                // Loading is cleared before the status is read again. The requery in
                // UpdateStatusAsync then enables the commands.
                SetValue(_loadingPropertyKey, false);
            }
            // This forced read picks up what the call changed, even if the manager raised no event
            // for it.
            await UpdateStatusAsync(true);
        }

        /// <summary>
        /// The two events wrap the whole call, so a host hears before the sign-in is sent and after
        /// the status has been read again.
        /// </summary>
        private async void Connect()
        {
            InitializingConnection?.Invoke(this, EventArgs.Empty);
            await CallManager(_exceptionConnectionMessagePropertyKey, async m =>
            {
                var answer = await m.ConnectionAsync(_login?.Text, _password?.Password);
                if (answer.SuccessfullyConnected)
                {
                    // The password is cleared only after a success; after a failure the user can
                    // retry without typing it again.
                    _password?.Clear();
                    Reconnecting = false;
                }
                return answer.SuccessfullyConnected ? null : answer.Exception;
            });
            InitializedConnection?.Invoke(this, EventArgs.Empty);
        }

        private void CreateAccount()
        {
            CallManager(_exceptionCreateAccountMessagePropertyKey, async m =>
            {
                var answer = await m.CreateAccountAsync(_email?.Text);
                // The account form is closed first, which lets its callback show the state panel.
                // The confirmation panel then replaces that panel.
                if (answer.SuccessfullyCreateAccount)
                {
                    ShowCreatingAccountPanel = false;
                    ShowPanel(LicencePanelEnum.CreateAccountMessage);
                }
                return answer.SuccessfullyCreateAccount ? null : answer.Exception;
            });
        }

        private void ChooseLicenceFile()
        {
            var dialog = new OpenFileDialog();
            // The dialog belongs to the control's window. If the user cancels it, the manager is
            // not called.
            if (dialog.ShowDialog(Window.GetWindow(this)) == true)
            {
                CallManager(_exceptionLicenceMessagePropertyKey, async m =>
                {
                    var answer = await m.LoadLicenceFileAsync(dialog.FileName);
                    return answer.SuccessfullyUpdated ? null : answer.Exception;
                });
            }
        }

        private void OpenShop()
        {
            var url = ShopURL;
            Process.Start(url.Contains("://") ? url : "https://" + url);
        }

        #endregion

        #region Property changed callbacks

        /// <summary>
        /// Removing the handlers from the old manager stops its events from making this control
        /// read the status again. A single handler serves all three events, because each one only
        /// starts a full forced read.
        /// </summary>
        private static void _licenceManagerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (LicenceControl)d;
            if (e.OldValue is ILicenceManager oldManager)
            {
                oldManager.ConnectionEvent -= control._licenceManager_Changed;
                oldManager.TokenChanged -= control._licenceManager_Changed;
                oldManager.LicenceChanged -= control._licenceManager_Changed;
            }
            if (e.NewValue is ILicenceManager newManager)
            {
                newManager.ConnectionEvent += control._licenceManager_Changed;
                newManager.TokenChanged += control._licenceManager_Changed;
                newManager.LicenceChanged += control._licenceManager_Changed;
            }
            // A property callback cannot await, so the forced read is started without waiting for
            // it.
            control.UpdateStatusAsync(true).FireAndForget();
        }

        /// <summary>
        /// This is async void because it is an event handler. Every event forces a full read,
        /// whatever its arguments carry.
        /// </summary>
        private async void _licenceManager_Changed(object sender, EventArgs e)
        {
            await UpdateStatusAsync(true);
        }

        private static void _showCreatingAccountPanelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LicenceControl)d).ShowPanelWhile((bool)e.NewValue, LicencePanelEnum.CreateAccount);
        }

        private static void _reconnectingPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LicenceControl)d).ShowPanelWhile((bool)e.NewValue, LicencePanelEnum.ConnectionWeb);
        }

        private static void _showBorrowShareLicencePanelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LicenceControl)d).ShowPanelWhile((bool)e.NewValue, LicencePanelEnum.BorrowShareLicence);
        }

        /// <summary>
        /// Any change of the sign-in, in or out, picks the state panel again. This replaces
        /// whatever panel is shown, including one opened by a flag.
        /// </summary>
        private static void _isLoggedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LicenceControl)d).ShowStatePanel();
        }

        /// <summary>
        /// A new date clears the message about the last one.
        /// </summary>
        private static void BorrowExpirationDateShareLicencePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.SetValue(_exceptionBorrowShareLicenceMessagePropertyKey, string.Empty);
        }

        /// <summary>
        /// Hiding a panel does not bring back the one shown before it; it always shows the state
        /// panel.
        /// </summary>
        private void ShowPanelWhile(bool shown, LicencePanelEnum panel)
        {
            if (shown)
            {
                ShowPanel(panel);
            }
            else
            {
                ShowStatePanel();
            }
        }

        #endregion
    }
}
