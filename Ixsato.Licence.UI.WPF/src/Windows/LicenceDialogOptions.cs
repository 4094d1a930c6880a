/*
 * A plain, changeable settings bag handed to WindowLicenceDialog. The dialog's constructor trims
 * each string and replaces null or whitespace values with built-in defaults. No checking of the
 * values happens here.
 */
using System.Runtime.CompilerServices;

#nullable disable
namespace Ixsato.Licence.UI.WPF.Windows
{
  public class LicenceDialogOptions
  {
    private string _appName;
    private string _shopURL;
    /// <summary>
    /// Defaults to false, so passing a fresh instance turns the dialog's shop text flag off,
    /// whereas passing no options at all turns it on.
    /// </summary>
    private bool _showShopText;
    private string _shopText;

    public string AppName
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._appName;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._appName = value;
    }

    public bool ShowShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._showShopText;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._showShopText = value;
    }

    public string ShopUrl
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._shopURL;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._shopURL = value;
    }

    public string ShopText
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this._shopText;
      [MethodImpl(MethodImplOptions.NoInlining)] set => this._shopText = value;
    }
  }
}
