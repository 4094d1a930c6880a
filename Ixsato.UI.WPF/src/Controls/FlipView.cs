using System.Windows;
using System.Windows.Controls;

namespace Ixsato.UI.WPF.Controls
{
    /// <summary>
    /// Shows one of its items (pages) at a time, without tabs, and moves between them by
    /// position. Below the page sits an action button that the host enables or disables.
    /// </summary>
    public class FlipView : TabControl
    {
        static FlipView()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlipView), new FrameworkPropertyMetadata(typeof(FlipView)));
        }

        public Button ActionButton3 { get; } = new Button();

        /// <summary>
        /// Shows the next page; on the last page nothing changes.
        /// </summary>
        public void MoveToNextPage()
        {
            if (SelectedIndex < Items.Count - 1)
            {
                SelectedIndex++;
            }
        }

        /// <summary>
        /// Shows the previous page; on the first page nothing changes.
        /// </summary>
        public void MoveToPreviousPage()
        {
            if (SelectedIndex > 0)
            {
                SelectedIndex--;
            }
        }
    }
}
