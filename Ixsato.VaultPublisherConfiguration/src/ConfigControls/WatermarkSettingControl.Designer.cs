namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class WatermarkSettingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarkSettingControl));
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvEnableColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dgvWatermarkTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvWatermarkValueColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvWatermarkLocationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPaperFormatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gbCustomApplications = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbCustomApplications.SuspendLayout();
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
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvEnableColumn,
            this.dgvWatermarkTypeColumn,
            this.dgvWatermarkValueColumn,
            this.dgvWatermarkLocationColumn,
            this.dgvPaperFormatColumn});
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
            // dgvWatermarkTypeColumn
            // 
            resources.ApplyResources(this.dgvWatermarkTypeColumn, "dgvWatermarkTypeColumn");
            this.dgvWatermarkTypeColumn.Name = "dgvWatermarkTypeColumn";
            this.dgvWatermarkTypeColumn.ReadOnly = true;
            // 
            // dgvWatermarkValueColumn
            // 
            resources.ApplyResources(this.dgvWatermarkValueColumn, "dgvWatermarkValueColumn");
            this.dgvWatermarkValueColumn.Name = "dgvWatermarkValueColumn";
            this.dgvWatermarkValueColumn.ReadOnly = true;
            // 
            // dgvWatermarkLocationColumn
            // 
            resources.ApplyResources(this.dgvWatermarkLocationColumn, "dgvWatermarkLocationColumn");
            this.dgvWatermarkLocationColumn.Name = "dgvWatermarkLocationColumn";
            this.dgvWatermarkLocationColumn.ReadOnly = true;
            // 
            // dgvPaperFormatColumn
            // 
            resources.ApplyResources(this.dgvPaperFormatColumn, "dgvPaperFormatColumn");
            this.dgvPaperFormatColumn.Name = "dgvPaperFormatColumn";
            this.dgvPaperFormatColumn.ReadOnly = true;
            // 
            // gbCustomApplications
            // 
            resources.ApplyResources(this.gbCustomApplications, "gbCustomApplications");
            this.gbCustomApplications.Controls.Add(this.btnRemove);
            this.gbCustomApplications.Controls.Add(this.btnEdit);
            this.gbCustomApplications.Controls.Add(this.btnAdd);
            this.gbCustomApplications.Controls.Add(this.dgv);
            this.gbCustomApplications.Name = "gbCustomApplications";
            this.gbCustomApplications.TabStop = false;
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
            // WatermarkSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbCustomApplications);
            this.Name = "WatermarkSettingControl";
            this.Load += new System.EventHandler(this.LoadControl);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbCustomApplications.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.GroupBox gbCustomApplications;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dgvEnableColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWatermarkTypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWatermarkValueColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvWatermarkLocationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPaperFormatColumn;
    }
}
