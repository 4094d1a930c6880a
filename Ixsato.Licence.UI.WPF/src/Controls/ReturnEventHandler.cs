using System;

namespace Ixsato.Licence.UI.WPF.Controls
{
    /// <summary>
    /// Handler of LicenceControl.ReturnEvent: the user is done with the licence dialog.
    /// </summary>
    public delegate void ReturnEventHandler(object sender, EventArgs e);
}
