/*
 * Offers a drop-down of the two Eplan revision naming types, shown by their descriptions, with the
 * first one selected, and returns the chosen type as an EplanNamingItem.
 */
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
        private readonly ComboBox cbNamingType;

        public EplanNameControl(PublisherConfigurationCore vpcCore)
        {
            cbNamingType = ConfigControlLayout.AddLabelled(this, Resources.Eplan, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
            // The items are description strings, not enum values, so GetValues maps the selected
            // text back through ToEplanNamingTypes. The order here decides which type is the
            // default.
            cbNamingType.Items.AddRange(new object[] { EplanNamingTypes.RevisionByPdfFile.GetDescription(), EplanNamingTypes.RevisionByZw1File.GetDescription() });
            cbNamingType.SelectedIndex = 0;
        }

        /// <summary>
        /// The constructor selects index 0 and the list allows no free text, so SelectedItem always
        /// holds one of the two descriptions.
        /// </summary>
        public object GetValues => new EplanNamingItem { EplanNamingType = cbNamingType.SelectedItem.ToString().ToEplanNamingTypes() };
    }
}
