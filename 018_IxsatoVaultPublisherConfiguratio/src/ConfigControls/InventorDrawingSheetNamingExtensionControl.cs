using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Chooses whether a drawing sheet is named by its name or its number.
    /// </summary>
    public class InventorDrawingSheetNamingExtensionControl : UserControl, INamingExtension
    {
        private readonly Label lblName;
        private readonly EnumComboBox2<InventorDrawingSheetNamingTypes> cbNamingType;

        public InventorDrawingSheetNamingExtensionControl(PublisherConfigurationCore vpcCore)
        {
            lblName = new Label { Text = Resources.InventorDrawingSheet, Dock = DockStyle.Left, Width = 120, TextAlign = ContentAlignment.MiddleLeft };
            cbNamingType = ConfigControlLayout.EnumCombo<InventorDrawingSheetNamingTypes>(v => v.GetDescription(), InventorDrawingSheetNamingTypes.ByNameOfSheet, InventorDrawingSheetNamingTypes.ByNumberOfSheet);
            cbNamingType.Dock = DockStyle.Fill;
            cbNamingType.SelectedIndex = 0;
            Controls.Add(cbNamingType);
            Controls.Add(lblName);
            Size = new Size(400, 28);
        }

        public object GetValues => new InventorDrawingSheetNamingItem { InventorSheetNamingType = cbNamingType.SelectedEnumValue };
    }
}
