/*
 * A modal licence dialog backed by XAML that hosts a licence control named _licenceControl. The
 * constructor loads the markup, hands the licence manager to that control and fills in the app
 * name and shop settings from optional LicenceDialogOptions, replacing null or blank values with
 * fixed defaults. The shop properties are read-only dependency properties: outside code cannot
 * SetValue them through their public identifiers, so writes go through the private keys in the CLR
 * setters. The dialog closes itself when the control raises ReturnEvent or QuitEvent, and it
 * detaches those handlers in OnClosed.
 */
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.UI.WPF.Controls;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Navigation;

#nullable disable
namespace Ixsato.Licence.UI.WPF.Windows
{
  public sealed partial class WindowLicenceDialog : Ixsato.UI.WPF.Windows.Window
  {
    public static readonly DependencyProperty AppNameProperty = DependencyProperty.Register(nameof (AppName), typeof (string), typeof (WindowLicenceDialog), (PropertyMetadata) new FrameworkPropertyMetadata((object) null, FrameworkPropertyMetadataOptions.None));
    /// <summary>
    /// Registered as read-only, so SetValue with ShowShopTextProperty throws; the CLR setter below
    /// writes through this key instead. ShopURL and ShopText follow the same pattern.
    /// </summary>
    private static DependencyPropertyKey _showShopTextPropertyKey = DependencyProperty.RegisterReadOnly("ShowShopText", typeof (bool), typeof (WindowLicenceDialog), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, FrameworkPropertyMetadataOptions.None));
    public static readonly DependencyProperty ShowShopTextProperty = WindowLicenceDialog._showShopTextPropertyKey.DependencyProperty;
    private static DependencyPropertyKey _shopURLPropertyKey = DependencyProperty.RegisterReadOnly("ShopURL", typeof (string), typeof (WindowLicenceDialog), (PropertyMetadata) new FrameworkPropertyMetadata((object) string.Empty, FrameworkPropertyMetadataOptions.None));
    public static readonly DependencyProperty ShopURLProperty = WindowLicenceDialog._shopURLPropertyKey.DependencyProperty;
    private static DependencyPropertyKey _shopTextPropertyKey = DependencyProperty.RegisterReadOnly("ShopText", typeof (string), typeof (WindowLicenceDialog), (PropertyMetadata) new FrameworkPropertyMetadata((object) string.Empty, FrameworkPropertyMetadataOptions.None));
    public static readonly DependencyProperty ShopTextProperty = WindowLicenceDialog._shopTextPropertyKey.DependencyProperty;
    /// <summary>
    /// No change callback is registered, so only the CLR LicenceManager setter passes the value on
    /// to _licenceControl; SetValue or a binding on this property leaves the control unchanged.
    /// </summary>
    public static readonly DependencyProperty LicenceManagerProperty = DependencyProperty.Register(nameof (LicenceManager), typeof (ILicenceManager), typeof (WindowLicenceDialog), new PropertyMetadata((PropertyChangedCallback) null));

    public string AppName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicenceDialog.AppNameProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicenceDialog.AppNameProperty, (object) value);
    }

    public bool ShowShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (bool) this.GetValue(WindowLicenceDialog.ShowShopTextProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicenceDialog._showShopTextPropertyKey, (object) value);
    }

    public string ShopURL
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicenceDialog.ShopURLProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicenceDialog._shopURLPropertyKey, (object) value);
    }

    public string ShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicenceDialog.ShopTextProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicenceDialog._shopTextPropertyKey, (object) value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WindowLicenceDialog(ILicenceManager licenceManager)
      : this(licenceManager, (LicenceDialogOptions) null)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WindowLicenceDialog(ILicenceManager licenceManager, LicenceDialogOptions dialogOptions)
    {
      // This must run first because it creates _licenceControl, which the LicenceManager setter on
      // the next line writes to and would otherwise find null.
      this.InitializeComponent();
      this.LicenceManager = licenceManager;
      this.AppName = dialogOptions == null || string.IsNullOrWhiteSpace(dialogOptions.AppName) ? "Dieses Programm" : dialogOptions.AppName.Trim();
      // True when no options object is given; otherwise the value is copied from the options,
      // whose own default is false.
      this.ShowShopText = dialogOptions == null || dialogOptions.ShowShopText;
      // ShopURL is set before ShopText because the default shop text embeds it. For example, a
      // ShopUrl of " a.b " is trimmed to "a.b", and a blank ShopText then gets default text built
      // around "a.b".
      this.ShopURL = dialogOptions == null || string.IsNullOrWhiteSpace(dialogOptions.ShopUrl) ? "www.shop.example" : dialogOptions.ShopUrl.Trim();
      this.ShopText = dialogOptions == null || string.IsNullOrWhiteSpace(dialogOptions.ShopText) ? "Lizenzen kaufen auf " + this.ShopURL + ". Jetzt mit EXTERN10 einen Konvertierungsrabatt erhalten." : dialogOptions.ShopText.Trim();
    }

    public ILicenceManager LicenceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => (ILicenceManager) this.GetValue(WindowLicenceDialog.LicenceManagerProperty);
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.SetValue(WindowLicenceDialog.LicenceManagerProperty, (object) value);
        this._licenceControl.LicenceManager = value;
      }
    }

    /// <summary>
    /// Runs when initialization completes, which for this XAML-backed window happens inside
    /// InitializeComponent. It replaces any title the markup set with the resource string looked up
    /// through WindowLicence_Resources.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInitialized(EventArgs e)
    {
      base.OnInitialized(e);
      this.Title = WindowLicence_Resources.Title_WindowLicenceDialog;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClosed(EventArgs e)
    {
      // Detaching both handlers after closing keeps the control from holding references back to
      // this closed dialog.
      base.OnClosed(e);
      this._licenceControl.ReturnEvent -= new ReturnEventHandler(this._licenceControl_ReturnEvent);
      this._licenceControl.QuitEvent -= new EventHandler(this._licenceControl_QuitEvent);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _licenceControl_ReturnEvent(object sender, EventArgs e) => this.Close();

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _licenceControl_QuitEvent(object sender, EventArgs e) => this.Close();
  }
}
