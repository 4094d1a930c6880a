using System.Windows.Controls;

namespace Ixsato.UI.WPF.Controls
{
    /// <summary>
    /// Button that unticks all entries of a list through its command; it shows an empty box.
    /// </summary>
    public class FlatButtonUncheck : Button
    {
        public FlatButtonUncheck()
        {
            Content = "\u2610";
        }
    }
}
