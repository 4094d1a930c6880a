/*
 * Lists Pack and Go rule configurations in a two-column grid, with an enable checkbox and the rule
 * name, and lets the user add, edit, copy and remove them through a modal StandardForm that hosts
 * a PackAndGoConfigControl. State is kept twice: in the PackAndGoConfigurations list, which
 * GetValues returns, and in the grid rows, whose Tag holds the same configuration object. Each
 * add, edit, copy and remove updates both, so the list and the grid stay in step. The constructor
 * must call InitializeComponents before UpdateValuesBySaveConfig, because loading writes into the
 * list and the grid created there. The Edit, Remove and Copy buttons are switched on and off by
 * SetControls from the row count and selection events.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

/// <summary>
/// Control for managing the Pack and Go rules.
/// </summary>
public class PackAndGoSettingControl : BaseConfigControl
{
    private System.ComponentModel.IContainer? components;
    
    public PackAndGoSettingControl(PublisherConfigurationCore vpcCore,
        List<PackAndGoConfiguration> config, EntityClassIds entityClassId)
        : base(vpcCore)
    {
        // Only read. Its items are copied into PackAndGoConfigurations, so later adds and removes
        // do not change this list. Its item objects are shared, though, so toggling Enable changes
        // them.
        Config = config;
        EntityClassId = entityClassId;
        InitializeComponents();
        UpdateValuesBySaveConfig();
        // Enables Edit, Remove and Copy when any saved rule was loaded. The Load handler later
        // turns them off again until a row is selected.
        SetControls(dgv.RowCount > 0);
    }

    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.GroupBox gbPackAndGoRules;
    private System.Windows.Forms.Button btnRemove;
    private System.Windows.Forms.Button btnEdit;
    private System.Windows.Forms.Button btnAdd;
    private System.Windows.Forms.DataGridViewCheckBoxColumn dgvEnableColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvPackAndGoRuleColumn;
    private System.Windows.Forms.Button btnCopy;

    #region Eigenschaften

    private List<PackAndGoConfiguration> Config { get; }
    /// <summary>
    /// The working set the user edits and GetValues returns. Grid rows reference these same objects
    /// through their Tag.
    /// </summary>
    private List<PackAndGoConfiguration> PackAndGoConfigurations { get; set; }

    #endregion

    #region Konfiguration

    /// <summary>
    /// Errors are shown in a message box rather than thrown, so construction carries on. If that
    /// happens, the list may still be null when UpdateValuesBySaveConfig runs.
    /// </summary>
    private void InitializeComponents()
    {
        try
        {
            InitializeComponent();
            DisplayName = ConfigControlType.PackAndGo.GetDescription();
            SystemName = ConfigControlType.PackAndGo.ToString();
            CfgControlType = ConfigControlType.PackAndGo;
            BaseControl = this;
            // Must exist before UpdateValuesBySaveConfig adds the saved rules to it.
            PackAndGoConfigurations = new List<PackAndGoConfiguration>();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
        }
    }

    public sealed override void UpdateValuesBySaveConfig()
    {
        try
        {
            // With no saved configuration, the grid stays empty and the buttons stay disabled.
            if (Config == null)
            {
                return;
            }

            // Keeps the saved order, so grid row i and list element i match until rows are
            // removed.
            Config.ForEach((PackAndGoConfiguration pagc) =>
            {
                PackAndGoConfigurations.Add(pagc);
                AddPackAndGoSettingRow(pagc);
            });
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod()!.Name,
                DisplayName, ex.Message));
        }
    }

    /// <summary>
    /// Returns the live list itself, so the caller sees every later change made in this control.
    /// </summary>
    public sealed override object GetValues()
    {
        try
        {
            // Rückgabe der aktuellen Konfiguration des Tabulators.
            return PackAndGoConfigurations;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    public sealed override bool ValidateValues()
    {
        try
        {
            // No rule is checked here; any state counts as valid.
            return true;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.CommonControls_UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod()!.Name, DisplayName, ex.Message));
        }
    }

    #endregion

    #region Eventhandler

    /// <summary>
    /// Runs on Load. Clearing the selection and disabling the buttons means Edit, Remove and Copy
    /// can only act after the user picks a row.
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
            Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName);
        }
    }

    private void ButtonAdd_Click(object sender, EventArgs e)
    {
        try
        {
            AddPackAndGoRule();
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
            EditPackAndGoRule();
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
            RemovePackAndGoRule();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(ex.Message);
        }
    }

    private void ButtonCopy_Click(object sender, EventArgs e)
    {
        try
        {
            CopyPackAndGoRule();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(ex.Message);
        }
    }

    private void DataGridView_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        try
        {
            EditPackAndGoRule();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(ex.Message);
        }
    }

    private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
        try
        {
            // Enables the buttons whenever rows exist, even with nothing selected. Edit and Copy
            // still guard with their own selected-row checks.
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
    /// Raised while a checkbox is being toggled, before the new value is committed. So the handler
    /// reads EditedFormattedValue instead of Value. Example: clicking an unchecked box gives
    /// EditedFormattedValue true, so Enable becomes true and the row gets the highlight color.
    /// </summary>
    private void DataGridView_CurrentCellDirtyStateChanged(object sender, EventArgs e)
    {
        var cellValue = false;

        try
        {
            var currentCell = dgv.CurrentCell;
            // Ignores header cells, where the row index is negative, and any column outside 0 to
            // 2.
            if (currentCell.ColumnIndex is < 0 or > 2 || currentCell.RowIndex < 0)
            {
                return;
            }

            if (dgv.Rows[currentCell.RowIndex].Cells[currentCell.ColumnIndex].EditedFormattedValue != null &&
                dgv.Rows[currentCell.RowIndex].Cells[currentCell.ColumnIndex].EditedFormattedValue.Equals(true))
            {
                cellValue = true;
            }

            if (dgv.Rows[currentCell.RowIndex].Tag is not PackAndGoConfiguration pagConfig)
            {
                return;
            }

            // Only column 0, the enable checkbox, changes the configuration. The rule-name column
            // is read-only.
            if (currentCell.ColumnIndex is 0 )
            {
                pagConfig.Enable = cellValue;
            }
            
            dgv.Rows[currentCell.RowIndex].Cells[currentCell.ColumnIndex].Value = cellValue;
            // A row's background shows whether its rule is enabled, matching how
            // AddPackAndGoSettingRow colors new rows.
            dgv.Rows[currentCell.RowIndex].DefaultCellStyle.BackColor = pagConfig.Enable ? VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(
                string.Format(Resources.ErrorEuringModifyCheckedValueForPackAndGoRule, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    private void DataGridView_MouseDown(object sender, MouseEventArgs e)
    {
        try
        {
            var hitTest = dgv.HitTest(e.X, e.Y);
			
            // Clicking headers or empty grid space clears the selection. Through SelectionChanged,
            // that disables Edit, Remove and Copy.
            if (hitTest.Type != DataGridViewHitTestType.Cell)
            {
                dgv.ClearSelection();
            }
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(
                string.Format(Resources.ErrorDuringUnselectRows, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, ex.Message), DisplayName);
        }
    }
        
    private void DataGridView_SelectionChanged(object sender, EventArgs e)
    {
        try
        {
            // A negative index is treated as no selection.
            var selectedRowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
            var isSelected = selectedRowIndex >= 0;
            SetControls(isSelected);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(
                string.Format(Resources.ErrorDuringSelectRow, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, ex.Message), DisplayName);
        }
    }

    #endregion
    
    #region Methoden
    
    private void AddPackAndGoRule()
    {
        try
        {
            // The Id is taken from the current list before the dialog opens, so the new rule gets
            // an Id based on the rules present now.
            var packAndGoConfig = new PackAndGoConfiguration
            {
                Id = VPCCore.Utils.GetPackAndGoConfigId(PackAndGoConfigurations)
            };

            var csControl = new PackAndGoConfigControl(VPCCore, packAndGoConfig, EntityClassId);
            using var dlg = new StandardForm(VPCCore, csControl, false)
            {
                FormIcon = IconManager.PackAndGoIconLightUI
            };
            
            // On Cancel, or when the dialog does not return a PackAndGoConfiguration, nothing is
            // added.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (csControl.GetValues() is not PackAndGoConfiguration pagConfig)
            {
                return;
            }

            // Rules created here are marked as central configuration before being stored in both
            // the list and the grid.
            pagConfig.ConfigurationType = ConfigurationTypes.CentralConfiguration;
            PackAndGoConfigurations.Add(pagConfig);
            AddPackAndGoSettingRow(pagConfig);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.AddingPackAndGoRuleError, GetType().Name,
                MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    /// <summary>
    /// Builds one grid row and keeps the configuration in Tag. Edit, Copy, Remove and the checkbox
    /// handler all find the rule through that Tag. Failures are rethrown with context, so callers
    /// show them.
    /// </summary>
    private void AddPackAndGoSettingRow(PackAndGoConfiguration pagConfig)
    {
        try
        {
            var dataGridViewRow = new DataGridViewRow
            {
                Height = VPCCore.Utils.DataGridRowHeight,
                Tag = pagConfig
            };

            // Cells are added checkbox first, then text, matching the designer column order, so
            // the column indexes used below line up.
            dataGridViewRow.Cells.Add(new DataGridViewCheckBoxCell());
            dataGridViewRow.Cells.Add(new DataGridViewTextBoxCell());
            
            dataGridViewRow.Cells[dgvEnableColumn.Index].Value = pagConfig.Enable;
            dataGridViewRow.Cells[dgvPackAndGoRuleColumn.Index].Value = pagConfig.DisplayName;
            dataGridViewRow.DefaultCellStyle.BackColor = pagConfig.Enable ? VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
            dgv.Rows.Add(dataGridViewRow);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.CommonControls_AddNewRowToDataGridError, this.GetType().Name, 
                MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    /// <summary>
    /// Opens the dialog on the object already held by the selected row. The result then replaces
    /// that entry both in the grid and, matched by Id, in the list.
    /// </summary>
    private void EditPackAndGoRule()
    {
        try
        {
            int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);

            if (rowIndex < 0)
            {
                return;
            }
            
            if (dgv.Rows[rowIndex].Tag is not PackAndGoConfiguration pagConfig)
            {
                return;
            }
            
            var csControl = new PackAndGoConfigControl(VPCCore, pagConfig, EntityClassId);
            using var dlg = new StandardForm(VPCCore, csControl, false)
            {
                FormIcon = IconManager.PackAndGoIconLightUI
            };
            
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (csControl.GetValues() is not PackAndGoConfiguration reassignFilesConfig)
            {
                return;
            }

            // Carries the original Id over, so UpdateListOfPackAndGoRules can find the entry.
            // Without a match, FindIndex gives -1 and the indexer assignment throws.
            reassignFilesConfig.Id = pagConfig.Id;
            reassignFilesConfig.ConfigurationType = ConfigurationTypes.CentralConfiguration;
            UpdateDataGridRow(dgv, reassignFilesConfig, rowIndex);
            UpdateListOfPackAndGoRules(reassignFilesConfig);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.UnableEditPackAndGoRule, GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }
    
    /// <summary>
    /// The parameter dgv shadows the field, so the background color is read from this.dgv
    /// explicitly.
    /// </summary>
    private void UpdateDataGridRow(DataGridView dgv, PackAndGoConfiguration pagConfig, int index)
    {
        try
        {
            dgv.Rows[index].Tag = pagConfig;
            dgv.Rows[index].Cells[dgvEnableColumn.Index].Value = pagConfig.Enable;
            dgv.Rows[index].Cells[dgvPackAndGoRuleColumn.Index].Value = pagConfig.DisplayName;
            dgv.Rows[index].DefaultCellStyle.BackColor = pagConfig.Enable ? VPCCore.Utils.SelectedDataGridViewRow : this.dgv.BackgroundColor;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.UnableUpdatePackAndGoRuleOnTheRow,
                GetType().Name, MethodBase.GetCurrentMethod()!.Name, index, ex.Message));
        }
    }
    
    private void UpdateListOfPackAndGoRules(PackAndGoConfiguration pmcNew)
    {
        try
        {
            // With duplicate Ids, only the first matching entry is replaced.
            int index = PackAndGoConfigurations.FindIndex(a => a.Id.Equals(pmcNew.Id));
            PackAndGoConfigurations[index] = pmcNew;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.UnableUpdateListOfPackAndGoRules,GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    /// <summary>
    /// With MultiSelect off and full-row selection, the selected cells belong to a single row. That
    /// row is removed from the grid and its tagged object from the list by List.Remove.
    /// </summary>
    private void RemovePackAndGoRule()
    {
        try
        {
            foreach (DataGridViewCell selectedCell in dgv.SelectedCells)
            {
                if (!selectedCell.Selected)
                {
                    continue;
                }

                if (dgv.Rows[selectedCell.RowIndex].Tag is not PackAndGoConfiguration pagConfig)
                {
                    continue;
                }

                dgv.Rows.RemoveAt(selectedCell.RowIndex);
                PackAndGoConfigurations.Remove(pagConfig);
            }
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.UnableRemovePackAndGoRule, GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }

    private void CopyPackAndGoRule()
    {
        try
        {
            // Copies the selected row's rule, or returns when nothing is selected or the row has
            // no configuration Tag.
            var index = VPCCore.Utils.GetSelectRowIndex(dgv);

            if (index < 0)
            {
                return;
            }

            if (dgv.Rows[index].Tag is not PackAndGoConfiguration reportConfig)
            {
                return;
            }

            // The clone gets a fresh Id from the current list and a display name built from the
            // CopyOf resource, so it does not collide with the original. It is appended at the end
            // of both the list and the grid.
            var reportConfigCopy = (PackAndGoConfiguration)reportConfig.Clone();
            reportConfigCopy.Id = VPCCore.Utils.GetPackAndGoConfigId(PackAndGoConfigurations);
            reportConfigCopy.DisplayName = string.Format(Resources.CopyOf, reportConfig.DisplayName);
            PackAndGoConfigurations.Add(reportConfigCopy);
            AddPackAndGoSettingRow(reportConfigCopy);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.CopyPackAndGoruleError, GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }
    
    /// <summary>
    /// Setzt die Controls auf Enable/Disable.
    /// </summary>
    private void SetControls(bool enable)
    {
        try
        {
            // Add is never touched here, so a new rule can always be created. The other three
            // buttons need a row to act on.
            btnEdit.Enabled = enable;
            btnRemove.Enabled = enable;
            btnCopy.Enabled = enable;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Resources.ErrorWhenEnablingOrDisablingControls,
                GetType().Name, MethodBase.GetCurrentMethod()!.Name, DisplayName, ex.Message));
        }
    }

    private void SetTextInControl()
    {
    }

    #endregion

    #region Vom Komponenten-Designer generierter Code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Disposes the designer container, if there is one, before the base control's own cleanup.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
        
    #endregion

    #region Control Designer
        
    /// <summary>
    /// Designer layout: one selectable row at a time, with full-row selection and a read-only name
    /// column, so only the checkbox can be edited in place. In Fill mode the enable column's
    /// FillWeight of 20 against the default 100 gives it 20/120, one sixth of the width.
    /// </summary>
    private void InitializeComponent()
    {
        var resources = new System.ComponentModel.ComponentResourceManager(typeof(PackAndGoSettingControl));
        this.dgv = new System.Windows.Forms.DataGridView();
        this.dgvEnableColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.dgvPackAndGoRuleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.gbPackAndGoRules = new System.Windows.Forms.GroupBox();
        this.btnCopy = new System.Windows.Forms.Button();
        this.btnRemove = new System.Windows.Forms.Button();
        this.btnEdit = new System.Windows.Forms.Button();
        this.btnAdd = new System.Windows.Forms.Button();
        ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
        this.gbPackAndGoRules.SuspendLayout();
        this.SuspendLayout();
        // 
        // dgv
        // 
        resources.ApplyResources(this.dgv, "dgv");
        this.dgv.AllowUserToAddRows = false;
        this.dgv.AllowUserToDeleteRows = false;
        this.dgv.AllowUserToResizeRows = false;
        this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.dgv.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
        this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvEnableColumn,
            this.dgvPackAndGoRuleColumn});
        this.dgv.MultiSelect = false;
        this.dgv.Name = "dgv";
        this.dgv.RowHeadersVisible = false;
        this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentDoubleClick);
        this.dgv.CurrentCellDirtyStateChanged += new System.EventHandler(this.DataGridView_CurrentCellDirtyStateChanged);
        this.dgv.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridView_RowsAdded);
        this.dgv.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView_RowsRemoved);
        this.dgv.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
        this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseDown);
        // 
        // dgvEnableColumn
        // 
        this.dgvEnableColumn.FillWeight = 20F;
        resources.ApplyResources(this.dgvEnableColumn, "dgvEnableColumn");
        this.dgvEnableColumn.Name = "dgvEnableColumn";
        // 
        // dgvPackAndGoRuleColumn
        // 
        resources.ApplyResources(this.dgvPackAndGoRuleColumn, "dgvPackAndGoRuleColumn");
        this.dgvPackAndGoRuleColumn.Name = "dgvPackAndGoRuleColumn";
        this.dgvPackAndGoRuleColumn.ReadOnly = true;
        // 
        // gbPackAndGoRules
        // 
        resources.ApplyResources(this.gbPackAndGoRules, "gbPackAndGoRules");
        this.gbPackAndGoRules.Controls.Add(this.btnCopy);
        this.gbPackAndGoRules.Controls.Add(this.btnRemove);
        this.gbPackAndGoRules.Controls.Add(this.btnEdit);
        this.gbPackAndGoRules.Controls.Add(this.btnAdd);
        this.gbPackAndGoRules.Controls.Add(this.dgv);
        this.gbPackAndGoRules.Name = "gbPackAndGoRules";
        this.gbPackAndGoRules.TabStop = false;
        // 
        // btnCopy
        // 
        resources.ApplyResources(this.btnCopy, "btnCopy");
        this.btnCopy.Name = "btnCopy";
        this.btnCopy.UseVisualStyleBackColor = true;
        this.btnCopy.Click += new System.EventHandler(this.ButtonCopy_Click);
        // 
        // btnRemove
        // 
        resources.ApplyResources(this.btnRemove, "btnRemove");
        this.btnRemove.Name = "btnRemove";
        this.btnRemove.UseVisualStyleBackColor = true;
        this.btnRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
        // 
        // btnEdit
        // 
        resources.ApplyResources(this.btnEdit, "btnEdit");
        this.btnEdit.Name = "btnEdit";
        this.btnEdit.UseVisualStyleBackColor = true;
        this.btnEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
        // 
        // btnAdd
        // 
        resources.ApplyResources(this.btnAdd, "btnAdd");
        this.btnAdd.Name = "btnAdd";
        this.btnAdd.UseVisualStyleBackColor = true;
        this.btnAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
        // 
        // PackAndGoSettingControl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.gbPackAndGoRules);
        this.Name = "PackAndGoSettingControl";
        this.Load += new System.EventHandler(this.LoadControl);
        ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
        this.gbPackAndGoRules.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion
}
