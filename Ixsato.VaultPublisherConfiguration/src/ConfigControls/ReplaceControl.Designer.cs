namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

partial class ReplaceControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReplaceControl));
            dgv = new System.Windows.Forms.DataGridView();
            dgvOldValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvNewValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            toolTip = new System.Windows.Forms.ToolTip(components);
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // dgv
            // 
            resources.ApplyResources(dgv, "dgv");
            dgv.AllowUserToResizeColumns = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = System.Drawing.Color.White;
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvOldValueColumn, dgvNewValueColumn });
            dgv.Name = "dgv";
            dgv.RowHeadersVisible = false;
            dgv.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            toolTip.SetToolTip(dgv, resources.GetString("dgv.ToolTip"));
            dgv.RowsAdded += RowsAdded_dgvReplace;
            dgv.MouseDown += DataGridView_MouseDown;
            // 
            // dgvOldValueColumn
            // 
            resources.ApplyResources(dgvOldValueColumn, "dgvOldValueColumn");
            dgvOldValueColumn.Name = "dgvOldValueColumn";
            // 
            // dgvNewValueColumn
            // 
            resources.ApplyResources(dgvNewValueColumn, "dgvNewValueColumn");
            dgvNewValueColumn.Name = "dgvNewValueColumn";
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(dgv, 0, 0);
            tlpMain.Name = "tlpMain";
            toolTip.SetToolTip(tlpMain, resources.GetString("tlpMain.ToolTip"));
            // 
            // ReplaceControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "ReplaceControl";
            toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
    }

    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvOldValueColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvNewValueColumn;

    #endregion
}
