namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

partial class ResultsControl
{
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultsControl));
        tlpMain = new System.Windows.Forms.TableLayoutPanel();
        dgv = new System.Windows.Forms.DataGridView();
        dgvNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        dgvResultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        tlpMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
        SuspendLayout();
        // 
        // tlpMain
        // 
        resources.ApplyResources(tlpMain, "tlpMain");
        tlpMain.Controls.Add(dgv, 0, 0);
        tlpMain.Name = "tlpMain";
        // 
        // dgv
        // 
        resources.ApplyResources(dgv, "dgv");
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.AllowUserToResizeRows = false;
        dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        dgv.BackgroundColor = System.Drawing.Color.White;
        dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvNameColumn, dgvResultColumn });
        dgv.MultiSelect = false;
        dgv.Name = "dgv";
        dgv.RowHeadersVisible = false;
        dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        dgv.ShowCellErrors = false;
        dgv.ShowCellToolTips = false;
        dgv.ShowEditingIcon = false;
        dgv.ShowRowErrors = false;
        dgv.CellContentDoubleClick += DataGridView_PublishingSettings_CellContentDoubleClick;
        dgv.MouseDown += DataGridView_MouseDown;
        // 
        // dgvNameColumn
        // 
        dgvNameColumn.FillWeight = 30F;
        resources.ApplyResources(dgvNameColumn, "dgvNameColumn");
        dgvNameColumn.Name = "dgvNameColumn";
        dgvNameColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        // 
        // dgvResultColumn
        // 
        dgvResultColumn.FillWeight = 90.01644F;
        resources.ApplyResources(dgvResultColumn, "dgvResultColumn");
        dgvResultColumn.Name = "dgvResultColumn";
        dgvResultColumn.ReadOnly = true;
        // 
        // ResultsControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(tlpMain);
        Name = "ResultsControl";
        Load += LoadControl;
        tlpMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.DataGridView dgv;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvNameColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn dgvResultColumn;
}
