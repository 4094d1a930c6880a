using System.Windows.Controls;

namespace Ixsato.UI.WPF.Controls
{
    /// <summary>
    /// Button that ticks all entries of a list through its command; it shows a ticked box.
    /// </summary>
    public class FlatButtonCheck : Button
    {
        public FlatButtonCheck()
        {
            Content = "\u2611";
        }
    }
}
