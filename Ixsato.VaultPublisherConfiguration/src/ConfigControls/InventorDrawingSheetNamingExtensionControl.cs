/*
 * Lets the user pick how drawing sheets are named, by sheet name or by sheet number, and returns
 * the choice wrapped in a naming item.
 */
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
        private readonly EnumComboBox2<InventorDrawingSheetNamingTypes> cbNamingType;

        public InventorDrawingSheetNamingExtensionControl(PublisherConfigurationCore vpcCore)
        {
            cbNamingType = ConfigControlLayout.AddLabelled(this, Resources.InventorDrawingSheet,
                ConfigControlLayout.EnumCombo<InventorDrawingSheetNamingTypes>(v => v.GetDescription(), InventorDrawingSheetNamingTypes.ByNameOfSheet, InventorDrawingSheetNamingTypes.ByNumberOfSheet));
            // Starts on the first entry, ByNameOfSheet, so GetValues has a value before any choice
            // is made.
            cbNamingType.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds a new item on every read from the current selection.
        /// </summary>
        public object GetValues => new InventorDrawingSheetNamingItem { InventorSheetNamingType = cbNamingType.SelectedEnumValue };
    }
}
