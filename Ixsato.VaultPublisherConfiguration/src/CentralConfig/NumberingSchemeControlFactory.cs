namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Autodesk.Connectivity.WebServices;

    /// <summary>
    /// Represents a factory for creating Windows Forms controls corresponding to
    /// Vault numbering scheme field definitions such as free text, fixed text,
    /// delimiters, workgroup labels, auto‑generated counters, and predefined lists.
    /// </summary>
    internal class NumberingSchemeControlFactory
    {
        /// <summary>
        ///  Initializes a new instance of the <see cref="NumberingSchemeControlFactory"/> class.
        ///  Create a tooltip object to display tooltips for controls
        /// </summary>
        public NumberingSchemeControlFactory()
        {
            // The factory shares one ToolTip across every control it builds, so a tooltip set here
            // stays attached to that control for the factory's lifetime.
            ToolTips = new ToolTip();
        }

        /// <summary>
        /// Gets or sets the tool tip for showing field descriptions.
        /// </summary>
        private ToolTip ToolTips { get; set; }

        /// <summary>
        /// Returns a control representing the given numbering scheme field.
        /// </summary>
        /// <param name="numSchmField">
        /// A Vault <see cref="NumSchmField"/> instance.
        /// </param>
        /// <returns>
        /// A <see cref="TextBox"/> or, for predefined lists, a <see cref="ComboBox"/>.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Thrown when the field type of <paramref name="numSchmField"/> is not supported.
        /// </exception>
        public Control GetControl(NumSchmField numSchmField)
        {
            // Each case returns its own control; the null initial value is never returned, because
            // unsupported types throw below.
            Control ctrl = null;

            switch (numSchmField.FieldTyp)
            {
                case FieldType.Autogen:
                    {
                        // The "as" cast yields null if the field object does not match its
                        // FieldTyp, and the next line would then throw NullReferenceException.
                        AutogenField castField = numSchmField as AutogenField;
                        // The counter is previewed as one '#' per digit, so a length of 5 shows
                        // "#####"; a length of zero gives an empty, zero-width box.
                        ctrl = new TextBox { Text = "".PadRight(castField.Len, '#'), Enabled = false };
                        // The box is sized to its text so a row of field controls reads like the
                        // finished number; the width and height are those of the measured text.
                        var size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                        ctrl.Width = size.Width;
                        ctrl.Height = size.Height;
                        ToolTips.SetToolTip(ctrl, "Automatically generated number");
                        return ctrl;
                    }

                case FieldType.Delim:
                    {
                        DelimField castField = numSchmField as DelimField;
                        ctrl = new TextBox { Text = castField.DelimVal.ToString(), Enabled = false };
                        var size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                        ctrl.Width = size.Width;
                        ctrl.Height = size.Height;
                        ToolTips.SetToolTip(ctrl, "Separator");
                        return ctrl;
                    }

                case FieldType.FixedTxt:
                    {
                        FixedTxtField castField = numSchmField as FixedTxtField;
                        ctrl = new TextBox { Text = castField.FixedTxtVal.ToString(), Enabled = false };
                        var size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                        ctrl.Width = size.Width;
                        ctrl.Height = size.Height;
                        ToolTips.SetToolTip(ctrl, "Fixed text");
                        return ctrl;
                    }

                // Free text is the only field the user can edit, so it keeps the default size and
                // is limited to the field's MaxLen.
                case FieldType.FreeTxt:
                    {
                        FreeTxtField castField = numSchmField as FreeTxtField;
                        ctrl = new TextBox
                            {
                                Text = castField.DfltVal.ToString(),
                                Enabled = true,
                                MaxLength = castField.MaxLen
                            };
                        ToolTips.SetToolTip(ctrl, "Free text");
                        return ctrl;
                    }

                case FieldType.PredefList:
                    {
                        PredefListField castField = numSchmField as PredefListField;
                        // DropDownList stops the user from typing a value that is not among the
                        // scheme's codes.
                        ctrl = new ComboBox
                            {
                                DropDownStyle = ComboBoxStyle.DropDownList
                            };
                        ((ComboBox)ctrl).Items.AddRange(this.GetCodeArray(castField));

                        if (((ComboBox)ctrl).Items.Count > 0)
                        {
                            ((ComboBox)ctrl).SelectedIndex = 0;
                        }
                        // After selection, ctrl.Text holds the first code, so the width fits that
                        // code plus 20 pixels for the drop-down button; longer codes further down
                        // may be clipped.
                        var size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                        ctrl.Width = size.Width + 20; // Ajustar un poco por el botón del ComboBox
                        ctrl.Height = size.Height;
                        ToolTips.SetToolTip(ctrl, "Predefined list of numbering schemes");
                        return ctrl;
                    }

                case FieldType.WorkgroupLabel:
                    {
                        WkgrpLabelField castField = numSchmField as WkgrpLabelField;
                        ctrl = new TextBox { Text = castField.Val.ToString(), Enabled = false };
                        var size = TextRenderer.MeasureText(ctrl.Text, ctrl.Font);
                        ctrl.Width = size.Width;
                        ctrl.Height = size.Height;
                        ToolTips.SetToolTip(ctrl, "Workgroup Label");
                        return ctrl;
                    }

                default:
                    // Any field type not handled above, including ones added to FieldType later,
                    // ends here instead of returning a null control.
                    throw new ArgumentException(
                        $"{GetType().Name}/{System.Reflection.MethodBase.GetCurrentMethod().Name}: " +
                        $"Type of numberting scheme '{numSchmField.FieldTyp}' is not supported.");
            }
        }

        /// <summary>
        /// Extracts available codes from a <see cref="PredefListField"/> into a string array.
        /// </summary>
        /// <param name="predefListField">The source predefined‑list field.</param>
        /// <returns>
        /// An array of code strings that populate the combo box.
        /// Returns an empty array when no codes exist.
        /// </returns>
        private string[] GetCodeArray(PredefListField predefListField)
        {
            // Codes are copied in the order the field returns them, so the combo box's first entry
            // is the field's first code.
            var codes = new List<string>();

            foreach (var code in predefListField.CodeArray)
            {
                codes.Add(code.Code.ToString());
            }

            return codes.ToArray();
        }
    }
}
