/*
 * Shows the watermark configurations of one WatermarkConfiguration in a grid and lets the user
 * add, edit, remove and enable or disable them. The constructor stores the configuration, builds
 * the designer controls and an empty working list, then copies each saved entry into both the list
 * and a new grid row. Each row's Tag holds the same object that sits in the list, so grid events,
 * edits and removals reach the configuration through the row. Add and edit open a modal dialog
 * hosting a WatermarksDefinitionControl and, on OK, write its result into both list and grid.
 * GetValues hands the working list back on the configuration object.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.Properties;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class WatermarkSettingControl : BaseConfigControl
    {
        #region constructors
        /// <summary>
        /// Config and EntityClassId are set before anything else because the dialogs opened later
        /// read them; UpdateValuesBySaveConfig must run after InitializeComponents, which creates
        /// the grid and the WatermarkConfigs list it fills.
        /// </summary>
        public WatermarkSettingControl(PublisherConfigurationCore vpcCore, EntityClassIds entityClassId, WatermarkConfiguration config) : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        } 
        #endregion

        #region private methods
        /// <summary>
        /// Errors here are shown to the user rather than thrown, so the constructor still returns
        /// if the designer setup fails.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                DisplayName = Resources.WatermarkSettings;
                BaseControl = this;
                WatermarkConfigs = new List<BaseWatermarkConfiguration>();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                    DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Runs on the Load event: sets the button tooltips, drops any selection the grid made
        /// while rows were added, and disables Edit and Remove because no row is selected yet.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
                dgv.ClearSelection();
                SetControls(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl,
                    DisplayName, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Each button handler catches what its worker throws and shows the message;
        /// RemoveWatermarkConfig rethrows its errors, so this catch is where its failures surface.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                AddWatermarkConfig();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditWatermarkConfig();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveWatermarkConfig();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Double-clicking any cell edits the selected row; afterwards Edit and Remove are enabled
        /// whenever the grid has at least one row.
        /// </summary>
        private void DataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                EditWatermarkConfig();
                SetControls(dgv.RowCount > 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Adding or removing rows enables Edit and Remove exactly when the grid has any row,
        /// including rows added during construction.
        /// </summary>
        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                SetControls(dgv.RowCount > 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        private void DataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                SetControls(dgv.RowCount > 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Fires while a checkbox cell is toggled, before the edit is committed, so the pending
        /// state is read from EditedFormattedValue rather than Value. Example: ticking the box
        /// gives EditedFormattedValue true, so the row's configuration gets Enable = true, the cell
        /// Value is set to true and the row is painted with the highlight colour.
        /// </summary>
        private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            bool enabled = false;

            try
            {
                DataGridViewCell cell = dgv.CurrentCell;
                // Only the enable column is handled; changes in other columns leave configuration
                // and row colour untouched.
                if (cell.ColumnIndex != dgvEnableColumn.Index) { return; }

                // Anything that is not a boxed true, including null, leaves enabled false.
                if (dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].EditedFormattedValue != null &&
                    dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].EditedFormattedValue.Equals(true))
                {
                    enabled = true;
                }

                // Rows whose Tag is not a BaseWatermarkConfiguration are ignored, so no cell or
                // colour change happens for them.
                if (!(dgv.Rows[cell.RowIndex].Tag is BaseWatermarkConfiguration configuration)) { return; }

                // The enable column is the first column added by the designer, so index 0 is that
                // column.
                if (cell.ColumnIndex == 0) { configuration.Enable = enabled; }

                dgv.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value = enabled;
                // Colour follows the configuration's Enable flag, not the cell, keeping the row
                // colour consistent with what GetValues returns.
                dgv.Rows[cell.RowIndex].DefaultCellStyle.BackColor = configuration.Enable ?
                    VPCCore.Utils.SelectedDataGridViewRow :
                    dgv.BackgroundColor;

                SetControls(dgv.RowCount > 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CustomApplicationProcessesSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// A click that does not land on a cell, such as the empty grid area or a header, clears
        /// the selection; the resulting SelectionChanged disables Edit and Remove.
        /// </summary>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell) { dgv.ClearSelection(); }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A non-negative index from GetSelectRowIndex is taken to mean a row is selected,
                // which enables Edit and Remove.
                var retval = VPCCore.Utils.GetSelectRowIndex(dgv) >= 0;
                SetControls(retval);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSelectRow, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Otvori formu pre pridanie konfigurácie vodoznaku
        /// </summary>
        private void AddWatermarkConfig()
        {
            try
            {
                // Passing null as the last argument opens the definition control without an
                // existing configuration to start from.
                var wd = new WatermarksDefinitionControl(VPCCore, Config, EntityClassId, null);
                using (var form = new StandardForm(VPCCore, wd, true) { FormIcon = IconManager.Configuration })
                {
                    // Cancelling the dialog, or getting back anything that is not a
                    // BaseWatermarkConfiguration, leaves list and grid unchanged.
                    if (form.ShowDialog() != DialogResult.OK) { return; }
                    if (wd.GetValues() is not BaseWatermarkConfiguration tmpConfig) { return; }

                    // A fresh Id one above the current maximum is assigned before storing, since
                    // edits later locate the list entry by this Id.
                    tmpConfig.Id = GetNewConfigId();
                    WatermarkConfigs.Add(tmpConfig);
                    AddDataGridRow(tmpConfig);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CustomApplicationProcessesSettingControl_AddingCustomApplicationError,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Pridá riadok do gridview
        /// </summary>
        /// <param name="wc"></param>
        private void AddDataGridRow(BaseWatermarkConfiguration wc)
        {
            try
            {
                // The row is built detached with its Tag set to the configuration; the five cells
                // are added in the designer's column order, checkbox first, so the column indexes
                // used in UpdateRow address the right cells.
                var tmpRow = new DataGridViewRow { Height = VPCCore.Utils.DataGridRowHeight, Tag = wc };
                tmpRow.Cells.Add(new DataGridViewCheckBoxCell());
                tmpRow.Cells.Add(new DataGridViewTextBoxCell());
                tmpRow.Cells.Add(new DataGridViewTextBoxCell());
                tmpRow.Cells.Add(new DataGridViewTextBoxCell());
                tmpRow.Cells.Add(new DataGridViewTextBoxCell());

                // The value column shows ExampleName for text watermarks and PictureFileName for
                // picture watermarks; any other WatermarkType leaves the four cells empty. The
                // casts expect Text and Picture types to be the matching subclasses; a mismatch
                // throws and is rewrapped below.
                switch (wc.WatermarkType)
                {
                    case WatermarkTypes.Text:
                        UpdateRow(ref tmpRow,
                            wc.Enable,
                            wc.WatermarkType.GetDescription(),
                            ((WatermarkTextConfiguration)wc).WatermarkTextSettings.ExampleName,
                            wc.LocationType.GetDescription(),
                            wc.EnableSpecificFormatSettings ? wc.Format.ToString() : "Specific format is disabled");
                        break;
                    case WatermarkTypes.Picture:
                        UpdateRow(ref tmpRow,
                            wc.Enable,
                            wc.WatermarkType.GetDescription(),
                            ((WatermarkPictureConfiguration)wc).PictureFileName,
                            wc.LocationType.GetDescription(),
                            wc.EnableSpecificFormatSettings ? wc.Format.ToString() : "Specific format is disabled");
                        break;
                }
                // Enabled configurations get the highlight colour, disabled ones the grid
                // background.
                tmpRow.DefaultCellStyle.BackColor = wc.Enable ? VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;

                dgv.Rows.Add(tmpRow);
            }
            catch (Exception ex)
            {
                // The inner message is wrapped into a new Exception; callers either show it or, in
                // UpdateValuesBySaveConfig, show it and stop loading further entries.
                throw new Exception(string.Format(Resources.CommonControls_AddNewRowToDataGridError,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Sets data in the row
        /// </summary>
        /// <param name="row">reference to the row instance</param>
        /// <param name="enable">enable</param>
        /// <param name="watermarkType">watermark type description</param>
        /// <param name="value">value</param>
        /// <param name="location">location description</param>
        /// <param name="paperFormat">paper format description</param>
        private void UpdateRow(ref DataGridViewRow row, bool enable, string watermarkType, string value, string location, string paperFormat)
        {
            // Cells are addressed through each designer column's Index, so the row must hold cells
            // in the same order as the grid's columns.
            row.Cells[dgvEnableColumn.Index].Value = enable;
            row.Cells[dgvWatermarkTypeColumn.Index].Value = watermarkType;
            row.Cells[dgvWatermarkValueColumn.Index].Value = value;
            row.Cells[dgvWatermarkLocationColumn.Index].Value = location;
            row.Cells[dgvPaperFormatColumn.Index].Value = paperFormat;
        }

        /// <summary>
        /// Otvori formu pre editaciu/zmenu zvolenej konfigurácie vodoznaku
        /// </summary>
        private void EditWatermarkConfig()
        {
            try
            {
                // A negative index means no row is selected, and the method does nothing.
                var selectedRowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
                if (selectedRowIndex < 0) { return; }
                // The current configuration is passed to the dialog so it opens prefilled; rows
                // without a BaseWatermarkConfiguration Tag are not editable.
                if (!(dgv.Rows[selectedRowIndex].Tag is BaseWatermarkConfiguration originalConfig)) { return; }

                var wd = new WatermarksDefinitionControl(VPCCore, Config, EntityClassId, originalConfig);
                using (var form = new StandardForm(VPCCore, wd, true) { FormIcon = IconManager.Configuration })
                {
                    if (form.ShowDialog() != DialogResult.OK) { return; }
                    if (wd.GetValues() is not BaseWatermarkConfiguration tmpConfig) { return; }

                    // The original Id is carried over so UpdateListOfCustomApplications can find
                    // and replace the list entry.
                    tmpConfig.Id = originalConfig.Id;
                    // The grid row is updated first, then the list; both end up holding the same
                    // new object.
                    UpdateDataGridRow(tmpConfig, selectedRowIndex);
                    UpdateListOfCustomApplications(tmpConfig);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CustomApplicationProcessesSettingControl_EditingCustomApplictionError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Zmení údaje v zvolenom riadku konfigurácie vodoznaku
        /// </summary>
        /// <param name="wc"></param>
        /// <param name="index"></param>
        private void UpdateDataGridRow(IWatermarkConfiguration wc, int index)
        {
            try
            {
                // Replacing the Tag points later edits, removals and checkbox toggles at the new
                // object that also goes into the list.
                dgv.Rows[index].Tag = wc;
                dgv.Rows[index].Cells[dgvEnableColumn.Index].Value = wc.Enable;
                dgv.Rows[index].Cells[dgvWatermarkTypeColumn.Index].Value = wc.WatermarkType.GetDescription();
                if (wc is BaseWatermarkConfiguration bwc)
                {
                    // Same cell text as AddDataGridRow builds, but an unknown WatermarkType yields
                    // a null value cell instead of leaving the previous text.
                    dgv.Rows[index].Cells[dgvWatermarkValueColumn.Index].Value = bwc.WatermarkType switch
                    {
                        WatermarkTypes.Text => ((WatermarkTextConfiguration)bwc).WatermarkTextSettings.ExampleName,
                        WatermarkTypes.Picture => ((WatermarkPictureConfiguration)bwc).PictureFileName,
                        _ => null
                    };
                    dgv.Rows[index].Cells[dgvWatermarkLocationColumn.Index].Value = bwc.LocationType.GetDescription();
                    // Shows the format only when specific format settings are on; otherwise a
                    // fixed English text is shown.
                    dgv.Rows[index].Cells[dgvPaperFormatColumn.Index].Value =
                        bwc.EnableSpecificFormatSettings ? bwc.Format.ToString() : "Specific format is disabled";
                }
                dgv.Rows[index].DefaultCellStyle.BackColor = wc.Enable ? VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CustomApplicationProcessesSettingControl_UnableUpdateDataGridRow,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, index, ex.Message));
            }
        }

        private void UpdateListOfCustomApplications(BaseWatermarkConfiguration wc)
        {
            try
            {
                // The first entry with the same Id is replaced; when no entry matches, FindIndex
                // returns -1, the indexer throws ArgumentOutOfRangeException and the error is
                // rewrapped below.
                var tmpId = WatermarkConfigs.FindIndex(a => a.Id.Equals(wc.Id));
                WatermarkConfigs[tmpId] = wc;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CustomApplicationProcessesSettingControl_UnableUpdateListOfCustomApplications,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        private void RemoveWatermarkConfig()
        {
            try
            {
                // With full-row, single-row selection, the selected cells all belong to one row;
                // each cell's row is removed from the grid and its Tag configuration removed from
                // the list with List.Remove.
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (!cell.Selected) { continue; }
                    if (!(dgv.Rows[cell.RowIndex].Tag is BaseWatermarkConfiguration wConfig)) { continue; }

                    // Removing the row raises RowsRemoved, which recalculates whether Edit and
                    // Remove stay enabled.
                    dgv.Rows.RemoveAt(cell.RowIndex);
                    WatermarkConfigs.Remove(wConfig);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CustomApplicationProcessesSettingControl_UnableRemoveCustomApplicationConfiguration,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Returns one more than the highest Id in the list, starting from -1. Example: Ids 0, 3
        /// and 1 give 4; an empty list gives 0, as does a list whose Ids are all negative.
        /// </summary>
        private int GetNewConfigId()
        {
            var retval = -1;
            WatermarkConfigs.ForEach(w =>
            {
                if (w.Id > retval) { retval = w.Id; }
            });
            return ++retval;
        }

        /// <summary>
        /// Only Edit and Remove are switched; Add stays enabled in every state.
        /// </summary>
        private void SetControls(bool enable)
        {
            try
            {
                // gadgets in the group box
                btnRemove.Enabled = enable;
                btnEdit.Enabled = enable;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhenEnablingOrDisablingControls, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Sets the tooltips of the buttons from resources
        /// </summary>
        private void SetTextInControl()
        {
            // Tooltips go through the shared VPCCore.ToolTips component rather than one owned by
            // this control.
            try
            {
                VPCCore.ToolTips.SetToolTip(btnAdd, Resources.AddWatermarkSetting);
                VPCCore.ToolTips.SetToolTip(btnEdit, Resources.EditSelectedWatermarkSetting);
                VPCCore.ToolTips.SetToolTip(btnRemove, Resources.RemoveSelectedWatermarkSetting);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }
        #endregion

        #region Pickup Configuration Publishing properties
        /// <summary>
        /// Získa konfiguráciu vodoznakov
        /// </summary>
        private WatermarkConfiguration Config { get; }
        /// <summary>
        /// Získa/nastaví názov skupiny pre konfiguráciu
        /// </summary>
        internal string GroupBoxText { get; set; }
        /// <summary>
        /// Získa/nastaví zoznam konfigurácií vodoznakov
        /// </summary>
        private List<BaseWatermarkConfiguration> WatermarkConfigs { get; set; }
        #endregion
        #region overrides of BaseConfigControl methods

        /// <summary>
        /// Aktualizuje údaje na editovacích frontoch kontrolky predanej konfigurácie 
        /// </summary>
        
        public override sealed void UpdateValuesBySaveConfig()
        {
            // Appends each saved configuration to the working list and grid without clearing
            // either, so it expects the empty state the constructor leaves. A null Config or null
            // WatermarkConfigurations adds nothing.
            try
            {
                // An exception from one entry ends the loop; entries processed before it stay in
                // list and grid.
                Config?.WatermarkConfigurations?.ForEach(wc =>
                {
                    WatermarkConfigs.Add(wc);
                    AddDataGridRow(wc);
                });
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Vráti hodnoty z kontrolky po nastavení alebo aktualizácií jej hodnôt
        /// </summary>
        
        public override sealed object GetValues()
        {
            try
            {
                // The working list itself is assigned, not a copy, and the configuration object
                // given to the constructor is returned changed in place.
                Config.WatermarkConfigurations = WatermarkConfigs;
                return Config;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Overí zadané hodnoty ak sú nasledovné korektné
        /// </summary>
        /// <returns>true ak sú všetky hodnoty OK, false</returns>
        
        public override sealed bool ValidateValues()
        {
            try
            {
                // ResultItems is emptied first so results from an earlier validation do not count;
                // any remaining entry with Result above zero makes the method return false.
                ResultItems.Clear();

                return !ResultItems.Exists(ri => ri.Result > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }
        #endregion
    }
}
