/*
 * Shows a labelled text box for a custom part of a file name, read-only when asked; a null start
 * value shows as empty, and GetValues wraps the current text in a new CustomNamingItem.
 */
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Edits a custom text in a file name.
    /// </summary>
    public class CustomNameControl : UserControl, INamingExtension
    {
        private readonly TextBox txbValue;

        public CustomNameControl(string value, bool readOnly)
        {
            txbValue = ConfigControlLayout.AddLabelled(this, Resources.CustomNameControl_Text, new TextBox { Text = value ?? string.Empty, ReadOnly = readOnly });
        }

        public object GetValues => new CustomNamingItem(txbValue.Text);
    }
}
