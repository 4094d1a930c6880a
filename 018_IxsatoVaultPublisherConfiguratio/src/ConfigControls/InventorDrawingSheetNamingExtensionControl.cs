using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Chooses whether a drawing sheet is named by its name or its number.
    /// </summary>
    public class InventorDrawingSheetNamingExtensionControl : UserControl, INamingExtension
    {
        private readonly Label lblName;
        private readonly ComboBox cbNamingType;

        public InventorDrawingSheetNamingExtensionControl(PublisherConfigurationCore vpcCore)
        {
            lblName = new Label { Text = "Sheet", Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft };
            cbNamingType = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            cbNamingType.Items.AddRange(new object[] { InventorDrawingSheetNamingTypes.ByNameOfSheet, InventorDrawingSheetNamingTypes.ByNumberOfSheet });
            cbNamingType.SelectedIndex = 0;
            Controls.Add(cbNamingType);
            Controls.Add(lblName);
            Size = new Size(400, 28);
        }

        public object GetValues => new InventorDrawingSheetNamingItem { InventorSheetNamingType = (InventorDrawingSheetNamingTypes)cbNamingType.SelectedItem };
    }
}
