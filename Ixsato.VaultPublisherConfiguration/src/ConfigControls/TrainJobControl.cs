/*
 * Edits one train job by copying a saved TrainJobItem into the working CustomJob and keeping it in
 * step with the checkboxes, name box and priority spinner through their change handlers.
 * Parameters are shown as grid rows whose Tag holds the TrainJobParam, so GetJobParams can tell
 * loaded rows from rows typed in by the user. Errors in the change handlers are shown in message
 * boxes. Errors while building rows, validating or reading values are rethrown, wrapped with the
 * type and method name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using VPCCore = Ixsato.VaultPublisherConfiguration;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

public partial class TrainJobControl : BaseConfigControl
{
    private IContainer components;

    /// <summary>
    /// The saved item passed to the constructor. It is read only by UpdateValuesBySaveConfig, and
    /// when it is null the control starts from an empty CustomJob.
    /// </summary>
    private TrainJobItem Config { get; }

    /// <summary>
    /// The working copy that every handler writes into. GetValues returns this same instance, so
    /// later edits in the control still change the returned object.
    /// </summary>
    private TrainJobItem CustomJob { get; set; }

    private List<ParameterItem> BasePostProcessJobParams { get; set; }

    /// <summary>
    /// Holds the reason the last ValidateValues call failed, or an empty string when it passed.
    /// </summary>
    private string ResultMessage { get; set; }

    public TrainJobControl(PublisherConfigurationCore vpcCore, TrainJobItem config, EntityClassIds entityClassId)
        : base(vpcCore)
    {
        // EntityClassId must be assigned before InitializeComponents runs, because that method
        // uses it to decide whether the continue checkbox is shown.
        Config = config;
        EntityClassId = entityClassId;
        InitializeComponents();
        UpdateValuesBySaveConfig();
    }

    private void InitializeComponents()
    {
        try
        {
            // CustomJob is created only after the designer code, so a change handler firing during
            // designer setup would hit a null CustomJob and end in the error box.
            InitializeComponent();
            DisplayName = Resources.CustomJobSettings;
            BaseControl = this;
            CustomJob = new TrainJobItem();
            numUpDownPriority.Minimum = Decimal.One;
            numUpDownPriority.Maximum = new Decimal(999);
            numUpDownPriority.Value = Decimal.One;
            // For entity classes other than File the checkbox is hidden, but
            // UpdateValuesBySaveConfig still sets it, so the saved flag still reaches CustomJob
            // through its handler.
            chkContinueWithTargetEntity.Enabled = EntityClassId == EntityClassIds.File;
            chkContinueWithTargetEntity.Visible = EntityClassId == EntityClassIds.File;
            // Internal parameter rows go only into the grid, not into CustomJob.Parameters. If one
            // row fails, the remaining rows are skipped and the error is shown.
            PublishersKeyWords.GetCustomJobInternalParameters().ForEach(AddCustomParameterJobRow);
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(ex.Message);
        }
    }

    public sealed override void UpdateValuesBySaveConfig()
    {
        try
        {
            if (Config == null)
            {
                return;
            }

            // Id has no control, so it is copied directly. Enable and the checkbox-driven values
            // also arrive through their handlers, which write the same values again.
            CustomJob.Id = Config.Id;
            CustomJob.Enable = Config.Enable;
            CustomJob.Priority = Config.Priority;
            chbEnable.Checked = Config.Enable;
            chkContinueWithTargetEntity.Checked = Config.ContinueWithTargetEntity;
            tbJobName.Text = Config.Name;
            // Meant to run once per load, because a second call would duplicate the rows both in
            // the grid and in CustomJob.Parameters.
            AddCustomJobParametersRows(Config.Parameters);
            // A saved priority outside 1–999 makes NumericUpDown throw. The catch below then
            // reports it; the parameter rows are already loaded and CustomJob keeps that priority.
            numUpDownPriority.Value = (decimal)Config.Priority;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.CommonControls_UpdateValuesBySaveConfig,
                GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
        }
    }

    private void LoadControl(object sender, EventArgs e)
    {
        // SetTextInControl does nothing, so this catch only guards against future content. Any
        // error is shown with DisplayName as the caption.
        try { SetTextInControl(); }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message),
                DisplayName);
        }
    }

    private void CheckBoxEnable_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            CustomJob.Enable = chbEnable.Checked;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.ErrorDuringChangeValue,
                GetType().Name, MethodBase.GetCurrentMethod().Name, chbEnable.Name, ex.Message));
        }
    }

    private void CheckContinueWithTargetEntity_CheckedChanged(object sender, EventArgs e)
    {
        try
        {
            CustomJob.ContinueWithTargetEntity = chkContinueWithTargetEntity.Checked;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.TrainJobControl_ContinueWithTargetEntityConfiguration,
                GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    private void TextBoxJobName_TextChanged(object sender, EventArgs e)
    {
        try
        {
            CustomJob.Name = tbJobName.Text;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.ErrorDuringChangeValue,
                GetType().Name, MethodBase.GetCurrentMethod().Name, lbJobName.Text, ex.Message));
        }
    }

    private void NumericUpDownPriority_ValueChanged(object sender, EventArgs e)
    {
        try
        {
            CustomJob.Priority = (int)numUpDownPriority.Value;
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.ErrorDuringChangeValue,
                GetType().Name, MethodBase.GetCurrentMethod().Name, lbPriority.Text, ex.Message));
        }
    }

    private void DataGridView_MouseDown(object sender, MouseEventArgs e)
    {
        try
        {
            var hitTest = dgv.HitTest(e.X, e.Y);
            // A click on a header or on empty grid space clears the selection. A click on a cell
            // leaves selection handling to the grid.
            if (hitTest.Type != DataGridViewHitTestType.Cell)
            {
                dgv.ClearSelection();
            }
        }
        catch (Exception ex)
        {
            Messages.ShowErrorMessageBox(string.Format(
                Resources.ErrorDuringUnselectRows, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message),
                DisplayName);
        }
    }

    private void AddCustomJobParametersRows(List<TrainJobParam> trainJobParams)
    {
        // A null list is ignored. Each parameter object becomes both a row's Tag and an entry of
        // CustomJob.Parameters, so trimming in GetJobParams writes into these same objects.
        trainJobParams?.ForEach(tp =>
        {
            AddCustomParameterJobRow(tp);
            CustomJob.Parameters.Add(tp);
        });
    }

    private void AddCustomParameterJobRow(TrainJobParam tjp)
    {
        try
        {
            var row = new DataGridViewRow { Height = VPCCore.Utils.DataGridRowHeight, Tag = tjp };
            row.Cells.Add(new DataGridViewTextBoxCell());
            row.Cells.Add(new DataGridViewTextBoxCell());

            row.Cells[dgvParamNameColumn.Index].Value = tjp.Name;
            row.Cells[dgvParamValueColumn.Index].Value = tjp.Value;

            // Base parameters are greyed and read-only, and GetJobParams leaves them out of the
            // result.
            if (tjp.BaseParameter)
            {
                row.DefaultCellStyle.BackColor = SystemColors.Control;
                row.DefaultCellStyle.ForeColor = SystemColors.WindowText;
                row.ReadOnly = true;
            }

            dgv.Rows.Add(row);
        }
        catch (Exception ex)
        {
            // The wrapped exception reaches the catch of InitializeComponents or
            // UpdateValuesBySaveConfig, which shows it.
            throw new Exception(string.Format(Resources.AddNewRowError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    public sealed override bool ValidateValues()
    {
        ResultMessage = string.Empty;
        try
        {
            // Checks stop at the first failure, so only one field turns pink at a time. The pink
            // is cleared only when both checks pass. For example, a saved priority of 1500 stays
            // in CustomJob, so this returns false with a message that shows 1500.
            if (string.IsNullOrWhiteSpace(CustomJob.Name))
            {
                ResultMessage = Resources.TheJobNameMustBeSpecified;
                tbJobName.BackColor = Color.Pink;
                return false;
            }

            if (CustomJob.Priority < 0 || CustomJob.Priority > 999)
            {
                ResultMessage += string.Format(Resources.PriorityMustBeBetween1And999NowPriorityIsSetToValue, CustomJob.Priority);
                numUpDownPriority.BackColor = Color.Pink;
                return false;
            }

            tbJobName.BackColor = SystemColors.Window;
            numUpDownPriority.BackColor = SystemColors.Window;

            return true;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorEuringValidationValues,
                GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    public sealed override object GetValues()
    {
        try
        {
            // If Name was never set, Trim throws here, and the failure is rethrown with
            // DisplayName in the message.
            CustomJob.Name = CustomJob.Name.Trim();
            // Replaces the loaded parameter list with one rebuilt from the grid, so rows the user
            // deleted or added are reflected.
            CustomJob.Parameters = GetJobParams();
            return CustomJob;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.UnableGettingValuesFrom, GetType().Name,
                MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
        }
    }

    private List<TrainJobParam> GetJobParams()
    {
        var pjps = new List<TrainJobParam>();
        try
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                // Rows with a null name or value are skipped, such as an untouched new-entry row
                // or a row with only one cell filled.
                if (row.Cells[dgvParamNameColumn.Index].Value == null ||
                    row.Cells[dgvParamValueColumn.Index].Value == null)
                {
                    continue;
                }

                if (row.Tag is TrainJobParam pjp)
                {
                    if (!pjp.BaseParameter)
                    {
                        pjp.Name = row.Cells[dgvParamNameColumn.Index].Value.ToString().Trim();
                        pjp.Value = row.Cells[dgvParamValueColumn.Index].Value.ToString().Trim();
                        pjps.Add(pjp);
                    }
                }
                else if (row.Tag == null) //new row added
                {
                    var newPjp = new TrainJobParam(
                        row.Cells[dgvParamNameColumn.Index].Value.ToString(),
                        "Custom parameter",
                        row.Cells[dgvParamValueColumn.Index].Value.ToString(),
                        false);
                    pjps.Add(newPjp);
                }
            }

            return pjps;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.UnableGettingParametersValues,
                GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    private void SetTextInControl()
    {
    }

    public sealed override Size GetControlSize()
    {
        // Fixed size the host uses for this control, 500 by 460 pixels, whatever the content.
        return new Size(500, 460);
    }
}
