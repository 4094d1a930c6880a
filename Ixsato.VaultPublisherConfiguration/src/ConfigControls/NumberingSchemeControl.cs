/*
 * Lets the user pick a Vault entity class and one of its numbering schemes, then builds one input
 * control per scheme field and reads their values back. The constructor fills the entity combo box
 * from NumberingSchemeControlUtils and selects its first item, which raises the entity handler.
 * That handler clears and refills the scheme combo box, and selecting a scheme raises the scheme
 * handler that rebuilds the field layout. The selected entity and scheme are held in properties
 * that the handlers set and the layout and value methods read. Reading GetValues collects the
 * current field inputs into the selected scheme item and returns it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Control  to define the vault naming rules to the entities.
    /// </summary>
    public partial class NumberingSchemeControl : UserControl, INamingExtension
    {
        #region constructors

        /// <summary>
        /// vpcCore is stored before InitializeComponents runs, because the utils object created
        /// there is built from it.
        /// </summary>
        public NumberingSchemeControl(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
            InitializeComponents();
        }


        #endregion

        #region utils

        /// <summary>
        /// Runs the designer InitializeComponent and then loads the entity list. Any failure,
        /// including SelectedIndex 0 throwing when the entity list is empty, is rethrown as one
        /// exception whose message names this control and method.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                // Must come first: it creates the combo boxes and wires the SelectedIndexChanged
                // handlers that the following steps trigger.
                InitializeComponent();
                // Utils has to exist before the first entity is selected, because the selection
                // handler reads its scheme lists.
                Utils = new NumberingSchemeControlUtils(VPCCore);
                SelectedVaultEntityItem = null;
                SelectedNumberingScheme = null;

                cbVaultEntitiesItems.Items.AddRange(Utils.VaultEntitiesItems.ToArray());
                // Setting the index raises ComboBoxVaultEntitiesItems_SelectedIndexChanged
                // synchronously, which fills the scheme list and, through the scheme selection,
                // the field layout. Errors there are shown in a message box by that handler and do
                // not reach the catch below.
                cbVaultEntitiesItems.SelectedIndex = 0;
                // ToolTips is created only here, so SetTextInForm must run after this line.
                ToolTips = new ToolTip();

                SetTextInForm();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringInitializationOfControl,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  Resources.VaultNumberingScheme,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Initializes the selection of an entity and/or its numbering scheme.
        /// </summary>
        private void ComboBoxVaultEntitiesItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Failures while switching entity are reported to the user and swallowed, so the
            // control stays usable with whatever the scheme list and layout hold at that point.
            try
            {
                SelectedVaultEntityItem = cbVaultEntitiesItems.SelectedItem as VaultEntityItem;
                ChangeNumberingSchemeByVaultEntity(SelectedVaultEntityItem);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorChangingEntitySelection,
                                                           GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           ex.Message),
                                             "");
            }
        }

        /// <summary>
        /// Update the current <see cref="NumberingSchemeNamingItem"/> and it's numbering layout.
        /// </summary>
        private void ComboBoxNumberingScheme_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Items.Clear() in ChangeNumberingSchemeByVaultEntity raises this event with an
                // empty list. SelectedNumberingScheme and the field layout are cleared here
                // until a new item is selected.
                if (!(cbNumberingScheme?.Items.Count > 0))
                {
                    SelectedNumberingScheme = null;
                    ChangeTableLayout();
                    return;
                }

                // The cast yields null when nothing is selected or the item is of another type;
                // the handler then returns and leaves the previous field layout in place.
                SelectedNumberingScheme = cbNumberingScheme.SelectedItem as NumberingSchemeNamingItem;

                if (SelectedNumberingScheme == null)
                {
                    return;
                }

                ChangeTableLayout();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileChangingNumericSchemeSelection,
                                                           GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           ex.Message),
                                             "");
            }
        }

        /// <summary>
        /// Check if there are valid values for the process.
        /// </summary>
        /// <returns>Returns true if there are valid values, in other case returns false.</returns>
        private bool ValidValues()
        {
            // Both checks always run, so with neither an entity nor a scheme selected the user
            // sees two warnings before false is returned.
            bool result = true;

            try
            {
                if (SelectedVaultEntityItem == null)
                {
                    Messages.ShowWarningMessageBox(Resources.NoEntitySelected);
                    result = false;
                }

                if (SelectedNumberingScheme == null)
                {
                    Messages.ShowWarningMessageBox(Resources.NoNumberingSchemeSelected);
                    result = false;
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  Resources.VaultNumberingScheme,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Changes the first column of the layout to the selected NumberingScheme components.
        /// </summary>
        private void ChangeTableLayout()
        {
            // Existing field controls are removed first, so a null scheme leaves the panel empty.
            try
            {
                tlpNumberingLayout.Controls.Clear();

                if (SelectedNumberingScheme == null)
                {
                    return;
                }

                // Controls are added in FieldArray order, and GetFieldImputs reads them back in
                // that same collection order.
                foreach (NumSchmField field in SelectedNumberingScheme.NumberingScheme.FieldArray)
                {
                    Control controlComponent = Utils.ControlFactory.GetControl(field);
                    controlComponent.Dock = DockStyle.Left;
                    tlpNumberingLayout.Controls.Add(controlComponent);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CanNotChangeTheComponentsOfANumericScheme, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Update the value of the <see cref="NumberingSchemeNamingItem"/> that will be returned.
        /// </summary>
        private void UpdateNumSchmValue()
        {
            try
            {
                NumberingScheme ??= new NumberingSchemeNamingItem();
                // NumberingScheme ends up referring to the same object as SelectedNumberingScheme,
                // so the field values are written onto the item held by the scheme combo box. With
                // no scheme selected, setting NumberingSchemeFields on null throws and is rethrown
                // with this control's context.
                NumberingScheme = SelectedNumberingScheme;
                NumberingScheme.NumberingSchemeFields = GetFieldImputs();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  Resources.VaultNumberingScheme,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Gets the values from the textbox controls that are the values of the selected numbering scheme.
        /// </summary>
        /// <returns>A list with the strings that will combine the numbering scheme.</returns>
        private List<string> GetFieldImputs()
        {
            List<string> result = new List<string>();

            try
            {
                // Only enabled text boxes and every combo box contribute, in panel order; other
                // control types are ignored. With a combo box showing A, a disabled text box and
                // an enabled text box holding 001, the result is A, 001.
                foreach (Control control in tlpNumberingLayout.Controls)
                {
                    if (control is TextBox && control.Enabled)
                    {
                        result.Add(control.Text);
                    }

                    if (control is ComboBox)
                    {
                        result.Add(control.Text);
                    }
                }

                // A panel with no readable inputs yields a single empty string rather than an
                // empty list.
                if (!result.Any())
                {
                    result.Add("");
                }

                return result;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingNumberSchemeComponents, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Change the numbering scheme control to the selected vault entity.<br/>
        /// Popups the related numbering schemes list and changes its layout. 
        /// </summary>
        /// <param name="vaultEntityItem"></param>
        private void ChangeNumberingSchemeByVaultEntity(VaultEntityItem vaultEntityItem)
        {
            try
            {
                cbNumberingScheme.Items.Clear();

                // Entity classes other than File and ChangeOrder match no case and leave the
                // scheme list empty after the clear above.
                switch (vaultEntityItem.EntityClassId)
                {
                    case (EntityClassIds.File):
                        PopulateFilesNumberingSchemes();
                        break;

                    case (EntityClassIds.ChangeOrder):
                        PopulateChangeOrdersNumberingSchemes();
                        break;
                }
            }
            catch (Exception ex)
            {
                // The entity class id goes into the message so the rethrown error names the entity
                // that failed.
                string msg = string.Format(Resources.UnableToSetNumberingSchemeForEntity,
                                           GetType().Name, MethodBase.GetCurrentMethod().Name,
                                           vaultEntityItem.EntityClassId, ex.Message);
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Populate the numbering controls with the File entity scheme series.
        /// </summary>
        private void PopulateFilesNumberingSchemes()
        {
            try
            {
                // An empty list returns before SelectedIndex is set, since selecting index 0 of an
                // empty combo box would throw; the scheme list then stays empty.
                if (Utils?.FileNumberingSchemes?.Count == 0)
                {
                    return;
                }
                cbNumberingScheme.Items.AddRange(Utils?.FileNumberingSchemes?.ToArray());
                // Selecting the first scheme raises ComboBoxNumberingScheme_SelectedIndexChanged,
                // which builds the field layout for it.
                cbNumberingScheme.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod().Name}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Populate the numbering controls with the Change Order entity scheme series.
        /// </summary>
        private void PopulateChangeOrdersNumberingSchemes()
        {
            // Same flow as the file schemes, reading the change order list instead.
            try
            {
                if (Utils?.ChangeOrderNumberingSchemes?.Count == 0)
                {
                    return;
                }

                cbNumberingScheme.Items.AddRange(Utils?.ChangeOrderNumberingSchemes?.ToArray());
                cbNumberingScheme.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod().Name}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Depends on ToolTips having been created in InitializeComponents.
        /// </summary>
        private void SetTextInForm()
        {
            try
            {
                ToolTips.SetToolTip(cbVaultEntitiesItems, Resources.SelecAVaultEntityWithDefinedNumberingSchemes);
                ToolTips.SetToolTip(cbNumberingScheme, Resources.SelectANumberingSchemeForTheSelectedVaultEntity);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name, MethodBase.GetCurrentMethod().Name, Resources.VaultNumberingScheme, ex.Message));
            }
        }


        #endregion

        #region properties

        /// <summary>
        /// Each read has a side effect: it rebuilds the field values from the current input
        /// controls and stores them in the selected scheme item before returning it. Two reads with
        /// edits in between return the same object with different fields.
        /// </summary>
        public object GetValues
        {
            get
            {
                UpdateNumSchmValue();
                return NumberingScheme;
            }
        }

        private PublisherConfigurationCore VPCCore { get; set; }

        /// <summary>
        /// Result returned by GetValues; after a read it refers to the same object as
        /// SelectedNumberingScheme.
        /// </summary>
        internal NumberingSchemeNamingItem NumberingScheme { get; set; }
        /// <summary>
        /// Set only by the scheme selection handler; null until a scheme is chosen and again
        /// whenever the scheme list is emptied.
        /// </summary>
        internal NumberingSchemeNamingItem SelectedNumberingScheme { get; private set; }
        /// <summary>
        /// Set only by the entity selection handler.
        /// </summary>
        internal VaultEntityItem SelectedVaultEntityItem { get; private set; }
        /// <summary>
        /// Supplies the entity list, the per-entity scheme lists and the factory that builds the
        /// field input controls.
        /// </summary>
        internal NumberingSchemeControlUtils Utils { get; set; }
        private ToolTip ToolTips { get; set; }
        #endregion
    }
}
