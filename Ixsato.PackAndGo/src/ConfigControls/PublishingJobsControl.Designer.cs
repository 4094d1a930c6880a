namespace Ixsato.PackAndGo.ConfigControls
{
    partial class PublishingJobsControl
    {
        private System.ComponentModel.IContainer components;

        //  UserControl überschreibt den Löschvorgang, um Komponenten zu bereinigen.
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishingJobsControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            dgv = new System.Windows.Forms.DataGridView();
            dgvCheckColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            dgvEntityNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvJobNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            cmsDgvRow = new System.Windows.Forms.ContextMenuStrip(components);
            cmsSelectAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            cmsCheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            cmsUncheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            cmsRemoveSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
            cmsDgvRow.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(dgv, 0, 1);
            tlpMain.Name = "tlpMain";
            // 
            // dgv
            // 
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.BackgroundColor = System.Drawing.Color.White;
            resources.ApplyResources(dgv, "dgv");
            dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvCheckColumn, dgvIconColumn, dgvEntityNameColumn, dgvJobNameColumn });
            dgv.Name = "dgv";
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            dgv.CellContentClick += DataGridView_CellContentClick;
            dgv.CellMouseDoubleClick += DataGridView_CellMouseDoubleClick;
            dgv.SelectionChanged += DataGridView_SelectionChanged;
            dgv.MouseDown += DataGridView_MouseDown;
            // 
            // dgvCheckColumn
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgvCheckColumn.DefaultCellStyle = dataGridViewCellStyle1;
            dgvCheckColumn.FillWeight = 10F;
            resources.ApplyResources(dgvCheckColumn, "dgvCheckColumn");
            dgvCheckColumn.Name = "dgvCheckColumn";
            dgvCheckColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dgvIconColumn
            // 
            dgvIconColumn.FillWeight = 10F;
            resources.ApplyResources(dgvIconColumn, "dgvIconColumn");
            dgvIconColumn.Name = "dgvIconColumn";
            dgvIconColumn.ReadOnly = true;
            dgvIconColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvEntityNameColumn
            // 
            dgvEntityNameColumn.FillWeight = 50F;
            resources.ApplyResources(dgvEntityNameColumn, "dgvEntityNameColumn");
            dgvEntityNameColumn.Name = "dgvEntityNameColumn";
            dgvEntityNameColumn.ReadOnly = true;
            // 
            // dgvJobNameColumn
            // 
            dgvJobNameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dgvJobNameColumn.FillWeight = 147.9368F;
            resources.ApplyResources(dgvJobNameColumn, "dgvJobNameColumn");
            dgvJobNameColumn.Name = "dgvJobNameColumn";
            dgvJobNameColumn.ReadOnly = true;
            // 
            // cmsDgvRow
            // 
            resources.ApplyResources(cmsDgvRow, "cmsDgvRow");
            cmsDgvRow.ImageScalingSize = new System.Drawing.Size(20, 20);
            cmsDgvRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { cmsSelectAllEntities, cmsCheckSelectedEntities, cmsUncheckSelectedEntities, cmsRemoveSelectedEntities });
            cmsDgvRow.Name = "cmsDgvRow";
            // 
            // cmsSelectAllEntities
            // 
            cmsSelectAllEntities.Name = "cmsSelectAllEntities";
            resources.ApplyResources(cmsSelectAllEntities, "cmsSelectAllEntities");
            cmsSelectAllEntities.Click += ToolStripMenuSelectAll_Click;
            // 
            // cmsCheckSelectedEntities
            // 
            cmsCheckSelectedEntities.Name = "cmsCheckSelectedEntities";
            resources.ApplyResources(cmsCheckSelectedEntities, "cmsCheckSelectedEntities");
            cmsCheckSelectedEntities.Click += ToolStripCheckSelectedEntities_Click;
            // 
            // cmsUncheckSelectedEntities
            // 
            cmsUncheckSelectedEntities.Name = "cmsUncheckSelectedEntities";
            resources.ApplyResources(cmsUncheckSelectedEntities, "cmsUncheckSelectedEntities");
            cmsUncheckSelectedEntities.Click += ToolStripUncheckSelectedEntities_Click;
            // 
            // cmsRemoveSelectedEntities
            // 
            cmsRemoveSelectedEntities.Name = "cmsRemoveSelectedEntities";
            resources.ApplyResources(cmsRemoveSelectedEntities, "cmsRemoveSelectedEntities");
            cmsRemoveSelectedEntities.Click += ToolStripRemoveSelectedEntities_Click;
            // 
            // PublishingJobsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "PublishingJobsControl";
            Load += LoadControl;
            tlpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
            cmsDgvRow.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvCheckColumn;
        private System.Windows.Forms.DataGridViewImageColumn dgvIconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEntityNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvJobNameColumn;
        private System.Windows.Forms.ContextMenuStrip cmsDgvRow;
        private System.Windows.Forms.ToolStripMenuItem cmsSelectAllEntities;
        private System.Windows.Forms.ToolStripMenuItem cmsCheckSelectedEntities;
        private System.Windows.Forms.ToolStripMenuItem cmsUncheckSelectedEntities;
        private System.Windows.Forms.ToolStripMenuItem cmsRemoveSelectedEntities;
    }
}
