/*
 * Displays entity names and result messages in a grid, one row per result item, with each row
 * colored by result kind and an optional info line above the grid. Everything is built once in the
 * constructor: the layout, the optional label, row sizing, then the rows. Nothing is saved back,
 * since GetValues returns null and UpdateValuesBySaveConfig does nothing.
 */
using System;
using System.Collections.Generic;

using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

public partial class ResultsControl : BaseConfigControl
{
    public ResultsControl(PublisherConfigurationCore vpcCore, List<ResultItem> resultItems, string infoText = "")
        : base(vpcCore)
    {
        ResultItems = resultItems;
        InfoText = infoText;

        // Items and info text are stored first because InitializeComponents reads both.
        InitializeComponents();
    }
    private void InitializeComponents()
    {
        try
        {
            InitializeComponent();
            DisplayName = Resources.Results;
            BaseControl = this;

            // When info text is given, the label gets a new top row whose fixed height is the
            // label's own height plus 10. Each existing control moves down one row, so the grid at
            // row 0 ends up in row 1. The row count grows by one before the label is placed at row
            // 0.
            if (!string.IsNullOrWhiteSpace(InfoText))
            {
                global::System.Windows.Forms.Label labelinfo = new()
                {
                    Text = InfoText,
                    Dock = global::System.Windows.Forms.DockStyle.Fill
                };
                tlpMain.RowStyles.Insert(0, new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, labelinfo.Height + 10));
                foreach (global::System.Windows.Forms.Control c in tlpMain.Controls)
                    tlpMain.SetRow(c, tlpMain.GetPositionFromControl(c).Row + 1);
                tlpMain.RowCount++;
                tlpMain.Controls.Add(labelinfo, 0, 0);
            }
            // Rows size to their content and text wraps, so long messages span several lines
            // instead of being cut off.
            dgv.AutoSizeRowsMode = global::System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            dgv.RowsDefaultCellStyle.WrapMode = global::System.Windows.Forms.DataGridViewTriState.True;

            AddRows();
            SetTextAndIconsInControl();
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
        }
    }
    private void AddRows()
    {
        try
        {
            // A null list adds nothing. An exception thrown by AddRow ends ForEach, so items after
            // the failing one get no row, and the error is shown in a message box.
            ResultItems?.ForEach(AddRow);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveSonfigurationInThe,
                                                                                   GetType().Name,
                                                                                   global::System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                                                                   DisplayName,
                                                                                   ex.Message), DisplayName);
        }
    }
    private void AddRow(ResultItem ri)
    {
        try
        {
            // A null item is skipped and gets no row.
            if (ri is null)
                return;

            global::System.Windows.Forms.DataGridViewRow row = new()
            {
                Height = VPCCore.Utils.DataGridRowHeight,
                Tag = ri
            };

            _ = row.Cells.Add(new global::System.Windows.Forms.DataGridViewTextBoxCell());
            _ = row.Cells.Add(new global::System.Windows.Forms.DataGridViewTextBoxCell());

            row.Cells[dgvNameColumn.Index].Value = ri.EntityName;
            row.Cells[dgvResultColumn.Index].Value = ri.Message;

            // The row color comes from the result kind; see GetBackGroundColor.
            row.DefaultCellStyle.BackColor = GetBackGroundColor(ri.Result);

            _ = dgv.Rows.Add(row);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.AddNewRowError, GetType().Name, global::System.Reflection.MethodBase.GetCurrentMethod()!.Name, ex.Message));
        }
    }
    /// <summary>
    /// Info, Warning and Error map to colors from VPCCore.Utils. Any other value falls back to the
    /// grid's background color, which the designer sets to white.
    /// </summary>
    private global::System.Drawing.Color GetBackGroundColor(Enums.Result riResult) => riResult switch
    {
        Results.Info => VPCCore.Utils.DataGridViewRowInfo,
        Results.Warning => VPCCore.Utils.DataGridViewRowWarning,
        Results.Error => VPCCore.Utils.DataGridViewRowErrorBackgroundColor,
        _ => dgv.BackgroundColor,
    };
    private void LoadControl(object? sender, EventArgs e)
    {
        // Clearing on load means no row appears selected when the control first shows.
        try
        { dgv.ClearSelection(); }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName);
        }
    }
    /// <summary>
    /// Bound in the designer to double clicks on cell content; it does nothing.
    /// </summary>
    private void DataGridView_PublishingSettings_CellContentDoubleClick(object sender, global::System.Windows.Forms.DataGridViewCellEventArgs e) { }
    private void DataGridView_MouseDown(object sender, global::System.Windows.Forms.MouseEventArgs e)
    {
        try
        {
            // Clicks outside a cell clear the selection. With MultiSelect off and full-row
            // selection, at most one row is selected at a time.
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
    /// <summary>
    /// These results are for display only: there is no saved config to reload and no value to
    /// return.
    /// </summary>
    public sealed override void UpdateValuesBySaveConfig() { return; }
    public sealed override object? GetValues() => null;
    /// <summary>
    /// Has no effect; InitializeComponents calls it after the rows are added.
    /// </summary>
    private void SetTextAndIconsInControl() { return; }
    /// <summary>
    /// Fixed size of 500 by 370 reported for this control.
    /// </summary>
    public sealed override global::System.Drawing.Size GetControlSize() => new(500, 370);

    /// <summary>
    /// Text for the optional label above the grid. It is read only during construction, so setting
    /// it later changes nothing on screen.
    /// </summary>
    public string InfoText { get; set; }
}
