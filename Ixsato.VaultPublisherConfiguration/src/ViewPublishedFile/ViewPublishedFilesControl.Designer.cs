namespace Ixsato.VaultPublisherConfiguration.ViewPublishedFile
{
    partial class ViewPublishedFilesControl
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

        #region Component Designer generierter Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewPublishedFilesControl));
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvPublishingModuleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPublishingConfigurationColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPublishedFilesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.chbAlsoShowUnpublished = new System.Windows.Forms.CheckBox();
            this.cmsDgvRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmOpenPublishedFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenFolder = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.cmsDgvRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgv
            // 
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvIconColumn,
            this.dgvPublishingModuleColumn,
            this.dgvPublishingConfigurationColumn,
            this.dgvPublishedFilesColumn});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridViewPublishedEntities_CellMouseDoubleClick);
            this.dgv.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
            this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridViewPublishedEntities_MouseDown);
            // 
            // dgvIconColumn
            // 
            this.dgvIconColumn.FillWeight = 10F;
            resources.ApplyResources(this.dgvIconColumn, "dgvIconColumn");
            this.dgvIconColumn.Name = "dgvIconColumn";
            this.dgvIconColumn.ReadOnly = true;
            this.dgvIconColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvPublishingModuleColumn
            // 
            this.dgvPublishingModuleColumn.FillWeight = 60F;
            resources.ApplyResources(this.dgvPublishingModuleColumn, "dgvPublishingModuleColumn");
            this.dgvPublishingModuleColumn.Name = "dgvPublishingModuleColumn";
            this.dgvPublishingModuleColumn.ReadOnly = true;
            // 
            // dgvPublishingConfigurationColumn
            // 
            this.dgvPublishingConfigurationColumn.FillWeight = 60F;
            resources.ApplyResources(this.dgvPublishingConfigurationColumn, "dgvPublishingConfigurationColumn");
            this.dgvPublishingConfigurationColumn.Name = "dgvPublishingConfigurationColumn";
            this.dgvPublishingConfigurationColumn.ReadOnly = true;
            // 
            // dgvPublishedFilesColumn
            // 
            this.dgvPublishedFilesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvPublishedFilesColumn.FillWeight = 80F;
            resources.ApplyResources(this.dgvPublishedFilesColumn, "dgvPublishedFilesColumn");
            this.dgvPublishedFilesColumn.Name = "dgvPublishedFilesColumn";
            this.dgvPublishedFilesColumn.ReadOnly = true;
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.dgv, 0, 0);
            this.tlpMain.Controls.Add(this.chbAlsoShowUnpublished, 0, 1);
            this.tlpMain.Name = "tlpMain";
            // 
            // chbAlsoShowUnpublished
            // 
            resources.ApplyResources(this.chbAlsoShowUnpublished, "chbAlsoShowUnpublished");
            this.chbAlsoShowUnpublished.Name = "chbAlsoShowUnpublished";
            this.chbAlsoShowUnpublished.UseVisualStyleBackColor = true;
            this.chbAlsoShowUnpublished.CheckedChanged += new System.EventHandler(this.CheckBoxAlsoShowUnpublishedFiles_CheckedChanged);
            // 
            // cmsDgvRow
            // 
            resources.ApplyResources(this.cmsDgvRow, "cmsDgvRow");
            this.cmsDgvRow.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsDgvRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpenPublishedFile,
            this.tsmOpenFolder});
            this.cmsDgvRow.Name = "cmsDgvRow";
            // 
            // tsmOpenPublishedFile
            // 
            this.tsmOpenPublishedFile.Name = "tsmOpenPublishedFile";
            resources.ApplyResources(this.tsmOpenPublishedFile, "tsmOpenPublishedFile");
            this.tsmOpenPublishedFile.Click += new System.EventHandler(this.ToolStripMenuOpenPublishedFile_Click);
            // 
            // tsmOpenFolder
            // 
            this.tsmOpenFolder.Name = "tsmOpenFolder";
            resources.ApplyResources(this.tsmOpenFolder, "tsmOpenFolder");
            this.tsmOpenFolder.Click += new System.EventHandler(this.ToolStripMenuOpenFolderInFileExplorer_Click);
            // 
            // ViewPublishedFilesControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "ViewPublishedFilesControl";
            this.Load += new System.EventHandler(this.LoadControl);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.cmsDgvRow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.ContextMenuStrip cmsDgvRow;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenPublishedFile;
        private System.Windows.Forms.CheckBox chbAlsoShowUnpublished;
        private System.Windows.Forms.ToolStripMenuItem tsmOpenFolder;
        private System.Windows.Forms.DataGridViewImageColumn dgvIconColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPublishingModuleColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPublishingConfigurationColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvPublishedFilesColumn;
    }
}
