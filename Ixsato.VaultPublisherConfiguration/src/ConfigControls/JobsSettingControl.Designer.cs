namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class JobsSettingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobsSettingControl));
            this.gbJobs = new System.Windows.Forms.GroupBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvJobRunningColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvJobNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPriorityColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbJobs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // gbJobs
            // 
            resources.ApplyResources(this.gbJobs, "gbJobs");
            this.gbJobs.Controls.Add(this.dgv);
            this.gbJobs.Name = "gbJobs";
            this.gbJobs.TabStop = false;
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
            this.dgvJobRunningColumn,
            this.dgvJobNameColumn,
            this.dgvPriorityColumn});
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseDown);
            // 
            // dgvJobRunningColumn
            // 
            this.dgvJobRunningColumn.FillWeight = 25.88832F;
            resources.ApplyResources(this.dgvJobRunningColumn, "dgvJobRunningColumn");
            this.dgvJobRunningColumn.Name = "dgvJobRunningColumn";
            this.dgvJobRunningColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvJobRunningColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvJobNameColumn
            // 
            this.dgvJobNameColumn.FillWeight = 107.5351F;
            resources.ApplyResources(this.dgvJobNameColumn, "dgvJobNameColumn");
            this.dgvJobNameColumn.Name = "dgvJobNameColumn";
            this.dgvJobNameColumn.ReadOnly = true;
            // 
            // dgvPriorityColumn
            // 
            this.dgvPriorityColumn.FillWeight = 36.57656F;
            resources.ApplyResources(this.dgvPriorityColumn, "dgvPriorityColumn");
            this.dgvPriorityColumn.Name = "dgvPriorityColumn";
            // 
            // JobsSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbJobs);
            this.Name = "JobsSettingControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.gbJobs.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbJobs;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvJobRunningColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvJobNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPriorityColumn;
    }
}
