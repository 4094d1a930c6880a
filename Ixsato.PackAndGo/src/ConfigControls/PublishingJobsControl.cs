/*
 * Shows a list of PackAndGoJobRequest objects in a four-column grid (check box, entity icon,
 * entity name, job type) and lets the user tick, untick, select and remove them. The constructor
 * stores the core and the request list, then builds the layout and adds one row per request, with
 * each row's Tag holding its request so the handlers can reach it. Ticking a box, double-clicking
 * a row or using the row context menu writes Checked back onto the request object and recolors the
 * row, and removal deletes from both the grid and the stored list. Each event handler catches
 * exceptions and shows an error box, while most helpers wrap and rethrow for the handler to
 * display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration;

namespace Ixsato.PackAndGo.ConfigControls
{
    public partial class PublishingJobsControl : VaultPublisherConfiguration.ConfigControls.BaseConfigControl
    {
        /// <summary>
        /// The list is kept by reference, so check changes and removals made here are visible to
        /// whoever passed it in. The base constructor receives pagCore.VPCCore.
        /// </summary>
        internal PublishingJobsControl(PackAndGoCore pagCore, List<PackAndGoJobRequest> packAndGoJobRequests) : base(pagCore.VPCCore)
        {
            this.PAGCore = pagCore;
            this.PackAndGoJobRequests = packAndGoJobRequests;
            // Both properties must be set before this call, because AddRows reads
            // PackAndGoJobRequests and AddRow reads PAGCore.
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        #region methods
        /// <summary>
        /// Initializing all components on panel and calling methods to combining components. 
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                // This must run first: AddRow uses the designer-built dgv, the column indexes and
                // cmsDgvRow. In the designer the columns are check (0), icon (1), entity name (2)
                // and job type (3).
                InitializeComponent();
                DisplayName = string.Format(Properties.Resources.CreatePublishingJobs, PAGCore.ModuleName);
                this.BaseControl = this;
                AddRows();
                SetTextInControl();
            }
            catch (Exception ex)
            {
                // The error is shown and swallowed, so construction continues and the control may
                // hold only some rows.
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.InitializeControlError, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message), "");
            }
        }
        #endregion

        #region implementation methods

        /// <summary>
        /// Update/load data from a save configuration into the panel.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            ///Intentionally empty
        }

        /// <summary>
        /// Validates that all required fields have been set.
        /// </summary>
        /// <returns></returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                // No field on this control can make validation fail, so the result is always true.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Add rows from DataGridView with the saving publishing jobs based on publishing entity type.
        /// </summary>
        private void AddRows()
        {
            try
            {
                // A null list adds no rows and raises no error. If AddRow throws, ForEach stops
                // there: rows added so far stay, and the remaining requests get no row.
                this.PackAndGoJobRequests?.ForEach(AddRow);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.ErrorDuringUpdateValuesBySaveConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Create new row for DataGridView.
        /// </summary>
        /// <param name="pagJobRequest"></param>
        private void AddRow(PackAndGoJobRequest pagJobRequest)
        {
            try
            {
                // The row is built on its own and added only at the end. Tag links it to its
                // request, which is how later handlers find the request to update or remove.
                var row = new DataGridViewRow
                {
                    Height = PAGCore.VPCCore.Utils.DataGridRowHeight,
                    Tag = pagJobRequest,
                    ContextMenuStrip = cmsDgvRow
                };

                // Cells are added in the designer's column order, so the index lookups below line
                // up. The first cell is a check box cell even though its column is declared as a
                // text box column, and each row therefore shows a check box.
                row.Cells.Add(new DataGridViewCheckBoxCell());
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());

                row.Cells[dgvCheckColumn.Index].Value = pagJobRequest.Checked;
                // The tooltip template is filled with the source entity and either a space or the
                // Not resource, so one template covers both the checked and the unchecked wording.
                row.Cells[dgvCheckColumn.Index].ToolTipText = string.Format(Properties.Resources.ForEntityWillBeCreateJob, pagJobRequest.PublisherJob.PublishEntity.SourceEntity, pagJobRequest.Checked ? " " : Properties.Resources.Not);
                // If no icon is found, the ?. leaves the cell value null rather than throwing.
                row.Cells[dgvIconColumn.Index].Value = IconManager.GetEntityIcon(pagJobRequest.PublisherJob.PublishEntity.SourceEntity)?.ToBitmap();
                row.Cells[dgvIconColumn.Index].ToolTipText = PAGCore.VPCCore.PublishingEntityServices.GetToolTipExtension(pagJobRequest.PublisherJob.PublishEntity.SourceEntity);
                row.Cells[dgvEntityNameColumn.Index].Value = pagJobRequest.PublisherJob.PublishEntity.SourceEntity.ToString();
                row.Cells[dgvJobNameColumn.Index].Value = pagJobRequest.PublisherJob.JobType;
                // Row color mirrors Checked: checked rows get the highlight color from Utils and
                // unchecked rows match the grid background. Every toggle path below keeps this
                // rule.
                row.DefaultCellStyle.BackColor = pagJobRequest.Checked ? PAGCore.VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;

                dgv.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // Wrapped and rethrown so that AddRows reports it and stops adding rows.
                throw new Exception(string.Format(Properties.Resources.AddNewRowError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Loaded control and select/clear selection of rows in DataGridView.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Clears any initial selection when the control loads, so no row starts out
                // selected.
                this.dgv.ClearSelection();
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the dgv control.
        /// </summary>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any press outside a data or header cell, for example on the empty area below the
                // last row, clears the selection.
                if (this.dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell) this.dgv.ClearSelection();
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.ErrorDuringUnselectRows, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Handles the CellMouseDoubleClick event of the dgv control.
        /// </summary>
        private void DataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Skips header rows (RowIndex -1), the row header and the check column
                // (ColumnIndex <= 0), and every button except the left one. Double-clicking the
                // icon, name or job cell therefore toggles the row, while clicks on column 0 are
                // handled by DataGridView_CellContentClick.
                if (e.RowIndex < 0 || e.ColumnIndex <= 0 || e.Button != MouseButtons.Left) return;
                // The last argument is used only in the error message inside
                // ChangeCheckedDataGridRow.
                ChangeCheckedDataGridRow(e.RowIndex, e.ColumnIndex, 0);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Fires when the check box content itself is clicked. The toggle is done in code
                // from the stored value, and request, cell and color are updated together.
                if (e.ColumnIndex == 0 && e.RowIndex >= 0) ChangeCheckedDataGridRow(e.RowIndex, e.ColumnIndex, 0);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void ToolStripMenuSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                SelectAllEntities();
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void ToolStripCheckSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                CheckUncheckSelectedEntities(true);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void ToolStripUncheckSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                CheckUncheckSelectedEntities(false);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void ToolStripRemoveSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveSelectedEntities();
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A non-negative index is taken to mean a row is selected, and only then is the
                // row context menu enabled.
                var selectRowIndex = PAGCore.VPCCore.Utils.GetSelectRowIndex(dgv);
                SetControlsByChangeSelectionInDataGridView(selectRowIndex >= 0);
            }
            catch (Exception ex)
            {
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.ErrorDuringSelectRow, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Select (all) all entities.
        /// </summary>
        private void SelectAllEntities()
        {
            try
            {
                // An empty grid returns without selecting anything.
                if (this.dgv == null || this.dgv.Rows.Count <= 0) return;
                // With FullRowSelect this selects every row, which also enables the context menu
                // through SelectionChanged.
                this.dgv.SelectAll();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringSelectedAllEntities, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Check/uncheck selected entities.
        /// </summary>
        /// <param name="check">true/false</param>
        private void CheckUncheckSelectedEntities(bool check)
        {
            try
            {
                // Does nothing when the grid is empty or no row is selected.
                if (this.dgv == null || this.dgv.Rows.Count <= 0 || this.dgv.SelectedRows.Count <= 0) return;
                foreach (DataGridViewRow row in this.dgv.SelectedRows)
                {
                    if (!(row.Tag is PackAndGoJobRequest entityPublishingTag)) continue;
                    entityPublishingTag.Checked = check;
                    row.Cells[dgvCheckColumn.Index].Value = check;
                    row.DefaultCellStyle.BackColor = entityPublishingTag.Checked ? PAGCore.VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringCheckUncheckSelectedEntities, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Remove selected entities from grid.
        /// </summary>
        private void RemoveSelectedEntities()
        {
            try
            {
                // Works from the selected cells. For each one it removes the owning row from the
                // grid and its request from the stored list.
                foreach (DataGridViewCell cell in this.dgv.SelectedCells)
                {
                    // Cells whose RowIndex is negative, or that are no longer selected, are
                    // skipped.
                    if (cell.RowIndex < 0 || !cell.Selected) continue;
                    if (!(this.dgv.Rows[cell.RowIndex].Tag is PackAndGoJobRequest entitiesPublishingTag)) continue;
                    this.dgv.Rows.RemoveAt(cell.RowIndex);
                    // Removes the request from the list given to the constructor, so the caller's
                    // list shrinks too.
                    PackAndGoJobRequests.Remove(entitiesPublishingTag);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringRemovedSelectedEntities, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        #endregion

        #region helpers

        /// <summary>
        /// Provides the values of this control.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                // Returns null. The control's results are held in the shared request objects and
                // list, which are changed in place.
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableGettingValuesFrom, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Set texts on controls
        /// </summary>
        private void SetTextInControl()
        {
            try
            {
                this.cmsSelectAllEntities.ToolTipText = Properties.Resources.SelectAllDisplayedEntities;
                // Each icon is asked for a 24x24 size and converted to a bitmap for the menu item.
                // The remove item below takes its image as it is.
                this.cmsSelectAllEntities.Image = new Icon(IconManager.SelectAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                this.cmsSelectAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                this.cmsCheckSelectedEntities.ToolTipText = Properties.Resources.CheckAllSelectedEntities;
                this.cmsCheckSelectedEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                this.cmsCheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                this.cmsUncheckSelectedEntities.ToolTipText = Properties.Resources.UncheckAllSelectedEntities;
                this.cmsUncheckSelectedEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                this.cmsUncheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                this.cmsRemoveSelectedEntities.ToolTipText = Properties.Resources.RemoveAllSelectedEntitiesInTheList;
                this.cmsRemoveSelectedEntities.Image = IconManager.RemoveCrossImage;
                this.cmsRemoveSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                this.dgvCheckColumn.ToolTipText = Properties.Resources.CheckEntityForPublishing;
                this.dgvIconColumn.ToolTipText = Properties.Resources.EntityIcon;
                // Only the entity name column gets its header text here. The other headers keep
                // the text applied from the resource file in InitializeComponent.
                this.dgvEntityNameColumn.HeaderText = Properties.Resources.EntityName;
                this.dgvEntityNameColumn.ToolTipText = Properties.Resources.EntityName;
                this.dgvJobNameColumn.ToolTipText = Properties.Resources.VaultPublisherJobName;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorWhileSettingTexts, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Changed checked entity for publishing.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="columnIndex"></param>
        /// <param name="checkBoxCellIndex"></param>
        private void ChangeCheckedDataGridRow(int rowIndex, int columnIndex, int checkBoxCellIndex)
        {
            try
            {
                if (!(this.dgv.Rows[rowIndex].Tag is PackAndGoJobRequest entityPublishingTag)) return;
                // Reads the current state by parsing the cell value's string. A bool set by AddRow
                // gives "True" or "False". A null value would throw and be reported by the catch
                // below. Example: a cell holding true sets Checked and the cell to false and gives
                // the row the grid background.
                if (Boolean.Parse(this.dgv.Rows[rowIndex].Cells[this.dgvCheckColumn.Index].Value.ToString()))
                {
                    entityPublishingTag.Checked = false;
                    this.dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].Value = false;
                    this.dgv.Rows[rowIndex].DefaultCellStyle.BackColor = dgv.BackgroundColor;
                }
                else
                {
                    entityPublishingTag.Checked = true;
                    this.dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].Value = true;
                    this.dgv.Rows[rowIndex].DefaultCellStyle.BackColor = PAGCore.VPCCore.Utils.SelectedDataGridViewRow;
                }
                // The tooltip is rebuilt after the toggle with a different template from the one
                // AddRow uses, again choosing a space or Not from the new Checked value.
                this.dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].ToolTipText = string.Format(Properties.Resources.TheEntityWillBeProcessed, entityPublishingTag.PublisherJob.PublishEntity.SourceEntity, entityPublishingTag.Checked ? " " : Properties.Resources.Not);
            }
            catch (Exception ex)
            {
                // Errors are shown here rather than rethrown, with the row, column and check-cell
                // indexes included in the message.
                VaultPublisherConfiguration.Messages.ShowErrorMessageBox(string.Format(Properties.Resources.ErrorDuringModifyCheckedValueForPublishingEntityInRowIndexColumnIndexCellIndex, GetType().Name, MethodBase.GetCurrentMethod().Name, rowIndex, columnIndex, checkBoxCellIndex, ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Set enable control by change selection in DataGridView.
        /// </summary>
        /// <param name="enable"></param>
        private void SetControlsByChangeSelectionInDataGridView(bool enable)
        {
            try
            {
                // The whole strip is disabled when nothing is selected, so none of its four
                // actions can run.
                this.cmsDgvRow.Enabled = enable;
            }
            catch (Exception ex)
            { throw new Exception(string.Format(Properties.Resources.UnableEnableOrDisableControl, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message)); }
        }

        /// <summary>
        /// Provides size of this control.
        /// </summary>
        public sealed override Size GetControlSize()
        {
            // A fixed 500 x 350 size is reported, whatever the content or DPI.
            return new Size(500, 350);
        }
        #endregion

        #region properties
        /// <summary>
        /// Get-only properties set once in the constructor and read by AddRow and the toggle and
        /// remove helpers.
        /// </summary>
        private PackAndGoCore PAGCore { get; }
        private List<PackAndGoJobRequest> PackAndGoJobRequests { get; }
        #endregion
    }
}
