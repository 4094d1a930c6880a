namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class WatermarksDefinitionControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarksDefinitionControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbWatermarkType = new System.Windows.Forms.GroupBox();
            this.lbWatermarkType = new System.Windows.Forms.Label();
            this.cbWatermarkType = new System.Windows.Forms.ComboBox();
            this.gbEnablePublishing = new System.Windows.Forms.GroupBox();
            this.chbEnable = new System.Windows.Forms.CheckBox();
            this.tlpMain.SuspendLayout();
            this.gbWatermarkType.SuspendLayout();
            this.gbEnablePublishing.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbWatermarkType, 0, 1);
            this.tlpMain.Controls.Add(this.gbEnablePublishing, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // gbWatermarkType
            // 
            resources.ApplyResources(this.gbWatermarkType, "gbWatermarkType");
            this.gbWatermarkType.Controls.Add(this.lbWatermarkType);
            this.gbWatermarkType.Controls.Add(this.cbWatermarkType);
            this.gbWatermarkType.Name = "gbWatermarkType";
            this.gbWatermarkType.TabStop = false;
            // 
            // lbWatermarkType
            // 
            resources.ApplyResources(this.lbWatermarkType, "lbWatermarkType");
            this.lbWatermarkType.Name = "lbWatermarkType";
            // 
            // cbWatermarkType
            // 
            resources.ApplyResources(this.cbWatermarkType, "cbWatermarkType");
            this.cbWatermarkType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWatermarkType.FormattingEnabled = true;
            this.cbWatermarkType.Name = "cbWatermarkType";
            this.cbWatermarkType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxWatermarkType_SelectedIndexChanged);
            // 
            // gbEnablePublishing
            // 
            resources.ApplyResources(this.gbEnablePublishing, "gbEnablePublishing");
            this.gbEnablePublishing.Controls.Add(this.chbEnable);
            this.gbEnablePublishing.Name = "gbEnablePublishing";
            this.gbEnablePublishing.TabStop = false;
            // 
            // chbEnable
            // 
            resources.ApplyResources(this.chbEnable, "chbEnable");
            this.chbEnable.Name = "chbEnable";
            this.chbEnable.UseVisualStyleBackColor = true;
            this.chbEnable.CheckedChanged += new System.EventHandler(this.CheckBoxEnable_CheckedChanged);
            // 
            // WatermarksDefinitionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "WatermarksDefinitionControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.tlpMain.ResumeLayout(false);
            this.gbWatermarkType.ResumeLayout(false);
            this.gbWatermarkType.PerformLayout();
            this.gbEnablePublishing.ResumeLayout(false);
            this.gbEnablePublishing.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.GroupBox gbWatermarkType;
        private System.Windows.Forms.Label lbWatermarkType;
        private System.Windows.Forms.ComboBox cbWatermarkType;
        private System.Windows.Forms.GroupBox gbEnablePublishing;
        private System.Windows.Forms.CheckBox chbEnable;
    }
}
