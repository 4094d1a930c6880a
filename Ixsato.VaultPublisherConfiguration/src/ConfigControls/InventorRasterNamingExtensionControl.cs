/*
 * Lets the user choose how Inventor raster output is named, exposed through INamingExtension. The
 * combobox holds the description text of ByResolution as its only entry. Each selection change
 * converts the displayed text into an InventorRasterNamingTypes value and keeps it. Reading
 * GetValues copies that value into an InventorRasterNamingItem and returns it. Errors during
 * construction are shown in a message box. The helper methods wrap their failures with the type
 * and method names and rethrow them.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.VaultPublisherConfiguration.Enums;
using Autodesk.Connectivity.WebServices;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class InventorRasterNamingExtensionControl : UserControl, INamingExtension
    {
        /// <summary>
        /// Used here only for its shared ToolTips. If it is null, SetTextInForm throws and the
        /// error is reported during construction.
        /// </summary>
        private PublisherConfigurationCore VPCCore { get; set; }
        private InventorRasterNamingItem InventorRasterNaming { get; set; }
        /// <summary>
        /// Holds the enum default until the selection handler first runs. The handler is triggered
        /// during construction when the combobox index is set to 0.
        /// </summary>
        private InventorRasterNamingTypes SelectedInventorRasterNamingType { get; set; }

        /// <summary>
        /// The getter has a side effect: it writes the current selection into InventorRasterNaming
        /// and returns that same object on every read. A value obtained earlier therefore changes
        /// when the property is read again after a new selection.
        /// </summary>
        public object GetValues
        {
            get
            {
                UpdateEntityNameValue();
                return InventorRasterNaming;
            }
        }

        public InventorRasterNamingExtensionControl(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
            InitializeComponents();
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                // Must run before the steps below, since it creates the combobox and wires its
                // SelectedIndexChanged handler. That handler needs to be attached before
                // SetInventorRasterCombobox sets the first selection.
                InitializeComponent();
                
                SetInventorRasterCombobox();
                
                SetTextInForm();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(String.Format(Resources.ErrorDuringInitializationOfControl, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.InventorRaster, exception.Message));
            }
        }   
        
        /// <summary>
        /// Sets the inventor raster combobox.
        /// </summary>
        private void SetInventorRasterCombobox()
        {
            try
            {
                // Adds the enum's description text, not the enum value, so the handler has to
                // convert the text back.
                cbRasterNameType.Items.Add(InventorRasterNamingTypes.ByResolution.GetDescription());
                // Changing the index from -1 to 0 raises SelectedIndexChanged. This fills
                // SelectedInventorRasterNamingType before the constructor returns.
                cbRasterNameType.SelectedIndex = 0;
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format(Resources.InitializeErrorIn, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.InventorRaster,
                    exception.Message));
            }
        }
        
        /// <summary>
        /// Handles the selected index changed event of the raster name type combobox.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ComboBoxRasterNameType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Resetting to NA first means an empty selection, or a conversion that throws,
                // leaves NA rather than the previous type.
                SelectedInventorRasterNamingType = InventorRasterNamingTypes.NA;
                if (cbRasterNameType.SelectedItem != null)
                {
                    // The displayed text is passed through ToInventorRasterNamingTypes to get the
                    // type that is stored.
                    SelectedInventorRasterNamingType =
                        cbRasterNameType.SelectedItem.ToString().ToInventorRasterNamingTypes();
                }
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(String.Format(Resources.UnableSetValuesTo, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.InventorRaster,
                    exception.Message));
            }
        }
        
        /// <summary>
        /// Updates the raster naming value.
        /// </summary>
        /// <exception cref="Exception"></exception>
        private void UpdateEntityNameValue()
        {
            try
            {
                // Created lazily on the first read of GetValues and reused afterwards, so every
                // caller shares one instance.
                if (InventorRasterNaming == null)
                {
                    InventorRasterNaming = new InventorRasterNamingItem();
                }

                InventorRasterNaming.InventorRasterNamingType = SelectedInventorRasterNamingType;
            }
            catch (Exception exception)
            {
                // Rethrown with context, so the failure surfaces to whoever reads GetValues.
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.InventorRaster,
                    exception.Message));
            }
        }

        /// <summary>
        /// Sets the text in form.
        /// </summary>
        /// <exception cref="Exception"></exception>
        private void SetTextInForm()
        {
            try
            {
                lbRaster.Text = Resources.RasterProperty;
                // Sets an empty tooltip text for the combobox on the core's shared ToolTip
                // component.
                VPCCore.ToolTips.SetToolTip(cbRasterNameType, "");
            }
            catch (Exception exception)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name, Resources.InventorRaster,
                    exception.Message));
            }
        }
    }
}
