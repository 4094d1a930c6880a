namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Properties;
    using Autodesk.Connectivity.WebServices;
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;

    /// <summary>
    /// Represents a factory for creating Windows Forms controls based on vault property definitions.
    /// </summary>
    internal class PropertyControlsFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyControlsFactory"/> class.
        /// </summary>
        public PropertyControlsFactory()
        {
            ToolTips = new ToolTip();
        }

        private ToolTip ToolTips { get; set; }

        /// <summary>
        /// Returns a control for the given property definitions and values.
        /// </summary>
        /// <param name="propertyItem">The property information (metadata).</param>
        /// <param name="propInst">The property value instance (optional).</param>
        /// <param name="readOnly">Shows a read-only item.</param>
        /// <returns>A <see cref="Control"/>.</returns>
        internal Control GetControl(PropertyItemSettingConfiguration propertyItem, PropInst propInst = null, bool readOnly = true)
        {
            Control control = null;

            if (propertyItem != null &&
                propertyItem.VdfProperty != null)
            {
                // List-valued properties always get a combo box; other properties are chosen by
                // data type.
                control = propertyItem.VdfProperty.HasListValues
                              ? GetControlByListProperty(propertyItem, propInst, readOnly)
                              : GetConrolByStandardProperty(propertyItem, propInst, readOnly);
            }

            // Null is returned when propertyItem or its Vault property is missing; callers must
            // handle that.
            return control;
        }

        /// <summary>
        /// Gets a control based on types of standard vault properties.
        /// </summary>
        /// <param name="propertyItem">The vault property information (metadata).</param>
        /// <param name="propInst">The vault property value instance (optional).</param>
        /// <param name="readOnly">Shows a read-only item.</param>
        /// <returns>Corresponding control object.</returns>
        /// <exception cref="Exception">Thrown in case of unexpected error.</exception>
        private Control GetConrolByStandardProperty(PropertyItemSettingConfiguration propertyItem, PropInst propInst, bool readOnly)
        {
            Control control = null;

            try
            {
                switch (propertyItem.DataType)
                {
                    case PropertyTypes.String:
                        // The readOnly argument is passed as the "enable" parameter, so readOnly
                        // true makes the control enabled.
                        control = GetTextBoxControl(propInst, readOnly);
                        break;

                    case PropertyTypes.Number:
                        control = GetNumericUpDownControl(propInst, readOnly);
                        break;

                    case PropertyTypes.Date:
                        control = GetDateTimePickerControl(propInst, readOnly);
                        break;

                    case PropertyTypes.Boolean:
                        // The boolean combo starts on the first entry and is moved to the second
                        // entry when the entity's value is false.
                        control = GetBooleanComboBoxControl();
                        bool boolValue;
                        if (propInst != null &&
                            propInst.Val != null &&
                            bool.TryParse(propInst.Val.ToString(), out boolValue) &&
                            !boolValue)
                        {
                            ((ComboBox)control).SelectedIndex = 1;
                        }
                        break;

                    default:
                        control = GetDefaulLabelControl();
                        break;
                }

                return control;
            }
            catch (Exception error)
            {
                // The property item's text and the original message go into the new exception; the
                // inner exception is not kept.
                throw new Exception(
                    string.Format(
                        Resources.ErrorGettingTheControlForTheStandardVaultProperty,
                        GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        propertyItem,
                        error.Message));
            }
        }

        /// <summary>
        /// Gets a TextBox for the given property.
        /// </summary>
        /// <param name="propInst">The property value instance.</param>
        /// <param name="enable">Defines whether the control is enabled or not.</param>
        /// <returns>A <see cref="TextBox"/> containing the value.</returns>
        private Control GetTextBoxControl(PropInst propInst, bool enable)
        {
            Control control = null;
            var text = string.Empty;

            if (propInst != null &&
                propInst.Val != null)
            {
                text = propInst.Val.ToString();
                control = new TextBox { Dock = DockStyle.Fill, Enabled = enable, Text = text };
                ToolTips.SetToolTip(control, Resources.TheTextValueOfThePropertyOfTheSelectedEntity);
            }
            else
            {
                // A null instance or null value shows the italic "no value" label instead of an
                // empty editor.
                control = GetEmptyValuLabelControl();
            }

            return control;
        }

        /// <summary>
        /// Gets a NumericUpDown control for the given property.
        /// </summary>
        /// <param name="propInst">The property value instance.</param>
        /// <param name="enable">Defines whether the control is enabled or not.</param>
        /// <returns>A <see cref="NumericUpDown"/> containing the value.</returns>
        private Control GetNumericUpDownControl(PropInst propInst, bool enable)
        {
            Control control = null;
            decimal result = default(decimal);

            if (propInst != null &&
                propInst.Val != null)
            {
                // If parsing fails, the value stays 0, so a non-numeric text is shown as 0 rather
                // than reported.
                decimal.TryParse(propInst.Val.ToString(), out result);
                control = new NumericUpDown
                    {
                        Dock = DockStyle.Fill,
                        Enabled = enable,
                        Minimum = decimal.MinValue,
                        Maximum = decimal.MaxValue,
                        Value = result
                    };
                ToolTips.SetToolTip(control, Resources.TheNumericValueOfThePropertyOfTheSelectedEntity);
            }
            else
            {
                control = GetEmptyValuLabelControl();
            }

            return control;
        }

        /// <summary>
        /// Gets a DateTimePicker for the given property.
        /// </summary>
        /// <param name="propInst">The property value instance.</param>
        /// <param name="enable">Defines whether the control is enabled or not.</param>
        /// <returns>A <see cref="DateTimePicker"/> containing the value.</returns>
        private Control GetDateTimePickerControl(PropInst propInst, bool enable)
        {
            Control control = null;
            // This fallback is parsed with the current culture and is overwritten by the TryParse
            // call below, which sets the minimum DateTime on failure.
            DateTime result = DateTime.Parse("1.1.1970");

            if (propInst != null &&
                propInst.Val != null)
            {
                DateTime.TryParse(propInst.Val.ToString(), out result);
                // An unparsable date leaves the minimum DateTime, which is below DateTimePicker's
                // MinDate, and setting Value then throws ArgumentOutOfRangeException.
                control = new DateTimePicker { Dock = DockStyle.Fill, Enabled = enable, Value = result };
                ToolTips.SetToolTip(control, Resources.DateValueOfSelectedEntityProperty);
            }
            else
            {
                control = GetEmptyValuLabelControl();
            }

            return control;
        }

        /// <summary>
        /// Gets a filled ComboBox for a boolean property.
        /// </summary>
        /// <returns>A <see cref="ComboBox"/> containing the values true and false.</returns>
        private Control GetBooleanComboBoxControl()
        {
            var cmbBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            var values = new[] { BooleanValues.True.GetDescription(), BooleanValues.False.GetDescription() };
            cmbBox.Items.AddRange(values);
            ToolTips.SetToolTip(cmbBox, Resources.TheLogicalValueOfThePropertyOfTheSelectedEntity);
            // True is listed first, so it is the initial selection.
            cmbBox.SelectedIndex = 0;

            return cmbBox;
        }

        private Control GetDefaulLabelControl()
        {
            var label = new Label { Dock = DockStyle.Fill, Text = Resources.UnsupportedPropertyTypeToBuildAName };
            ToolTips.SetToolTip(label, Resources.ThePropertyDoesNotHaveAValueForTheSelectedEntity);
            return label;
        }

        /// <summary>
        /// Gets a control for an empty property value.
        /// </summary>
        /// <returns>The control for an empty value.</returns>
        internal Control GetEmptyValuLabelControl()
        {
            var label = new Label { Dock = DockStyle.Fill, Text = Resources.NoValue };
            // Italic marks the label as a placeholder rather than a real property value.
            label.Font = new System.Drawing.Font(label.Font.Name, label.Font.Size, System.Drawing.FontStyle.Italic);
            ToolTips.SetToolTip(label, Resources.ThePropertyDoesNotHaveAValueForTheSelectedEntity);
            return label;
        }

        /// <summary>
        /// Gets a control based on a list of property values.
        /// </summary>
        /// <param name="propertyItem">Teh vault property information.</param>
        /// <param name="propInst">The vault property value instance (optional).</param>
        /// <param name="readOnly">Shows a readonly item.</param>
        /// <returns>A filled combobox control.</returns>
        /// <exception cref="Exception">If unexpected error occurs.</exception>
        private Control GetControlByListProperty(PropertyItemSettingConfiguration propertyItem, PropInst propInst, bool readOnly)
        {
            try
            {
                var cmb = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList, Enabled = !readOnly };
                cmb.Items.AddRange(GetLitValues(propertyItem).ToArray());

                // An empty value list leaves nothing selected instead of throwing on index 0. The
                // entity's value is selected when the list holds it, otherwise the first entry.
                if (cmb.Items.Count > 0)
                {
                    cmb.SelectedIndex = propInst?.Val == null ? 0 : Math.Max(cmb.Items.IndexOf(propInst.Val.ToString()), 0);
                }

                return cmb;
            }
            catch (Exception error)
            {
                throw new Exception(
                    string.Format(
                        Resources.ErrorGettingAControlToTheVaultPropertyWithTheListOfValue,
                        GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        propertyItem,
                        error.Message));
            }
        }

        /// <summary>
        /// Gets enumerated list values from a given property.
        /// </summary>
        /// <param name="propertyItem">The property information.</param>
        /// <returns>Filled list with property values.</returns>
        /// <exception cref="Exception">If unexpected error occurs.</exception>
        private List<string> GetLitValues(PropertyItemSettingConfiguration propertyItem)
        {
            var values = new List<string>();

            try
            {
                if (propertyItem != null &&
                    propertyItem.VdfProperty != null)
                {
                    foreach (PropertyDefinition.EnumeratedValue enmValue in propertyItem.VdfProperty.ValueList)
                    {
                        // Null entries and null values are skipped, so the list can be shorter
                        // than ValueList.
                        if (enmValue != null && enmValue.Value != null)
                        {
                            values.Add(enmValue.Value.ToString());
                        }
                    }
                }

                return values;
            }
            catch (Exception error)
            {
                throw new Exception(
                    string.Format(
                        Resources.ErrorRetrievingAttributeValuesFor,
                        GetType().Name,
                        System.Reflection.MethodBase.GetCurrentMethod().Name,
                        propertyItem,
                        error.Message));
            }
        }
    }
}
