using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

partial class TrainJobControl
{
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TrainJobControl));
        gbJobSettings = new GroupBox();
        numUpDownPriority = new NumericUpDown();
        lbPriority = new Label();
        tbJobName = new TextBox();
        lbJobName = new Label();
        gbJobParameters = new GroupBox();
        dgv = new DataGridView();
        dgvParamNameColumn = new DataGridViewTextBoxColumn();
        dgvParamValueColumn = new DataGridViewTextBoxColumn();
        tlpMain = new TableLayoutPanel();
        gbEnable = new GroupBox();
        chkContinueWithTargetEntity = new CheckBox();
        chbEnable = new CheckBox();
        gbJobSettings.SuspendLayout();
        ((ISupportInitialize)numUpDownPriority).BeginInit();
        gbJobParameters.SuspendLayout();
        ((ISupportInitialize)dgv).BeginInit();
        tlpMain.SuspendLayout();
        gbEnable.SuspendLayout();
        SuspendLayout();
        // 
        // gbJobSettings
        // 
        resources.ApplyResources(gbJobSettings, "gbJobSettings");
        gbJobSettings.Controls.Add(numUpDownPriority);
        gbJobSettings.Controls.Add(lbPriority);
        gbJobSettings.Controls.Add(tbJobName);
        gbJobSettings.Controls.Add(lbJobName);
        gbJobSettings.Name = "gbJobSettings";
        gbJobSettings.TabStop = false;
        // 
        // numUpDownPriority
        // 
        numUpDownPriority.BorderStyle = BorderStyle.FixedSingle;
        resources.ApplyResources(numUpDownPriority, "numUpDownPriority");
        numUpDownPriority.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
        numUpDownPriority.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
        numUpDownPriority.Name = "numUpDownPriority";
        numUpDownPriority.Value = new decimal(new int[] { 1, 0, 0, 0 });
        numUpDownPriority.ValueChanged += NumericUpDownPriority_ValueChanged;
        // 
        // lbPriority
        // 
        resources.ApplyResources(lbPriority, "lbPriority");
        lbPriority.Name = "lbPriority";
        // 
        // tbJobName
        // 
        resources.ApplyResources(tbJobName, "tbJobName");
        tbJobName.BorderStyle = BorderStyle.FixedSingle;
        tbJobName.Name = "tbJobName";
        tbJobName.TextChanged += TextBoxJobName_TextChanged;
        // 
        // lbJobName
        // 
        resources.ApplyResources(lbJobName, "lbJobName");
        lbJobName.Name = "lbJobName";
        // 
        // gbJobParameters
        // 
        gbJobParameters.Controls.Add(dgv);
        resources.ApplyResources(gbJobParameters, "gbJobParameters");
        gbJobParameters.Name = "gbJobParameters";
        gbJobParameters.TabStop = false;
        // 
        // dgv
        // 
        dgv.AllowUserToResizeRows = false;
        resources.ApplyResources(dgv, "dgv");
        dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        dgv.BackgroundColor = SystemColors.ButtonHighlight;
        dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgv.Columns.AddRange(new DataGridViewColumn[] { dgvParamNameColumn, dgvParamValueColumn });
        dgv.EditMode = DataGridViewEditMode.EditOnEnter;
        dgv.Name = "dgv";
        dgv.RowHeadersVisible = false;
        dgv.MouseDown += DataGridView_MouseDown;
        // 
        // dgvParamNameColumn
        // 
        resources.ApplyResources(dgvParamNameColumn, "dgvParamNameColumn");
        dgvParamNameColumn.Name = "dgvParamNameColumn";
        // 
        // dgvParamValueColumn
        // 
        resources.ApplyResources(dgvParamValueColumn, "dgvParamValueColumn");
        dgvParamValueColumn.Name = "dgvParamValueColumn";
        // 
        // tlpMain
        // 
        resources.ApplyResources(tlpMain, "tlpMain");
        tlpMain.Controls.Add(gbEnable, 0, 0);
        tlpMain.Controls.Add(gbJobSettings, 0, 1);
        tlpMain.Controls.Add(gbJobParameters, 0, 2);
        tlpMain.Name = "tlpMain";
        // 
        // gbEnable
        // 
        resources.ApplyResources(gbEnable, "gbEnable");
        gbEnable.Controls.Add(chkContinueWithTargetEntity);
        gbEnable.Controls.Add(chbEnable);
        gbEnable.Name = "gbEnable";
        gbEnable.TabStop = false;
        // 
        // chkContinueWithTargetEntity
        // 
        resources.ApplyResources(chkContinueWithTargetEntity, "chkContinueWithTargetEntity");
        chkContinueWithTargetEntity.Name = "chkContinueWithTargetEntity";
        chkContinueWithTargetEntity.UseVisualStyleBackColor = true;
        chkContinueWithTargetEntity.CheckedChanged += CheckContinueWithTargetEntity_CheckedChanged;
        // 
        // chbEnable
        // 
        resources.ApplyResources(chbEnable, "chbEnable");
        chbEnable.Name = "chbEnable";
        chbEnable.UseVisualStyleBackColor = true;
        chbEnable.CheckedChanged += CheckBoxEnable_CheckedChanged;
        // 
        // TrainJobControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(tlpMain);
        Name = "TrainJobControl";
        gbJobSettings.ResumeLayout(false);
        gbJobSettings.PerformLayout();
        ((ISupportInitialize)numUpDownPriority).EndInit();
        gbJobParameters.ResumeLayout(false);
        ((ISupportInitialize)dgv).EndInit();
        tlpMain.ResumeLayout(false);
        gbEnable.ResumeLayout(false);
        gbEnable.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private GroupBox gbJobSettings;
    private TextBox tbJobName;
    private Label lbJobName;
    private GroupBox gbJobParameters;
    private DataGridView dgv;
    private NumericUpDown numUpDownPriority;
    private Label lbPriority;
    private TableLayoutPanel tlpMain;
    private GroupBox gbEnable;
    private CheckBox chbEnable;
    private DataGridViewTextBoxColumn dgvParamNameColumn;
    private DataGridViewTextBoxColumn dgvParamValueColumn;
    private CheckBox chkContinueWithTargetEntity;
}
