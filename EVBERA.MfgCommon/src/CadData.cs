/*
 * Binds one CAD property, and optionally one ERP table column, to a WinForms control and moves
 * values between them. WriteCadDataValuesToFormControls copies CadPropValue into each control and
 * also stores it in the control's Tag as the original value. The handler wired by the constructors
 * compares later edits against that Tag and highlights controls that differ.
 * WriteFormControlsValuesToCadData reads the controls back into FinalPropValue, converted
 * according to CadPropType, and the two Changed properties compare FinalPropValue with the CAD and
 * ERP values. ReadErpFieldTypesAndLenghts reads table schemas to fill ErpFieldType and
 * ErpFieldMaxLenght and to cap text input length.
 */
namespace EVBERA.MfgCommon;

public class CadData {
    /// <summary>
    /// Chooses how WriteFormControlsValuesToCadData converts control content into FinalPropValue. A
    /// new instance gets Text unless its constructor switches it to Number.
    /// </summary>
    public enum CadPropertyType {
        Text,
        Number,
        Date,
        Boolean
    }
    public enum PreferredSource {
        Cad,
        Erp
    }

    public System.Windows.Forms.Control FormControl;
    public string CadPropSetGuid;
    public string CadPropName;
    public object CadPropTag;
    public object CadPropValue;
    public string ErpTableName;
    public string ErpFieldName;
    public object ErpFieldValue;
    public string ErpFieldType;
    /// <summary>
    /// Filled from the schema's ColumnSize by ReadErpFieldTypesAndLenghts, then used as MaxLength
    /// for text and combo boxes.
    /// </summary>
    public int ErpFieldMaxLenght;
    public PreferredSource CadErpSource;
    public bool ReadOnlyFromErp;
    public bool ReadOnlyFromCad;
    public bool NeverUpdateFromErp;
    /// <summary>
    /// Value read back from the control. It is the reference that both Changed properties compare
    /// against.
    /// </summary>
    public object FinalPropValue;
    public CadPropertyType CadPropType;
    private System.Drawing.Color _backgroundColor_ControlValueChanged;

    /// <summary>
    /// Compares by ToString text, so int 2 and string "2" count as equal. If either side is null, a
    /// change is reported unless both are null. A read-only CAD side never reports a change.
    /// </summary>
    public bool CadPropValueChanged {
        get {
            if (ReadOnlyFromCad) {
                return false;
            }
            if (CadPropValue == null || FinalPropValue == null) {
                return !( CadPropValue == FinalPropValue );
            }
            return !( CadPropValue.ToString() == FinalPropValue.ToString() );
        }
    }

    /// <summary>
    /// Same comparison as CadPropValueChanged, against ErpFieldValue. ReadOnlyFromErp starts true,
    /// so this is false unless the second constructor got erpWriteback true.
    /// </summary>
    public bool ErpFieldValueChanged {
        get {
            if (ReadOnlyFromErp) {
                return false;
            }
            if (ErpFieldValue == null || FinalPropValue == null) {
                return !( ErpFieldValue == FinalPropValue );
            }
            return !( ErpFieldValue.ToString() == FinalPropValue.ToString() );
        }
    }

    public System.Drawing.Color BackgroundColor_ControlValueChanged {
        get => _backgroundColor_ControlValueChanged;
        set => _backgroundColor_ControlValueChanged = value;
    }

    /// <summary>
    /// Matches on the lower-cased runtime class name, so a derived control class with another name
    /// gets no handler. DateTimePicker also gets none. Each constructor call adds one handler, so
    /// two CadData objects on one control attach it twice.
    /// </summary>
    private void AddTextChivedHandlers(System.Windows.Forms.Control oCtrl) {
        if (oCtrl == null) {
            return;
        }
        string ctrlTypeName = oCtrl.GetType().Name.ToLower();
        if (ctrlTypeName == "textbox" || ctrlTypeName == "combobox") {
            oCtrl.TextChanged += ControlValueChanged; return;
        }
        if (ctrlTypeName == "checkbox") {
            ( (System.Windows.Forms.CheckBox)oCtrl ).CheckStateChanged += ControlValueChanged; return;
        }
    }

    /// <summary>
    /// Tag holds the original value set by WriteCadDataValuesToFormControls. While Tag is null
    /// nothing is recolored. For text and combo boxes, a match restores the normal background:
    /// Control color when disabled or a read-only TextBox, Window otherwise. A mismatch applies the
    /// highlight color and shows the original value as a tooltip.
    /// </summary>
    private void ControlValueChanged(object s, System.EventArgs e1) {
        System.Windows.Forms.Control loc_ctrl = (System.Windows.Forms.Control)s;
        if (loc_ctrl == null || loc_ctrl.Tag == null) {
            return;
        }
        string ctrlTypeName = loc_ctrl.GetType().Name.ToLower();
        if (ctrlTypeName == "textbox" || ctrlTypeName == "combobox") {
            if (loc_ctrl.Text.Equals(loc_ctrl.Tag.ToString())) {
                if (!loc_ctrl.Enabled || loc_ctrl.GetType().Name.Equals("TextBox") && ( (System.Windows.Forms.TextBox)loc_ctrl ).ReadOnly) {
                    loc_ctrl.BackColor = System.Drawing.SystemColors.Control; return;
                } else {
                    loc_ctrl.BackColor = System.Drawing.SystemColors.Window; return;
                }
            }
            loc_ctrl.BackColor = this.BackgroundColor_ControlValueChanged;
            new System.Windows.Forms.ToolTip().SetToolTip(loc_ctrl, "Orig. value: " + loc_ctrl.Tag.ToString());
            return;
        }
        if (ctrlTypeName == "checkbox") {
            // The unboxing cast works because WriteCadDataValuesToFormControls stores a CheckState
            // in a checkbox's Tag.
            if ((System.Windows.Forms.CheckState)loc_ctrl.Tag == ( (System.Windows.Forms.CheckBox)loc_ctrl ).CheckState) {
                loc_ctrl.BackColor = System.Drawing.SystemColors.Control; return;
            }
            loc_ctrl.BackColor = this.BackgroundColor_ControlValueChanged;
            new System.Windows.Forms.ToolTip().SetToolTip(loc_ctrl, "Orig. value: " + loc_ctrl.Tag.ToString());
            return;
        }
    }

    /// <summary>
    /// Starts from empty strings, ERP as the preferred source and ERP read-only. Names in the
    /// listed text become Number, and the one fixed property-set GUID switches the source to Cad.
    /// The change handler is hooked last, once FormControl is assigned.
    /// </summary>
    public CadData(System.Windows.Forms.Control formControl, string cadPropSetGuid, string cadPropName) {
        this.CadPropSetGuid = string.Empty;
        this.CadPropName = string.Empty;
        this.ErpTableName = string.Empty;
        this.ErpFieldName = string.Empty;
        this.ErpFieldType = string.Empty;
        this.CadErpSource = CadData.PreferredSource.Erp;
        this.ReadOnlyFromErp = true;
        // Default highlight color for changed controls. It can be replaced through
        // BackgroundColor_ControlValueChanged.
        this._backgroundColor_ControlValueChanged = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xC0);
        this.FormControl = formControl; this.CadPropSetGuid = cadPropSetGuid; this.CadPropName = cadPropName;
        if (cadPropName != null && "mfgVolume,mfgWeight".Contains(cadPropName)) {
            this.CadPropType = CadData.CadPropertyType.Number;
        }
        if (cadPropSetGuid == "B5F0ADF1-8D85-11D1-9453-080009C70E22") {
            this.CadErpSource = CadData.PreferredSource.Cad;
        }
        this.AddTextChivedHandlers(this.FormControl);
    }
    /// <summary>
    /// Same setup as the first constructor, but Number is chosen from a different name list, and it
    /// also records the ERP table and field. Passing erpWriteback true clears ReadOnlyFromErp so
    /// ERP changes are reported.
    /// </summary>
    public CadData(System.Windows.Forms.Control formControl, string cadPropSetGuid, string cadPropName, string erpTableName, string erpFieldName, bool erpWriteback) {
        this.CadPropSetGuid = string.Empty;
        this.CadPropName = string.Empty;
        this.ErpTableName = string.Empty;
        this.ErpFieldName = string.Empty;
        this.ErpFieldType = string.Empty;
        this.CadErpSource = CadData.PreferredSource.Erp;
        this.ReadOnlyFromErp = true;
        this._backgroundColor_ControlValueChanged = System.Drawing.Color.FromArgb(0xFF, 0xFF, 0xC0);
        this.FormControl = formControl; this.CadPropSetGuid = cadPropSetGuid; this.CadPropName = cadPropName;
        if (cadPropName != null && "mfgHeight,mfgWidth,mfgLength".Contains(cadPropName)) {
            this.CadPropType = CadData.CadPropertyType.Number;
        }
        if (cadPropSetGuid == "B5F0ADF1-8D85-11D1-9453-080009C70E22") {
            this.CadErpSource = CadData.PreferredSource.Cad;
        }
        this.ErpFieldName = erpFieldName; this.ErpTableName = erpTableName; this.ReadOnlyFromErp = !( erpWriteback );
        this.AddTextChivedHandlers(this.FormControl);
    }
    /// <summary>
    /// Shows the bound control's name, or an empty string when there is no control.
    /// </summary>
    public override string ToString() {
        if (this.FormControl == null) { return string.Empty; }
        return this.FormControl.Name;
    }
    /// <summary>
    /// Returns false if any entry throws. Each failure adds one line to errMsg and the loop still
    /// continues with the remaining entries. Entries with a null object or an empty CadPropName are
    /// skipped.
    /// </summary>
    public static bool WriteCadDataValuesToFormControls(ref CadData[] cadData, out string errMsg) {
        errMsg = string.Empty;
        var retVal = true;
        // A null or empty array counts as success, with an empty message.
        if (cadData == null || cadData.Length == 0) {
            return retVal;
        }

        for (var i = 0; i <= cadData.Length - 1; i++) {
            if (cadData[i] != null) {
                if (!string.IsNullOrEmpty(cadData[i].CadPropName)) {
                    try {
                        // A null FormControl yields a null type name, which matches no branch, so
                        // the entry is left untouched.
                        var ctrlTypeName = cadData[i].FormControl?.GetType().Name.ToLower();
                        if (ctrlTypeName == "textbox" || ctrlTypeName == "combobox") {
                            if (cadData[i].CadPropValue == null) {
                                //Ujisti se, ze hodnota vlastnosti neni NULL
                                cadData[i].CadPropValue = string.Empty;
                            }
                            // Tag is set before Text because setting Text raises TextChanged. The
                            // handler then sees the new original and restores the normal
                            // background.
                            cadData[i].FormControl.Tag = cadData[i].CadPropValue.ToString();
                            cadData[i].FormControl.Text = cadData[i].CadPropValue.ToString();
                        } else if (ctrlTypeName == "datetimepicker") {
                            var oCtrl = (System.Windows.Forms.DateTimePicker)cadData[i].FormControl;
                            if (cadData[i].CadPropValue == null) {
                                //Hodnota vlastnosti je NULL
                                oCtrl.Checked = false;
                            } else {
                                // A non-DateTime value throws InvalidCastException here, which the
                                // catch below reports for this entry.
                                var dtVal = (System.DateTime)cadData[i].CadPropValue;
                                oCtrl.Tag = dtVal;
                                //Pokud je to datum M$, TO je, jako by ve vlastnosti nebylo datum nastaveno
                                if (dtVal == System.DateTime.ParseExact("1899/12/30 00:00:00", "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)) {
                                    oCtrl.Checked = false;
                                } else {
                                    oCtrl.Checked = true;
                                    oCtrl.Value = (System.DateTime)cadData[i].CadPropValue;
                                }
                            }
                        } else if (ctrlTypeName == "checkbox") {
                            // Accepts strings such as "1", "true" or "ano" as checked; see
                            // Conversions.ToBool.
                            var loc_bVal = Conversions.ToBool(cadData[i].CadPropValue);
                            cadData[i].FormControl.Tag = loc_bVal ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                            ( (System.Windows.Forms.CheckBox)cadData[i].FormControl ).CheckState = loc_bVal ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                        }

                    } catch (System.Exception ex) {
                        // Failures accumulate, one line per entry, separated by CRLF.
                        errMsg += "Prop: " + cadData[i].FormControl.Name + ", error: " + ex.Message + "." + "\r\n";
                        retVal = false;
                    }
                }
            }
        }
        return retVal;

    }

    /// <summary>
    /// Reads each bound control into FinalPropValue without touching CadPropValue. Returns false if
    /// any entry throws, with one errMsg line per failure.
    /// </summary>
    public static bool WriteFormControlsValuesToCadData(ref CadData[] cadData, out string errMsg) {
        errMsg = string.Empty;
        var retVal = true;

        for (var i = 0; i <= cadData.Length - 1; i++) {
            if (cadData[i] != null) {
                try {
                    var ctrlTypeName = cadData[i].FormControl?.GetType().Name.ToLower();
                    if (ctrlTypeName == "textbox" || ctrlTypeName == "combobox") {
                        // Only Text and Number are handled for text and combo boxes; Date or
                        // Boolean leaves FinalPropValue unchanged.
                        switch (cadData[i].CadPropType) {
                            case CadData.CadPropertyType.Text:
                                cadData[i].FinalPropValue = cadData[i].FormControl.Text;
                                break;
                            case CadData.CadPropertyType.Number: {
                                    var dNum = Conversions.ToDouble(cadData[i].FormControl.Text);
                                    // ãDefault should be Int because the CADs treat numeric values as eg. "2.0000" - just for special cases force double
                                    if (cadData[i].CadPropName != null && "mfgVolume,mfgWeight,mfgWidth,mfgHeight,mfgLength".Contains(cadData[i].CadPropName)) {
                                        // ãforce double
                                        if (cadData[i].FormControl.Text.Trim().Length == 0) {
                                            // For the listed names, an empty box becomes null
                                            // rather than 0.
                                            cadData[i].FinalPropValue = null;
                                        } else {
                                            cadData[i].FinalPropValue = dNum;
                                        }
                                    } else {
                                        // ãwhatch for whole numbers
                                        if (System.Math.Truncate(dNum) == dNum) {
                                            // ãwhole amount
                                            // ãrepresent as integer
                                            cadData[i].FinalPropValue = (int)dNum;
                                        } else {
                                            // ãkeep as is
                                            cadData[i].FinalPropValue = dNum;
                                        }
                                    }
                                }
                                break;
                        }
                    } else if (ctrlTypeName == "datetimepicker") {
                        var oCtrl = (System.Windows.Forms.DateTimePicker)cadData[i].FormControl;
                        if (cadData[i].CadPropType == CadData.CadPropertyType.Text) {
                            // Text properties get a yyyy-MM-dd string, or an empty string when
                            // unchecked. Other types get the DateTime, or the same sentinel date
                            // that the read path treats as unset.
                            cadData[i].FinalPropValue = oCtrl.Checked ? oCtrl.Value.ToString("yyyy-MM-dd") : string.Empty;
                        } else {
                            cadData[i].FinalPropValue = oCtrl.Checked ? oCtrl.Value : System.DateTime.ParseExact("1899/12/30 00:00:00", "yyyy/MM/dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
                        }
                    } else if (ctrlTypeName == "checkbox") {
                        var CtrlCheckbox = (System.Windows.Forms.CheckBox)cadData[i].FormControl;
                        // Text gives "Yes"/"No", Boolean gives a bool, Number gives int 1/0. A
                        // Date type leaves FinalPropValue unchanged.
                        switch (cadData[i].CadPropType) {
                            case CadData.CadPropertyType.Text:
                                cadData[i].FinalPropValue = CtrlCheckbox.Checked ? "Yes" : "No";
                                break;
                            case CadData.CadPropertyType.Boolean:
                                cadData[i].FinalPropValue = CtrlCheckbox.Checked;
                                break;
                            case CadData.CadPropertyType.Number:
                                cadData[i].FinalPropValue = CtrlCheckbox.Checked ? 1 : 0;
                                break;
                        }
                    }

                } catch (System.Exception ex) {
                    // Same per-entry error accumulation as the read-to-controls method.
                    errMsg += "Prop: " + cadData[i].FormControl.Name + ", error: " + ex.Message + "." + "\r\n";
                    retVal = false;
                }
            }
        }
        return retVal;

    }

    /// <summary>
    /// Each pass takes one table, reads its column schema and fills the type and size of every
    /// entry bound to that table. At most three passes run, so at most three tables are handled per
    /// call.
    /// </summary>
    public static bool ReadErpFieldTypesAndLenghts(ref CadData[] cadData, System.Data.IDbConnection cnn, out string sErrMsg) {
        var retVal = true;
        sErrMsg = string.Empty;
        var iLoop = 0;

        bool bCadDataWithEmptyErpField;
        do {
            iLoop++;
            bCadDataWithEmptyErpField = false;
            var strTableName = string.Empty;
            //Najdi prvni zaznam, ktery ma prazdny ErpFieldType
            foreach (CadData cadData1 in cadData) {
                // Picks the first entry that has a table name but no type yet. ErpFieldType must
                // be non-null here, which the constructors ensure by initialising it to empty.
                if (cadData1 != null && cadData1.ErpTableName != null && cadData1.ErpTableName.Length > 0 && cadData1.ErpFieldType.Length == 0) {
                    strTableName = cadData1.ErpTableName;
                    bCadDataWithEmptyErpField = true;
                    break;
                }
            }
            if (!bCadDataWithEmptyErpField) {
                break;
            }

            // The table name is concatenated into SQL text, so it must be dot-separated parts,
            // each either bracketed or made of word characters and #$@. "dbo.[Item Master]"
            // passes; "Item Master" fails.
            if (!System.Text.RegularExpressions.Regex.IsMatch(strTableName, @"^(\[[^\]]+\]|[\w#$@]+)(\.(\[[^\]]+\]|[\w#$@]+))*$")) {
                sErrMsg += "Invalid table name: " + strTableName;
                retVal = false;
                // The loop condition is still true, so the next pass finds the same entry again
                // until the pass limit is reached.
                continue;
            }

            try {
                if (cnn.State != System.Data.ConnectionState.Open) {
                    cnn.Open();
                }
                var gCmd = cnn.CreateCommand();
                gCmd.CommandText = "SELECT TOP 1 * FROM " + strTableName;

                // SchemaOnly returns column metadata without fetching rows.
                var gReader = gCmd.ExecuteReader(System.Data.CommandBehavior.SchemaOnly);
                var dTable = gReader.GetSchemaTable();
                gReader.Close();

                foreach (System.Data.DataRow oRow in dTable.Rows) {
                    var strColumnName = oRow["ColumnName"].ToString();
                    for (var i = 0; i <= cadData.Length - 1; i++) {
                        if (cadData[i] != null && strTableName.Equals(cadData[i].ErpTableName, System.StringComparison.OrdinalIgnoreCase) && strColumnName.Equals(cadData[i].ErpFieldName, System.StringComparison.OrdinalIgnoreCase)) {
                            var strDataType = oRow["DataType"].ToString();
                            // The CLR type name loses its namespace, e.g. "System.Int32" becomes
                            // "Int32". Without a dot, IndexOf gives -1 and Remove(0, 0) keeps the
                            // whole text.
                            cadData[i].ErpFieldType = strDataType.Remove(0, strDataType.IndexOf(".") + 1);
                            cadData[i].ErpFieldMaxLenght = int.Parse(oRow["ColumnSize"].ToString());
                            // This break, like the ones below, ends the scan of cadData for this
                            // column. A later entry bound to the same column is not filled in this
                            // pass.
                            if (cadData[i].FormControl == null) {
                                break;
                            }

                            var cltTypeName = cadData[i].FormControl.GetType().Name.ToLower();
                            if (cltTypeName == "textbox") {
                                var oTextBox = (System.Windows.Forms.TextBox)cadData[i].FormControl;
                                // 32767 is the TextBox default and 0 means unlimited. Only those
                                // are replaced, so a limit set explicitly on the control is kept.
                                if (oTextBox.MaxLength == 32767 || oTextBox.MaxLength == 0) {
                                    oTextBox.MaxLength = cadData[i].ErpFieldMaxLenght;
                                }
                                break;
                            } else if (cltTypeName == "combobox") {
                                var oComboBox = (System.Windows.Forms.ComboBox)cadData[i].FormControl;
                                if (oComboBox.MaxLength == 32767 || oComboBox.MaxLength == 0) {
                                    oComboBox.MaxLength = cadData[i].ErpFieldMaxLenght;
                                }
                                break;
                            }

                        }
                    }
                }
            } catch (System.Exception ex) {
                // The full exception text is appended with no separator between messages.
                sErrMsg += ex.ToString();
                retVal = false;
            }
        }
        while (bCadDataWithEmptyErpField == true && iLoop < 3);
        // Closes the connection on return even if the caller opened it beforehand.
        cnn.Close();
        return retVal;
    }
}
