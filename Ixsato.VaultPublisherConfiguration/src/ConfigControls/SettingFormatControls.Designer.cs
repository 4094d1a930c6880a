namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class SettingFormatControls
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingFormatControls));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbFormatDefinition = new System.Windows.Forms.GroupBox();
            this.lbAxisY = new System.Windows.Forms.Label();
            this.lbAxisX = new System.Windows.Forms.Label();
            this.nudAxisY = new System.Windows.Forms.NumericUpDown();
            this.nudAxisX = new System.Windows.Forms.NumericUpDown();
            this.lbFormatName = new System.Windows.Forms.Label();
            this.btnReplace = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tbFormatName = new System.Windows.Forms.TextBox();
            this.gbListOfFormats = new System.Windows.Forms.GroupBox();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvFormatColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvMeasuringUnitsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAxisXColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAxisYColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRemove = new System.Windows.Forms.Button();
            this.gbMeasuringUnits = new System.Windows.Forms.GroupBox();
            this.tlpMeasuringUnits = new System.Windows.Forms.TableLayoutPanel();
            this.rbMillimeters = new System.Windows.Forms.RadioButton();
            this.rbInch = new System.Windows.Forms.RadioButton();
            this.tlpMain.SuspendLayout();
            this.gbFormatDefinition.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAxisY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAxisX)).BeginInit();
            this.gbListOfFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.gbMeasuringUnits.SuspendLayout();
            this.tlpMeasuringUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbFormatDefinition, 0, 1);
            this.tlpMain.Controls.Add(this.gbListOfFormats, 0, 2);
            this.tlpMain.Controls.Add(this.gbMeasuringUnits, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // gbFormatDefinition
            // 
            resources.ApplyResources(this.gbFormatDefinition, "gbFormatDefinition");
            this.gbFormatDefinition.Controls.Add(this.lbAxisY);
            this.gbFormatDefinition.Controls.Add(this.lbAxisX);
            this.gbFormatDefinition.Controls.Add(this.nudAxisY);
            this.gbFormatDefinition.Controls.Add(this.nudAxisX);
            this.gbFormatDefinition.Controls.Add(this.lbFormatName);
            this.gbFormatDefinition.Controls.Add(this.btnReplace);
            this.gbFormatDefinition.Controls.Add(this.btnAdd);
            this.gbFormatDefinition.Controls.Add(this.tbFormatName);
            this.gbFormatDefinition.Name = "gbFormatDefinition";
            this.gbFormatDefinition.TabStop = false;
            // 
            // lbAxisY
            // 
            resources.ApplyResources(this.lbAxisY, "lbAxisY");
            this.lbAxisY.Name = "lbAxisY";
            // 
            // lbAxisX
            // 
            resources.ApplyResources(this.lbAxisX, "lbAxisX");
            this.lbAxisX.Name = "lbAxisX";
            // 
            // nudAxisY
            // 
            resources.ApplyResources(this.nudAxisY, "nudAxisY");
            this.nudAxisY.DecimalPlaces = 2;
            this.nudAxisY.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudAxisY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudAxisY.Name = "nudAxisY";
            this.nudAxisY.ValueChanged += new System.EventHandler(this.NumericUpDownAxisY_ValueChanged);
            // 
            // nudAxisX
            // 
            resources.ApplyResources(this.nudAxisX, "nudAxisX");
            this.nudAxisX.DecimalPlaces = 2;
            this.nudAxisX.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudAxisX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudAxisX.Name = "nudAxisX";
            this.nudAxisX.ValueChanged += new System.EventHandler(this.NumericUpDownAxisX_ValueChanged);
            // 
            // lbFormatName
            // 
            resources.ApplyResources(this.lbFormatName, "lbFormatName");
            this.lbFormatName.Name = "lbFormatName";
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.UseVisualStyleBackColor = true;
            this.btnReplace.Click += new System.EventHandler(this.ButtonReplace_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
            // 
            // tbFormatName
            // 
            resources.ApplyResources(this.tbFormatName, "tbFormatName");
            this.tbFormatName.Name = "tbFormatName";
            this.tbFormatName.TextChanged += new System.EventHandler(this.TextBoxFormatName_TextChanged);
            // 
            // gbListOfFormats
            // 
            resources.ApplyResources(this.gbListOfFormats, "gbListOfFormats");
            this.gbListOfFormats.Controls.Add(this.dgv);
            this.gbListOfFormats.Controls.Add(this.btnRemove);
            this.gbListOfFormats.Name = "gbListOfFormats";
            this.gbListOfFormats.TabStop = false;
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
            this.dgvFormatColumn,
            this.dgvMeasuringUnitsColumn,
            this.dgvAxisXColumn,
            this.dgvAxisYColumn});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.DataGridView_RowsAdded);
            this.dgv.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.DataGridView_RowsRemoved);
            this.dgv.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
            this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseDown);
            // 
            // dgvFormatColumn
            // 
            resources.ApplyResources(this.dgvFormatColumn, "dgvFormatColumn");
            this.dgvFormatColumn.Name = "dgvFormatColumn";
            this.dgvFormatColumn.ReadOnly = true;
            // 
            // dgvMeasuringUnitsColumn
            // 
            resources.ApplyResources(this.dgvMeasuringUnitsColumn, "dgvMeasuringUnitsColumn");
            this.dgvMeasuringUnitsColumn.Name = "dgvMeasuringUnitsColumn";
            this.dgvMeasuringUnitsColumn.ReadOnly = true;
            // 
            // dgvAxisXColumn
            // 
            this.dgvAxisXColumn.FillWeight = 50F;
            resources.ApplyResources(this.dgvAxisXColumn, "dgvAxisXColumn");
            this.dgvAxisXColumn.Name = "dgvAxisXColumn";
            this.dgvAxisXColumn.ReadOnly = true;
            // 
            // dgvAxisYColumn
            // 
            this.dgvAxisYColumn.FillWeight = 50F;
            resources.ApplyResources(this.dgvAxisYColumn, "dgvAxisYColumn");
            this.dgvAxisYColumn.Name = "dgvAxisYColumn";
            this.dgvAxisYColumn.ReadOnly = true;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.ButtonRemove_Click);
            // 
            // gbMeasuringUnits
            // 
            resources.ApplyResources(this.gbMeasuringUnits, "gbMeasuringUnits");
            this.gbMeasuringUnits.Controls.Add(this.tlpMeasuringUnits);
            this.gbMeasuringUnits.Name = "gbMeasuringUnits";
            this.gbMeasuringUnits.TabStop = false;
            // 
            // tlpMeasuringUnits
            // 
            resources.ApplyResources(this.tlpMeasuringUnits, "tlpMeasuringUnits");
            this.tlpMeasuringUnits.Controls.Add(this.rbMillimeters, 1, 0);
            this.tlpMeasuringUnits.Controls.Add(this.rbInch, 2, 0);
            this.tlpMeasuringUnits.Name = "tlpMeasuringUnits";
            // 
            // rbMillimeters
            // 
            resources.ApplyResources(this.rbMillimeters, "rbMillimeters");
            this.rbMillimeters.Name = "rbMillimeters";
            this.rbMillimeters.TabStop = true;
            this.rbMillimeters.UseVisualStyleBackColor = true;
            this.rbMillimeters.CheckedChanged += new System.EventHandler(this.RadioButtonMillimeters_CheckedChanged);
            // 
            // rbInch
            // 
            resources.ApplyResources(this.rbInch, "rbInch");
            this.rbInch.Name = "rbInch";
            this.rbInch.TabStop = true;
            this.rbInch.UseVisualStyleBackColor = true;
            this.rbInch.CheckedChanged += new System.EventHandler(this.RadioButtonInch_CheckedChanged);
            // 
            // SettingFormatControls
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "SettingFormatControls";
            this.Load += new System.EventHandler(this.LoadControl);
            this.tlpMain.ResumeLayout(false);
            this.gbFormatDefinition.ResumeLayout(false);
            this.gbFormatDefinition.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAxisY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudAxisX)).EndInit();
            this.gbListOfFormats.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.gbMeasuringUnits.ResumeLayout(false);
            this.tlpMeasuringUnits.ResumeLayout(false);
            this.tlpMeasuringUnits.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.GroupBox gbFormatDefinition;
        private System.Windows.Forms.GroupBox gbListOfFormats;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox tbFormatName;
        private System.Windows.Forms.Label lbFormatName;
        private System.Windows.Forms.Label lbAxisX;
        private System.Windows.Forms.NumericUpDown nudAxisX;
        private System.Windows.Forms.Label lbAxisY;
        private System.Windows.Forms.NumericUpDown nudAxisY;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.GroupBox gbMeasuringUnits;
        private System.Windows.Forms.TableLayoutPanel tlpMeasuringUnits;
        private System.Windows.Forms.RadioButton rbMillimeters;
        private System.Windows.Forms.RadioButton rbInch;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvFormatColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvMeasuringUnitsColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvAxisXColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvAxisYColumn;
        private System.Windows.Forms.Button btnReplace;
    }
}
