using System.Drawing;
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
        private readonly Label lblName;
        private readonly TextBox txbValue;

        public CustomNameControl(string value, bool readOnly)
        {
            lblName = new Label { Text = Resources.CustomNameControl_Text, Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft };
            txbValue = new TextBox { Dock = DockStyle.Fill };
            txbValue.Text = value ?? string.Empty;
            txbValue.ReadOnly = readOnly;
            Controls.Add(txbValue);
            Controls.Add(lblName);
            Size = new Size(400, 28);
        }

        public object GetValues => new CustomNamingItem(txbValue.Text);
    }
}
