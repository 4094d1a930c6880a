using System.Windows.Controls;

namespace Ixsato.UI.WPF.Controls
{
    /// <summary>
    /// Combo box of the add-ins' windows; it keeps the ComboBox style.
    /// </summary>
    public class FlatComboBox : ComboBox
    {
    }
}
