/*
 * A lookless licence window whose whole appearance comes from a control template found through its
 * default style key. The template must supply a Button named btn_ShowConnection and a LicencePanel
 * named LicencePanel. OnApplyTemplate wires both parts: it hands the panel this window and closes
 * the window when the panel raises CloseWindow. The dependency properties hold the app name, shop
 * settings and licence manager so template elements can bind to them; nothing in this class reads
 * them itself.
 */
using Ixsato.Licence.Common.Licence;
using Ixsato.Licence.UI.WPF.Controls;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

#nullable disable
namespace Ixsato.Licence.UI.WPF.Windows
{
  public class WindowLicence : Ixsato.UI.WPF.Windows.Window
  {
    private Button _btn_ShowConnection;
    private LicencePanel _licencePanel;
    public static readonly DependencyProperty AppNameProperty = DependencyProperty.Register(nameof (AppName), typeof (string), typeof (WindowLicence));
    /// <summary>
    /// Defaults to false when never set, unlike WindowLicenceDialog, which turns it on when no
    /// options are given.
    /// </summary>
    public static DependencyProperty ShowShopTextProperty = DependencyProperty.Register(nameof (ShowShopText), typeof (bool), typeof (WindowLicence), (PropertyMetadata) new FrameworkPropertyMetadata((object) false, FrameworkPropertyMetadataOptions.None));
    public static DependencyProperty ShopURLProperty = DependencyProperty.Register(nameof (ShopURL), typeof (string), typeof (WindowLicence));
    public static DependencyProperty ShopTextProperty = DependencyProperty.Register(nameof (ShopText), typeof (string), typeof (WindowLicence));
    public static readonly DependencyProperty LicenceManagerProperty = DependencyProperty.Register(nameof (LicenceManager), typeof (ILicenceManager), typeof (WindowLicence), new PropertyMetadata((PropertyChangedCallback) null));

    public string AppName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicence.AppNameProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicence.AppNameProperty, (object) value);
    }

    public bool ShowShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (bool) this.GetValue(WindowLicence.ShowShopTextProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicence.ShowShopTextProperty, (object) value);
    }

    public string ShopURL
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicence.ShopURLProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicence.ShopURLProperty, (object) value);
    }

    public string ShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => (string) this.GetValue(WindowLicence.ShopTextProperty);
      [MethodImpl(MethodImplOptions.NoInlining)] set => this.SetValue(WindowLicence.ShopTextProperty, (object) value);
    }

    /// <summary>
    /// Points the default style key at this type so WPF looks up a style keyed by WindowLicence in
    /// the theme dictionaries; without a matching style the window gets no template and its named
    /// parts never exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static WindowLicence() => FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (WindowLicence), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (WindowLicence)));

    [MethodImpl(MethodImplOptions.NoInlining)]
    public WindowLicence()
    {
    }

    /// <summary>
    /// Chains to the parameterless constructor, then stores the manager as a dependency property
    /// value that template bindings can pick up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public WindowLicence(ILicenceManager licenceManager)
      : this()
    {
      this.LicenceManager = licenceManager;
    }

    public ILicenceManager LicenceManager
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get => (ILicenceManager) this.GetValue(WindowLicence.LicenceManagerProperty);
      [MethodImpl(MethodImplOptions.NoInlining)]
      set => this.SetValue(WindowLicence.LicenceManagerProperty, (object) value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // The direct casts mean a part of the wrong type throws InvalidCastException, while a
      // missing part yields null and fails on the member access in the next line.
      this._btn_ShowConnection = (Button) this.GetTemplateChild("btn_ShowConnection");
      this._btn_ShowConnection.Click += new RoutedEventHandler(this._btn_ShowConnection_Click);
      this._licencePanel = (LicencePanel) this.GetTemplateChild("LicencePanel");
      this._licencePanel.Window = (Ixsato.UI.WPF.Windows.Window) this;
      this._licencePanel.CloseWindow += new EventHandler(this._closeWindow);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _btn_ShowConnection_Click(object sender, RoutedEventArgs e)
    {
      // Disables the whole window while Connect runs so no further clicks or input reach it, then
      // enables it again once Connect returns.
      this.IsEnabled = false;
      this._licencePanel.Connect();
      this.IsEnabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _closeWindow(object sender, EventArgs e) => this.Close();
  }
}
