namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class PublishingTargetsDefinitionControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishingTargetsDefinitionControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbPublishingTargetsType = new System.Windows.Forms.GroupBox();
            this.lbPublishingTargetsType = new System.Windows.Forms.Label();
            this.cbPublishingTargetsType = new System.Windows.Forms.ComboBox();
            this.gbUseParameterTargetFileName = new System.Windows.Forms.GroupBox();
            this.chbUseParameterTargetFileName = new System.Windows.Forms.CheckBox();
            this.tlpMain.SuspendLayout();
            this.gbPublishingTargetsType.SuspendLayout();
            this.gbUseParameterTargetFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbPublishingTargetsType, 0, 0);
            this.tlpMain.Controls.Add(this.gbUseParameterTargetFileName, 0, 1);
            this.tlpMain.Name = "tlpMain";
            // 
            // gbPublishingTargetsType
            // 
            resources.ApplyResources(this.gbPublishingTargetsType, "gbPublishingTargetsType");
            this.gbPublishingTargetsType.Controls.Add(this.lbPublishingTargetsType);
            this.gbPublishingTargetsType.Controls.Add(this.cbPublishingTargetsType);
            this.gbPublishingTargetsType.Name = "gbPublishingTargetsType";
            this.gbPublishingTargetsType.TabStop = false;
            // 
            // lbPublishingTargetsType
            // 
            resources.ApplyResources(this.lbPublishingTargetsType, "lbPublishingTargetsType");
            this.lbPublishingTargetsType.Name = "lbPublishingTargetsType";
            // 
            // cbPublishingTargetsType
            // 
            resources.ApplyResources(this.cbPublishingTargetsType, "cbPublishingTargetsType");
            this.cbPublishingTargetsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPublishingTargetsType.FormattingEnabled = true;
            this.cbPublishingTargetsType.Name = "cbPublishingTargetsType";
            this.cbPublishingTargetsType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPublishingTargetsType_SelectedIndexChanged);
            // 
            // gbUseParameterTargetFileName
            // 
            resources.ApplyResources(this.gbUseParameterTargetFileName, "gbUseParameterTargetFileName");
            this.gbUseParameterTargetFileName.Controls.Add(this.chbUseParameterTargetFileName);
            this.gbUseParameterTargetFileName.Name = "gbUseParameterTargetFileName";
            this.gbUseParameterTargetFileName.TabStop = false;
            // 
            // chbUseParameterTargetFileName
            // 
            resources.ApplyResources(this.chbUseParameterTargetFileName, "chbUseParameterTargetFileName");
            this.chbUseParameterTargetFileName.Name = "chbUseParameterTargetFileName";
            this.chbUseParameterTargetFileName.UseVisualStyleBackColor = true;
            this.chbUseParameterTargetFileName.CheckedChanged += new System.EventHandler(this.chbUseParameterTargerFileName_CheckedChanged);
            // 
            // PublishingTargetsDefinitionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "PublishingTargetsDefinitionControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.tlpMain.ResumeLayout(false);
            this.gbPublishingTargetsType.ResumeLayout(false);
            this.gbPublishingTargetsType.PerformLayout();
            this.gbUseParameterTargetFileName.ResumeLayout(false);
            this.gbUseParameterTargetFileName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.GroupBox gbPublishingTargetsType;
        private System.Windows.Forms.Label lbPublishingTargetsType;
        private System.Windows.Forms.ComboBox cbPublishingTargetsType;
        internal System.Windows.Forms.CheckBox chbUseParameterTargetFileName;
        private System.Windows.Forms.GroupBox gbUseParameterTargetFileName;
    }
}
