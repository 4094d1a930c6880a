namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class JobPublishingControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JobPublishingControl));
            this.gbEntities = new System.Windows.Forms.GroupBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvEntityNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpPublishers = new System.Windows.Forms.TableLayoutPanel();
            this.gbEntities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEntities
            // 
            resources.ApplyResources(this.gbEntities, "gbEntities");
            this.gbEntities.Controls.Add(this.btnRemove);
            this.gbEntities.Controls.Add(this.dgv);
            this.gbEntities.Controls.Add(this.btnAdd);
            this.gbEntities.Name = "gbEntities";
            this.gbEntities.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvIconColumn,
            this.dgvEntityNameColumn});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.ShowCellErrors = false;
            this.dgv.ShowCellToolTips = false;
            this.dgv.ShowEditingIcon = false;
            this.dgv.ShowRowErrors = false;
            // 
            // dgvIconColumn
            // 
            this.dgvIconColumn.FillWeight = 25F;
            resources.ApplyResources(this.dgvIconColumn, "dgvIconColumn");
            this.dgvIconColumn.Name = "dgvIconColumn";
            this.dgvIconColumn.ReadOnly = true;
            // 
            // dgvEntityNameColumn
            // 
            this.dgvEntityNameColumn.FillWeight = 90.01644F;
            resources.ApplyResources(this.dgvEntityNameColumn, "dgvEntityNameColumn");
            this.dgvEntityNameColumn.Name = "dgvEntityNameColumn";
            this.dgvEntityNameColumn.ReadOnly = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbEntities, 0, 0);
            this.tlpMain.Controls.Add(this.tlpPublishers, 1, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpPublishers
            // 
            resources.ApplyResources(this.tlpPublishers, "tlpPublishers");
            this.tlpPublishers.Name = "tlpPublishers";
            // 
            // JobPublishingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "JobPublishingControl";
            this.gbEntities.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbEntities;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewImageColumn dgvIconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvEntityNameColumn;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpPublishers;
    }
}
