/*
 * Presents a picker for adding iProperties to an Inventor BOM configuration: a sorted drop-down
 * filled from a default property provider, and a free-text box for user-defined properties.
 * Neither Add button changes the configuration itself. Each one picks or builds an
 * InventorPropertyInfo and hands it to a callback the caller supplies. The configuration
 * constructor stores the configuration, creates one when none is given, keeps a clone in
 * TempSpecificConfig and fills the drop-down. Failures there are shown in a message box, so
 * construction still completes. The parameterless constructor only builds the layout, leaving the
 * drop-down empty and both configuration properties null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class InventorPropertiesControl : BaseConfigControl
    {
        /// <summary>
        /// Gets or sets the on value changed user i property.
        /// </summary>
        /// <value>The on value changed user i property.</value>
        public Action<InventorPropertyInfo> OnValueChangedUserIProperty { get; set; }

        /// <summary>
        /// Callback run by the drop-down's Add button with the selected entry, which is null when
        /// nothing is selected. When no callback is set, the click does nothing.
        /// </summary>
        public Action<InventorPropertyInfo> OnValueChangedIProperty { get; set; }

        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl { get; set; }

        /// <summary>
        /// Gets or sets the inventor property info.
        /// </summary>
        /// <value>The inventor property info.</value>
        private InventorPropertyInfo InventorPropertyInfo { get; set; }

        private List<InventorPropertyInfo> InventorPropertyInfoList { get; set; }

        /// <summary>
        /// Working copy made by cloning Config during initialization. It stays null with the
        /// parameterless constructor, and is also null if Clone returns something other than an
        /// InventorBomSpecificConfiguration.
        /// </summary>
        public InventorBomSpecificConfiguration TempSpecificConfig { get; private set; }

        /// <summary>
        /// The configuration passed to the constructor, or a new empty instance when null was
        /// passed.
        /// </summary>
        public InventorBomSpecificConfiguration Config { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InventorPropertiesControl"/> class.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        public InventorPropertiesControl(InventorBomSpecificConfiguration configuration)
        {
            Config = configuration;
            InitializeConmponents();
            // Runs last, once Config and the controls exist.
            UpdateValuesBySaveConfig();
        }

        public InventorPropertiesControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the conmponents.
        /// </summary>
        private void InitializeConmponents()
        {
            // Exceptions from any step, including those rethrown by InitializeIventorProperties,
            // end in an error message box instead of escaping the constructor. The control can
            // therefore be left with an empty drop-down.
            try
            {
                // Must come first because it creates cbInventorProperties, which the steps below
                // fill.
                InitializeComponent();
                if (Config == null)
                {
                    Config = new InventorBomSpecificConfiguration();
                }

                TempSpecificConfig =
                    Config != null ? Config.Clone() as InventorBomSpecificConfiguration : new InventorBomSpecificConfiguration();

                InitializeIventorProperties();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(String.Format(Resources.CommonControls_InitializeComponents, DisplayName,
                    exception.Message));
            }
        }

        private void InitializeIventorProperties()
        {
            // The provider is given seven category names. Every PropertySync in each resulting
            // collection becomes one drop-down item.
            InventorDefaultPropertyInfoCollectionsProvider lvDefaultProperties =
                new InventorDefaultPropertyInfoCollectionsProvider("Summary", "Project", "Status", "User defined",
                    "Bom", "Physical", "Vault");
            try
            {
                if (lvDefaultProperties == null)
                {
                    return;
                }

                // Clearing first keeps a repeated call from duplicating entries.
                cbInventorProperties.Items.Clear();
                foreach (var item in lvDefaultProperties.PropertySyncCollections)
                {
                    for (int i = 0; i < item.PropertySyncs.Length; i++)
                    {
                        cbInventorProperties.Items.Add(item.PropertySyncs[i]);
                    }
                }

                // Turning on Sorted after the items are added sorts the items already in the list.
                // The SelectedIndex of 0 below therefore picks the first item after sorting, not
                // the first one provided.
                cbInventorProperties.Sorted = true;
                cbInventorProperties.DisplayMember = "PropertyDisplayName";
                if (cbInventorProperties.Items.Count > 0)
                {
                    cbInventorProperties.SelectedIndex = 0;
                }
            }
            catch (Exception exception)
            {
                // Wraps the failure with the type name, method name and the combobox label, then
                // rethrows so InitializeConmponents reports it.
                throw new Exception(string.Format(Resources.CommonControls_UnableSetValueInCombobox, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, "Inventor Properties Selection",
                    exception.Message));
            }
        }

        /// <summary>
        /// Updates the values by save configuration.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
        }

        private void cbInventorProperties_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lsbBomColumns_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void lsbBomColumns_DataSourceChanged(object sender, EventArgs e)
        {
        }

        private void btnAddInventorProperty_Click(object sender, EventArgs e)
        {
            try
            {
                // The as cast yields null when no item is selected, and that null is passed on to
                // the callback unchanged.
                InventorPropertyInfo lvInventorPropertyInfo = cbInventorProperties.SelectedItem as InventorPropertyInfo;
                OnValueChangedIProperty?.Invoke(lvInventorPropertyInfo);
            }
            catch (Exception exception)
            {
                // Any exception, including one thrown inside the callback, is reported here rather
                // than propagated to the click.
                Messages.ShowErrorMessageBox(String.Format("{0}.\r\n{1}", Resources.CommonControls_ErrorDuringChangeValueFor,
                    "Inventor iProperties control", exception.Message));
            }
        }

        private void txbUserInventorProperty_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnAddUserProperty_Click(object sender, EventArgs e)
        {
            try
            {
                // The typed text becomes both the display name and the property name, with no
                // trimming or empty check, so an empty box yields an entry with empty names. The
                // property set GUID is a fixed literal.
                InventorPropertyInfo lvInventorPropertyInfo = new InventorPropertyInfo()
                {
                    PropertyDisplayName = txbUserInventorProperty.Text, PropertyName = txbUserInventorProperty.Text,
                    PropertySetGuid = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}"
                };
                OnValueChangedUserIProperty?.Invoke(lvInventorPropertyInfo);
                // Cleared only after the callback returns normally, so if it throws, the typed
                // text stays for another attempt.
                txbUserInventorProperty.Text = String.Empty;
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(String.Format("{0}.\r\n{1}", Resources.CommonControls_ErrorDuringChangeValueFor,
                    "Inventor iProperties control", exception.Message));
            }
        }
    }
}
