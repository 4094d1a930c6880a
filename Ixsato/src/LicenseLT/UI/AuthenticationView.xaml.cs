/*
 * WPF window for user authentication that holds an AuthenticationVM; one constructor takes no
 * arguments, and the other takes the licence manager and window title.
 */
using Ixsato.LicenseLT;
using Ixsato.LicenseLT.UI;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Ixsato.LicenseLT.UI
{
    public partial class AuthenticationView : Window
    {
        AuthenticationVM authenticationVM;

        [MethodImpl(MethodImplOptions.NoInlining)] public AuthenticationView() { }

        [MethodImpl(MethodImplOptions.NoInlining)] public AuthenticationView(ILicenseManagerLT licenseManager, string title) { }
    }
}
