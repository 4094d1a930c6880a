/*
 * Declares the WPF dependency properties of a lookless licence control and links the control to
 * its theme style. A few properties are writable inputs set by the host: the licence manager,
 * three panel toggles, a borrow expiration date, and the app and shop texts. Most of those inputs
 * carry change callbacks that WPF runs when the effective value changes. Everything else is
 * read-only state, display strings, error messages and ActionCommand objects that only code
 * holding the private keys can set, so the template can bind to them without overwriting them.
 * Static field initializers register every property before the static constructor attaches the
 * default style key.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Ixsato.Core.Utilities;

using Ixsato.Licence.Common;
using Ixsato.Licence.Common.Commands;
using Ixsato.Licence.UI.WPF.BE;
using Ixsato.Licence.UI.WPF.Resource;
using Ixsato.Licence.Database.Enums;
using Ixsato.UI.WPF.ViewModels;
using Ixsato.Licence.UI.WPF.Commands;
using System.Linq.Expressions;
using Microsoft.Win32;
using Ixsato.UI.WPF.Commands;
using Ixsato.Licence.UI.WPF.Justification;

namespace Ixsato.Licence.UI.WPF.Controls
{
    public partial class LicenceControl : Control
    {
		#region DependencyProperty

		/// <summary>
		/// Main input of the control, with a default of null. WPF calls
		/// _licenceManagerPropertyChanged only when the effective value changes. Assigning the same
		/// manager instance again does not run it, while swapping in another manager or setting
		/// null does.
		/// </summary>
		public static readonly DependencyProperty LicenceManagerProperty =
			DependencyProperty.Register("LicenceManager", typeof(ILicenceManager), typeof(LicenceControl), new PropertyMetadata(null, _licenceManagerPropertyChanged));

		/// <summary>
		/// Panel selector that starts at LicencePanelEnum.Invalid until something in the class sets
		/// it. Because it is registered read-only, it can only change through
		/// SetValue(_shownPanelPropertyKey, ...). A XAML setter or binding that targets ShownPanel
		/// is rejected.
		/// </summary>
		private static readonly DependencyPropertyKey _shownPanelPropertyKey = DependencyProperty.RegisterReadOnly("ShownPanel", typeof(LicencePanelEnum), typeof(LicenceControl), new PropertyMetadata(LicencePanelEnum.Invalid));
		/// <summary>
		/// Public identifier used by bindings, triggers and GetValue. It allows reading only;
		/// writing stays with the private key declared above.
		/// </summary>
		public static readonly DependencyProperty ShownPanelProperty = _shownPanelPropertyKey.DependencyProperty;

		/// <summary>
		/// Writable bool, default false, with a change callback. The metadata does not set
		/// BindsTwoWayByDefault, so a host binding on this property is one-way unless it states
		/// Mode=TwoWay. A local SetValue made inside the control would then replace that one-way
		/// binding instead of flowing back to the host's data.
		/// </summary>
		public static readonly DependencyProperty ShowCreatingAccountPanelProperty =
			DependencyProperty.Register("ShowCreatingAccountPanel", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, _showCreatingAccountPanelPropertyChanged));

		/// <summary>
		/// Same shape as ShowCreatingAccountPanel: writable and false by default.
		/// _reconnectingPropertyChanged runs only on a real flip, false to true or true to false,
		/// and not when the same value is set again.
		/// </summary>
		public static readonly DependencyProperty ReconnectingProperty =
			DependencyProperty.Register("Reconnecting", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, _reconnectingPropertyChanged));

		/// <summary>
		/// Writable toggle with the same metadata pattern. Its callback fires once per actual
		/// change of value, so repeated sets of true cost nothing.
		/// </summary>
		public static readonly DependencyProperty ShowBorrowShareLicencePanelProperty =
			DependencyProperty.Register("ShowBorrowShareLicencePanel", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, _showBorrowShareLicencePanelPropertyChanged));


		/// <summary>
		/// Read-only flag with no change callback. Setting it through _loadingPropertyKey only
		/// raises change notification for bindings and triggers; nothing else in the class runs.
		/// </summary>
		private static readonly DependencyPropertyKey _loadingPropertyKey = DependencyProperty.RegisterReadOnly("Loading", typeof(bool), typeof(LicenceControl), new PropertyMetadata(false));
		public static readonly DependencyProperty LoadingProperty = _loadingPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only text, empty by default rather than null, so a bound TextBlock shows nothing
		/// before a value is assigned.
		/// </summary>
		private static readonly DependencyPropertyKey LoginPropertyKey = DependencyProperty.RegisterReadOnly("Login", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty LoginProperty = LoginPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only from outside, yet it still has a change callback. Setting it through
		/// IsLoggedPropertyKey runs _isLoggedPropertyChanged each time the value really flips
		/// between false and true.
		/// </summary>
		private static readonly DependencyPropertyKey IsLoggedPropertyKey = DependencyProperty.RegisterReadOnly("IsLogged", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None, _isLoggedPropertyChanged));
		public static readonly DependencyProperty IsLoggedProperty = IsLoggedPropertyKey.DependencyProperty;

		/// <summary>
		/// Typed as string rather than a number, so it holds text ready for display and starts as
		/// an empty string instead of zero.
		/// </summary>
		private static readonly DependencyPropertyKey _tokenExpirationDaysPropertyKey = DependencyProperty.RegisterReadOnly("TokenExpirationDays", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty TokenExpirationDaysProperty = _tokenExpirationDaysPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only bool, false by default, with no callback. Only the private key can raise it.
		/// </summary>
		private static readonly DependencyPropertyKey _isValidLicencePropertyKey = DependencyProperty.RegisterReadOnly("IsValidLicence", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty IsValidLicenceProperty = _isValidLicencePropertyKey.DependencyProperty;

		/// <summary>
		/// Starts at LicenceType.Invalid, the same "nothing loaded yet" default that ShownPanel
		/// uses for its own enum.
		/// </summary>
		private static readonly DependencyPropertyKey _licenceTypePropertyKey = DependencyProperty.RegisterReadOnly("LicenceType", typeof(LicenceType), typeof(LicenceControl), new FrameworkPropertyMetadata(LicenceType.Invalid, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty LicenceTypeProperty = _licenceTypePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only flag, default false, with no side effects on change.
		/// </summary>
		private static readonly DependencyPropertyKey _isBorrowShareLicencePropertyKey = DependencyProperty.RegisterReadOnly("IsBorrowShareLicence", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty IsBorrowShareLicenceProperty = _isBorrowShareLicencePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only flag, default false. It is independent of LicenceType in the metadata, so
		/// nothing here keeps the two in step.
		/// </summary>
		private static readonly DependencyPropertyKey _isTrialLicencePropertyKey = DependencyProperty.RegisterReadOnly("IsTrialLicence", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty IsTrialLicenceProperty = _isTrialLicencePropertyKey.DependencyProperty;

		/// <summary>
		/// The three expiration values below are all strings that default to empty, so each holds
		/// text ready for display rather than a DateTime or a count.
		/// </summary>
		private static readonly DependencyPropertyKey _licenceExpirationDatePropertyKey = DependencyProperty.RegisterReadOnly("LicenceExpirationDate", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty LicenceExpirationDateProperty = _licenceExpirationDatePropertyKey.DependencyProperty;

		/// <summary>
		/// Text form of a day count; an unset value reads as empty, not "0".
		/// </summary>
		private static readonly DependencyPropertyKey _licenceExpirationDaysPropertyKey = DependencyProperty.RegisterReadOnly("LicenceExpirationDays", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty LicenceExpirationDaysProperty = _licenceExpirationDaysPropertyKey.DependencyProperty;

		/// <summary>
		/// A separate read-only string from LicenceExpirationDate, with its own key. Setting one
		/// does not touch the other.
		/// </summary>
		private static readonly DependencyPropertyKey _trueLicenceExpirationDatePropertyKey = DependencyProperty.RegisterReadOnly("TrueLicenceExpirationDate", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty TrueLicenceExpirationDateProperty = _trueLicenceExpirationDatePropertyKey.DependencyProperty;


		/// <summary>
		/// Writable DateTime with a change callback, defaulting to default(DateTime). The callback
		/// does not fire until a date different from that default is assigned. If the default
		/// itself is set explicitly, GetValue returns the same value as when nothing was set.
		/// </summary>
		public static readonly DependencyProperty BorrowExpirationDateShareLicenceProperty =
			DependencyProperty.Register("BorrowExpirationDateShareLicence", typeof(DateTime), typeof(LicenceControl), new PropertyMetadata(default(DateTime), BorrowExpirationDateShareLicencePropertyChanged));

		/// <summary>
		/// Read-only string, empty by default. It is filled only through _hardWareIdPropertyKey.
		/// </summary>
		private static readonly DependencyPropertyKey _hardWareIdPropertyKey = DependencyProperty.RegisterReadOnly("HardWareId", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty HardWareIdProperty = _hardWareIdPropertyKey.DependencyProperty;


		/// <summary>
		/// Read-only status text, empty until set through its key.
		/// </summary>
		private static readonly DependencyPropertyKey StandAloneLicenceStatusPropertyKey = DependencyProperty.RegisterReadOnly("StandAloneLicenceStatus", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty StandAloneLicenceStatusProperty = StandAloneLicenceStatusPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only expiration text that is kept apart from the web licence expiration properties
		/// above.
		/// </summary>
		private static readonly DependencyPropertyKey _standAloneLicenceExpirationPropertyKey = DependencyProperty.RegisterReadOnly("StandAloneLicenceExpiration", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty StandAloneLicenceExpirationProperty = _standAloneLicenceExpirationPropertyKey.DependencyProperty;

		/// <summary>
		/// The five error message properties start as string.Empty, not null. A bound text element
		/// therefore shows nothing until a message is written through the matching private key.
		/// </summary>
		private static readonly DependencyPropertyKey _exceptionCreateAccountMessagePropertyKey = DependencyProperty.RegisterReadOnly("ExceptionCreateAccountMessage", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty ExceptionCreateAccountMessageProperty = _exceptionCreateAccountMessagePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only message slot, default empty, with no callback.
		/// </summary>
		private static readonly DependencyPropertyKey _exceptionConnectionMessagePropertyKey = DependencyProperty.RegisterReadOnly("ExceptionConnectionMessage", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty ExceptionConnectionMessageProperty = _exceptionConnectionMessagePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only message slot, default empty, with no callback.
		/// </summary>
		private static readonly DependencyPropertyKey _exceptionDeconnectionMessagePropertyKey = DependencyProperty.RegisterReadOnly("ExceptionDeconnectionMessage", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty ExceptionDeconnectionMessageProperty = _exceptionDeconnectionMessagePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only message slot, default empty, with no callback.
		/// </summary>
		private static readonly DependencyPropertyKey _exceptionLicenceMessagePropertyKey = DependencyProperty.RegisterReadOnly("ExceptionLicenceMessage", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty ExceptionLicenceMessageProperty = _exceptionLicenceMessagePropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only message slot, default empty, with no callback.
		/// </summary>
		private static readonly DependencyPropertyKey _exceptionBorrowShareLicenceMessagePropertyKey = DependencyProperty.RegisterReadOnly("ExceptionBorrowShareLicenceMessage", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));
		public static readonly DependencyProperty ExceptionBorrowShareLicenceMessageProperty = _exceptionBorrowShareLicenceMessagePropertyKey.DependencyProperty;


		/// <summary>
		/// Registered with no metadata at all, so its default is null rather than string.Empty,
		/// unlike the other text properties, and it has no change callback.
		/// </summary>
		public static readonly DependencyProperty AppNameProperty =
			DependencyProperty.Register("AppName", typeof(string), typeof(LicenceControl));

		/// <summary>
		/// Writable bool, default false, with no callback. Changing it only notifies bindings and
		/// triggers.
		/// </summary>
		public static readonly DependencyProperty ShowShopTextProperty =
			DependencyProperty.Register("ShowShopText", typeof(bool), typeof(LicenceControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.None));

		/// <summary>
		/// Writable string that defaults to empty and has no validation in its metadata.
		/// </summary>
		public static readonly DependencyProperty ShopURLProperty =
			DependencyProperty.Register("ShopURL", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));

		/// <summary>
		/// Writable string, default empty, with no callback.
		/// </summary>
		public static readonly DependencyProperty ShopTextProperty =
			DependencyProperty.Register("ShopText", typeof(string), typeof(LicenceControl), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));


		/// <summary>
		/// Each command here is a read-only ActionCommand property with a null default, assigned
		/// only through its private key. Until one is assigned, a control bound to it stays enabled
		/// but does nothing when clicked.
		/// </summary>
		private static readonly DependencyPropertyKey ConnectionWeb_CommandPropertyKey = DependencyProperty.RegisterReadOnly("ConnectionWeb_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata());
		public static readonly DependencyProperty ConnectionWeb_CommandProperty = ConnectionWeb_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// new PropertyMetadata(null) here and the parameterless new PropertyMetadata() used on
		/// some other commands give the same null default for this reference type.
		/// </summary>
		private static readonly DependencyPropertyKey _connectionStandAlone_CommandPropertyKey = DependencyProperty.RegisterReadOnly("ConnectionStandAlone_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty ConnectionStandAlone_CommandProperty = _connectionStandAlone_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through _connection_CommandPropertyKey.
		/// </summary>
		private static readonly DependencyPropertyKey _connection_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Connection_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata());
		public static readonly DependencyProperty Connection_CommandProperty = _connection_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _createAccountForTrial_GoTo_CommandPropertyKey = DependencyProperty.RegisterReadOnly("CreateAccountForTrial_GoTo_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CreateAccountForTrial_GoTo_CommandProperty = _createAccountForTrial_GoTo_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _cancelReconnection_CommandPropertyKey = DependencyProperty.RegisterReadOnly("CancelReconnection_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CancelReconnection_CommandProperty = _cancelReconnection_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _licenceWebBack_CommandPropertyKey = DependencyProperty.RegisterReadOnly("LicenceWebBack_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty LicenceWebBack_CommandProperty = _licenceWebBack_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _licenceFileBack_CommandPropertyKey = DependencyProperty.RegisterReadOnly("LicenceFileBack_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty LicenceFileBack_CommandProperty = _licenceFileBack_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _copyHardwareId_CommandPropertyKey = DependencyProperty.RegisterReadOnly("CopyHardwareId_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CopyHardwareId_CommandProperty = _copyHardwareId_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Uses the parameterless metadata, which still means a null default.
		/// </summary>
		private static readonly DependencyPropertyKey _chooseLicenceFile_CommandPropertyKey = DependencyProperty.RegisterReadOnly("ChooseLicenceFile_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata());
		public static readonly DependencyProperty ChooseLicenceFile_CommandProperty = _chooseLicenceFile_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _reconnection_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Reconnection_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty Reconnection_CommandProperty = _reconnection_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _deconnection_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Deconnection_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty Deconnection_CommandProperty = _deconnection_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _getLicence_CommandPropertyKey = DependencyProperty.RegisterReadOnly("GetLicence_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty GetLicence_CommandProperty = _getLicence_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _borrowShareLicence_GoTo_CommandPropertyKey = DependencyProperty.RegisterReadOnly("BorrowShareLicence_GoTo_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty BorrowShareLicence_GoTo_CommandProperty = _borrowShareLicence_GoTo_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _releaseBorrowShareLicence_CommandPropertyKey = DependencyProperty.RegisterReadOnly("ReleaseBorrowShareLicence_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty ReleaseBorrowShareLicence_CommandProperty = _releaseBorrowShareLicence_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _borrowShareLicence_Validate_CommandPropertyKey = DependencyProperty.RegisterReadOnly("BorrowShareLicence_Validate_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty BorrowShareLicence_Validate_CommandProperty = _borrowShareLicence_Validate_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _borrowShareLicence_GoToCancel_CommandPropertyKey = DependencyProperty.RegisterReadOnly("BorrowShareLicence_GoToCancel_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty BorrowShareLicence_GoToCancel_CommandProperty = _borrowShareLicence_GoToCancel_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _createAccount_CommandPropertyKey = DependencyProperty.RegisterReadOnly("CreateAccount_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CreateAccount_CommandProperty = _createAccount_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _createAccountForTrial_GoToCancel_CommandPropertyKey = DependencyProperty.RegisterReadOnly("CreateAccountForTrial_GoToCancel_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty CreateAccountForTrial_GoToCancel_CommandProperty = _createAccountForTrial_GoToCancel_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _return_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Return_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty Return_CommandProperty = _return_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _quit_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Quit_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty Quit_CommandProperty = _quit_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through _forgett_CommandPropertyKey.
		/// </summary>
		private static readonly DependencyPropertyKey _forgett_CommandPropertyKey = DependencyProperty.RegisterReadOnly("Forgett_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty Forgett_CommandProperty = _forgett_CommandPropertyKey.DependencyProperty;

		/// <summary>
		/// Read-only ActionCommand, null until assigned through its key.
		/// </summary>
		private static readonly DependencyPropertyKey _shopLicence_CommandPropertyKey = DependencyProperty.RegisterReadOnly("ShopLicence_Command", typeof(ActionCommand), typeof(LicenceControl), new PropertyMetadata(null));
		public static readonly DependencyProperty ShopLicence_CommandProperty = _shopLicence_CommandPropertyKey.DependencyProperty;
		#endregion

		/// <summary>
		/// Runs once, before the first instance is created or a static member is used. The static
		/// field initializers above run before its body, so every property is registered by the
		/// time the style key is overridden.
		/// </summary>
		static LicenceControl()
        {
            // Makes WPF look up the theme style keyed by LicenceControl instead of the one for
            // Control. That theme style supplies the template that binds to the properties above;
            // without it the control would show no visuals of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LicenceControl), new FrameworkPropertyMetadata(typeof(LicenceControl)));
        }
    }
}
