/*
 * Wraps a System.Drawing Color so that its text form is the color's name rather than the struct's
 * default description.
 */
using System.Drawing;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class ColorItem
    {
        public ColorItem(Color color)
        {
            SystemColor = color;
        }

        /// <summary>
        /// Color.Name yields a known color's name, or a hex ARGB string for colors built from raw
        /// values.
        /// </summary>
        public override string ToString()
        {
            return SystemColor.Name;
        }

        public Color SystemColor { get; set; }
    }
}
