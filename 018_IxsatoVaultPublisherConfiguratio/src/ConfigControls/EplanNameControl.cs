using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Chooses which Eplan revision names a file.
    /// </summary>
    public class EplanNameControl : UserControl, INamingExtension
    {
        private readonly Label lblName;
        private readonly ComboBox cbNamingType;

        public EplanNameControl(PublisherConfigurationCore vpcCore)
        {
            lblName = new Label { Text = Resources.Eplan, Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft };
            cbNamingType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbNamingType.Items.AddRange(new object[] { EplanNamingTypes.RevisionByPdfFile.GetDescription(), EplanNamingTypes.RevisionByZw1File.GetDescription() });
            cbNamingType.SelectedIndex = 0;
            Controls.Add(cbNamingType);
            Controls.Add(lblName);
            Size = new Size(400, 28);
        }

        public object GetValues => new EplanNamingItem { EplanNamingType = cbNamingType.SelectedItem.ToString().ToEplanNamingTypes() };
    }
}
