/*
 * Shows replacement pairs, each an old value and a new value, in a two-column grid and returns the
 * edited pairs as a new list. The constructor stores the given list, builds the grid, then adds
 * one row per item. GetValues later reads the grid cells, not that list, so edits reach the caller
 * only through the returned list. Clicks outside any cell clear the selection, and rows added
 * later get the same height as the rows built here.
 */
using System;
using System.Collections.Generic;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

public partial class ReplaceControl : BaseConfigControl
{
    public ReplaceControl(PublisherConfigurationCore vpcCore, List<ReplaceItem> config)
        : base(vpcCore)
    {
        Config = config;

        // The grid and its columns must exist before UpdateValuesBySaveConfig runs, because AddRow
        // places values by column index.
        InitializeComponents();

        UpdateValuesBySaveConfig();
    }
    /// <summary>
    /// If building the layout fails, a message box is shown instead of an exception, so the
    /// constructor still goes on to fill the rows.
    /// </summary>
    private void InitializeComponents()
    {
        try
        {
            InitializeComponent();
            DisplayName = Resources.ReplaceSettings;
            BaseControl = this;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
        }
    }
    public sealed override void UpdateValuesBySaveConfig()
    {
        try
        {
            // A null list leaves the grid empty. Each call appends rows and never clears the
            // existing ones. An exception from AddRow ends the loop, so items after the failing
            // one get no row, and the error is shown in a message box rather than rethrown.
            if (Config is null)
                return;

            foreach (ReplaceItem ri in Config)
                AddRow(ri);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig,
                                                       GetType().Name,
                                                       global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                       DisplayName,
                                                       ex.Message));
        }
    }
    private void AddRow(ReplaceItem ri)
    {
        try
        {
            // The row keeps its source item in Tag; editing the cells does not change that item.
            global::System.Windows.Forms.DataGridViewRow row = new()
            {
                Height = VPCCore.Utils.DataGridRowHeight,
                Tag = ri
            };

            // Two cells are added first so the row matches the two grid columns before values are
            // set by column index.
            _ = row.Cells.Add(new global::System.Windows.Forms.DataGridViewTextBoxCell());
            _ = row.Cells.Add(new global::System.Windows.Forms.DataGridViewTextBoxCell());

            row.Cells[dgvOldValueColumn.Index].Value = ri.OldValue;
            row.Cells[dgvNewValueColumn.Index].Value = ri.NewValue;

            _ = dgv.Rows.Add(row);
            // Clearing the selection after each add keeps a freshly filled grid from showing a
            // selected cell.
            dgv.ClearSelection();
        }
        catch (Exception ex)
        {
            // Failures are wrapped and rethrown, so the caller decides how to report them.
            throw new Exception(string.Format(Resources.CannotAddReplaceDefinitionRows,
                                                          GetType().Name,
                                                    global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                              ex.Message));
        }
    }
    private void RowsAdded_dgvReplace(object? sender, global::System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
    {
        try
        {
            // Sets the height of the row at e.RowIndex, so rows the grid adds itself, such as rows
            // the user types in, match the height AddRow uses.
            dgv.Rows[e.RowIndex].Height = VPCCore.Utils.DataGridRowHeight;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format("{0}/{1}: {2}", GetType().Name, global::System.Reflection.MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }
    private void DataGridView_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            // A press on a header or on empty grid area, anything other than a cell, drops the
            // current selection.
            if (dgv.HitTest(e.X, e.Y).Type != global::System.Windows.Forms.DataGridViewHitTestType.Cell)
                dgv.ClearSelection();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows,
                                                                      GetType().Name,
                                                global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                    ex.Message), DisplayName);
        }
    }
    public sealed override bool ValidateValues()
    {
        try
        {
            // No checks are made; any grid content counts as valid.
            return true;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorEuringValidationValues,
                                                                         GetType().Name,
                                                                           global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                           DisplayName,
                                                                             ex.Message));
        }
    }
    /// <summary>
    /// Fixed size of 400 by 300 reported for this control.
    /// </summary>
    public sealed override global::System.Drawing.Size GetControlSize() => new(400, 300);

    public sealed override object? GetValues()
    {
        try
        {
            return GetReplaces();
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.UnableGettingValuesFrom,
                                                                        GetType().Name,
                                                                        global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                        DisplayName,
                                                                        ex.Message));
        }
    }
    /// <summary>
    /// Builds new ReplaceItem objects from the cell contents, in grid order. A row is taken only
    /// when both cells hold a value. A row with either cell null, such as the blank entry row at
    /// the bottom, is left out. Values pass through ToString, so a non-string cell value becomes
    /// its text.
    /// </summary>
    private List<ReplaceItem> GetReplaces()
    {
        List<ReplaceItem> replaces = [];
        try
        {
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                if (dgv.Rows[i].Cells[dgvOldValueColumn.Index].Value != null &&
                    dgv.Rows[i].Cells[dgvNewValueColumn.Index].Value != null)
                {
                    ReplaceItem ri = new("", "")
                    {
                        OldValue = dgv.Rows[i].Cells[dgvOldValueColumn.Index].Value.ToString()!,
                        NewValue = dgv.Rows[i].Cells[dgvNewValueColumn.Index].Value.ToString()!
                    };
                    replaces.Add(ri);
                }
            }
            return replaces;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.CannotGetReplaceItem,
                                                                     GetType().Name,
                                                                     global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                     ex.Message));
        }
    }
    /// <summary>
    /// Saved list passed to the constructor; it is read only to fill the grid and never written
    /// back.
    /// </summary>
    private List<ReplaceItem> Config { get; }
}
