/*
 * Lets the user build a list of paper formats, each with a name, a unit and X and Y sizes, and
 * shows it in a grid whose rows carry the matching PaperFormat object in their Tag. Change events
 * on the name box, spin boxes and unit radio buttons copy input into cached properties, and the
 * Add and Replace handlers build or update a PaperFormat from those properties rather than reading
 * the controls. The Formats list and the grid rows are kept in step by each add, replace and
 * remove. GetValues hands the Formats list back to the host, and the Remove and Replace buttons
 * are enabled only while a row is selected or rows exist.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using System.Reflection;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class SettingFormatControls : BaseConfigControl
    {
        #region --- Private Control Properties ---
        /// <summary>
        /// The list passed in by the host. It is read once, in UpdateValuesBySaveConfig, and its
        /// PaperFormat objects are shared with Formats, so later Replace edits also show through
        /// this list.
        /// </summary>
        private List<PaperFormat> Config { get; set; }
        /// <summary>
        /// The working list of formats that GetValues returns. Entries are the same objects stored
        /// in the grid row Tags, which lets Remove and Replace find a list entry from a row.
        /// </summary>
        private List<PaperFormat> Formats { get; set; }
        /// <summary>
        /// Mirrors the name text box through TextChanged. The empty initial value matches the empty
        /// box, so no event is needed before first use.
        /// </summary>
        private string FormatDescription { get; set; } = string.Empty;
        /// <summary>
        /// Mirrors the X spin box. The designer limits it to 0 through 10000 with two decimals and
        /// a step of 0.01.
        /// </summary>
        private double AxisX { get; set; }
        private double AxisY { get; set; }
        /// <summary>
        /// Set only by the radio button whose CheckedChanged fires while it is checked, so it
        /// always holds the unit of the checked button.
        /// </summary>
        private MeasuringUnits SelectedMeasuringUnit { get; set; }
        #endregion

        /// <summary>
        /// Config must be assigned before InitializeComponents, and InitializeComponents must run
        /// before UpdateValuesBySaveConfig, because the latter needs both Config and the Formats
        /// list created there.
        /// </summary>
        public SettingFormatControls(PublisherConfigurationCore vpcCore, List<PaperFormat> config) : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            this.UpdateValuesBySaveConfig();
        }


        #region Private Events Methods

        /// <summary>
        /// Builds the controls, creates an empty Formats list and selects millimeters, which sets
        /// SelectedMeasuringUnit through its CheckedChanged handler. Errors are shown to the user
        /// instead of being thrown, so construction continues.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                this.InitializeComponent();
                this.DisplayName = Resources.SettingFormatsControl;
                this.BaseControl = this;
                Formats = new List<PaperFormat>();
                rbMillimeters.Checked = true;
                this.SetTextInControl();
            }
            catch (System.Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Appends one grid row and one Formats entry per saved format, in saved order. A null
        /// Config adds nothing, and neither the grid nor Formats is cleared first.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                Config?.ForEach(pf => 
                {
                    this.AddDataGridRow(pf);
                    Formats.Add(pf);
                });
            }
            catch (System.Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Returns the Formats list object itself, not a copy, so the host sees later edits made in
        /// this control.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                return Formats;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Runs on the Load event, after the constructor has filled the grid. Rows added earlier
        /// can leave a row selected and buttons enabled, so the selection is cleared and Remove and
        /// Replace are disabled. ResetControls then puts the input fields back to their defaults.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                dgv.ClearSelection();
                SetControls(false);
                ResetControls();
            }
            catch (System.Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Both radio handlers fire when the choice changes, once for the newly checked button and
        /// once for the one being unchecked, so each acts only when its own button is checked.
        /// </summary>
        private void RadioButtonMillimeters_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbMillimeters.Checked)
                {
                    this.SelectedMeasuringUnit = MeasuringUnits.Millimeters;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void RadioButtonInch_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rbInch.Checked)
                {
                    this.SelectedMeasuringUnit = MeasuringUnits.Inches;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void TextBoxFormatName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.FormatDescription = tbFormatName.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void NumericUpDownAxisX_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.AxisX = (double)nudAxisX.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void NumericUpDownAxisY_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.AxisY = (double)nudAxisY.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Gives the new format an Id one above the current maximum and adds it only if no existing
        /// description matches case-insensitively, so "A4" and "a4" count as the same name.
        /// Selecting the new last row raises SelectionChanged, which enables Remove and Replace.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                var pf = new PaperFormat(this.GetNewConfigId(), this.FormatDescription, this.AxisX, this.AxisY, this.SelectedMeasuringUnit);
                if (!Formats.Exists(f => f.FormatDescription.Equals(this.FormatDescription, StringComparison.OrdinalIgnoreCase)))
                {
                    this.AddDataGridRow(pf);
                    Formats.Add(pf);
                    dgv.Rows[dgv.Rows.Count - 1].Selected = true;
                }
                else
                {
                    Messages.ShowWarningMessageBox(string.Format(Resources.TheFormatIsAlreadyExist, this.FormatDescription));
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Row count, not selection, drives this: buttons turn off when the last row is removed.
        /// </summary>
        private void DataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                this.SetControls(dgv.RowCount != 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Enables the buttons as soon as any row exists, even without a selection, which is why
        /// LoadControl disables them again afterwards.
        /// </summary>
        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                this.SetControls(dgv.RowCount != 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// A mouse press on anything other than a cell, such as the header or empty area, clears
        /// the selection; SelectionChanged then disables Remove and Replace.
        /// </summary>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                {
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), this.DisplayName);
            }
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A negative index from the helper is treated as no selection and disables the
                // buttons.
                int row = this.VPCCore.Utils.GetSelectRowIndex(dgv);
                bool bResult = row >= 0;
                this.SetControls(bResult);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSelectRow, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), this.DisplayName);
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                this.RemoveWatermarkConfig();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void ButtonReplace_Click(object sender, EventArgs e)
        {
            try
            {
                this.ReplaceWatermarkConfig();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Builds a row with one text cell per grid column and fills each cell by that column's
        /// Index, so the four added cells must match the four columns in the designer. Sizes are
        /// rounded to two decimals for display only; the PaperFormat in Tag keeps the full values.
        /// Failures are wrapped and rethrown for the button handler's message box.
        /// </summary>
        private void AddDataGridRow(PaperFormat pf)
        {
            try
            {
                DataGridViewRow dgvRow = new DataGridViewRow {
                    Height = this.VPCCore.Utils.DataGridRowHeight,
                    Tag = pf
                };
                
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());
                dgvRow.Cells.Add(new DataGridViewTextBoxCell());

                dgvRow.Cells[this.dgvFormatColumn.Index].Value = pf.FormatDescription;
                dgvRow.Cells[this.dgvMeasuringUnitsColumn.Index].Value = pf.MeasuringUnit.GetDescription();
                dgvRow.Cells[this.dgvAxisXColumn.Index].Value = Math.Round(pf.AxisX, 2);
                dgvRow.Cells[this.dgvAxisYColumn.Index].Value = Math.Round(pf.AxisY, 2);

                dgv.Rows.Add(dgvRow);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_AddNewRowToDataGridError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Removes the row of each selected cell together with its PaperFormat in Formats.
        /// MultiSelect is off and FullRowSelect is on, so the selected cells belong to a single
        /// row.
        /// </summary>
        private void RemoveWatermarkConfig()
        {
            try
            {
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.Selected)
                    {
                        if (dgv.Rows[cell.RowIndex].Tag is PaperFormat pf)
                        {
                            dgv.Rows.RemoveAt(cell.RowIndex); 
                            Formats.Remove(pf);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableRemovePaperFormat, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Edits the selected row's PaperFormat in place from the cached input values and rewrites
        /// its four cells. Nothing happens when no row is selected. The duplicate check skips the
        /// entry with the same Id, so a format can keep its own name or change only its case, but
        /// cannot take another entry's name.
        /// </summary>
        private void ReplaceWatermarkConfig()
        {
            PaperFormat pf;
            try
            {
                int rowIndex = this.VPCCore.Utils.GetSelectRowIndex(dgv);
                if (rowIndex < 0) return;

                var tag = dgv.Rows[rowIndex].Tag;
                pf = tag as PaperFormat;
                if (pf != null)
                {
                    if (!Formats.Exists(f => f.Id != pf.Id && f.FormatDescription.Equals(this.FormatDescription, StringComparison.OrdinalIgnoreCase)))
                    {
                        pf.MeasuringUnit = this.SelectedMeasuringUnit;
                        pf.FormatDescription = this.FormatDescription;
                        pf.AxisX = this.AxisX;
                        pf.AxisY = this.AxisY;

                        // pf is the same object already in Tag and in Formats, so both stay
                        // current without re-inserting it.
                        dgv.Rows[rowIndex].Tag = pf;
                        dgv.Rows[rowIndex].Cells[dgvFormatColumn.Index].Value = pf.FormatDescription;
                        dgv.Rows[rowIndex].Cells[dgvMeasuringUnitsColumn.Index].Value = pf.MeasuringUnit.GetDescription();
                        dgv.Rows[rowIndex].Cells[dgvAxisXColumn.Index].Value = Math.Round(pf.AxisX, 2);
                        dgv.Rows[rowIndex].Cells[dgvAxisYColumn.Index].Value = Math.Round(pf.AxisY, 2);
                    }
                    else
                    {
                        Messages.ShowWarningMessageBox(string.Format(Resources.TheFormatIsAlreadyExist, this.FormatDescription));
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableRemovePaperFormat, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Accepts any state; duplicate names are already refused when adding and replacing.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Controls only the two buttons that need a target row; Add stays enabled at all times.
        /// </summary>
        private void SetControls(bool enable)
        {
            try
            {
                btnRemove.Enabled = enable;
                btnReplace.Enabled = enable;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhenEnablingOrDisablingControls, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Setting these values raises the change events whenever the value actually changes, which
        /// resets the cached name, sizes and unit to match.
        /// </summary>
        private void ResetControls()
        {
            rbMillimeters.Checked = true;
            tbFormatName.Text = string.Empty;
            nudAxisX.Value = decimal.Zero;
            nudAxisY.Value = decimal.Zero;
        }

        private void SetTextInControl()
        {
            try
            {
                this.VPCCore.ToolTips.SetToolTip(rbMillimeters, string.Format(Resources.TheUnitsOfTheNewFormatWillBe, MeasuringUnits.Millimeters.GetDescription().ToLower()));
                this.VPCCore.ToolTips.SetToolTip(rbInch, string.Format(Resources.TheUnitsOfTheNewFormatWillBe, MeasuringUnits.Inches.GetDescription().ToLower()));
                this.VPCCore.ToolTips.SetToolTip(btnAdd, Resources.AddNewPaperFormatToList);
                this.VPCCore.ToolTips.SetToolTip(btnReplace, Resources.ReplaceSelectedPaperFormat_);
                this.VPCCore.ToolTips.SetToolTip(tbFormatName, Resources.NewFormatName);
                this.VPCCore.ToolTips.SetToolTip(nudAxisX, Resources.XDimensionFormat);
                this.VPCCore.ToolTips.SetToolTip(nudAxisY, Resources.YDimensionFormat);
                this.VPCCore.ToolTips.SetToolTip(btnRemove, Resources.DeleteTheSelectedFormatFromTheList);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, this.GetType().Name, MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Scans Formats for the highest Id and returns one more. An empty list gives 0; Ids 0, 3
        /// and 5 give 6. Gaps left by removed formats are not reused.
        /// </summary>
        private int GetNewConfigId()
        {
            int retval = -1;
            this.Formats.ForEach(pf =>
            {
                if (pf.Id > retval) retval = pf.Id;
            });
            return ++retval;
        }

        #endregion

        /// <summary>
        /// Fixed size in pixels that the host uses for this control.
        /// </summary>
        public sealed override Size GetControlSize()
        {
            return new Size(500, 450);
        }
    }
}
