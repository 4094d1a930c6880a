namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class OfficePdfSpecificSettingControl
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OfficePdfSpecificSettingControl));
            gbPublishRange = new System.Windows.Forms.GroupBox();
            chbOnlyActiveSheets = new System.Windows.Forms.CheckBox();
            chbPageAsSeparateFile = new System.Windows.Forms.CheckBox();
            gbPublishRange.SuspendLayout();
            SuspendLayout();
            // 
            // gbPublishRange
            // 
            resources.ApplyResources(gbPublishRange, "gbPublishRange");
            gbPublishRange.Controls.Add(chbOnlyActiveSheets);
            gbPublishRange.Name = "gbPublishRange";
            gbPublishRange.TabStop = false;
            // 
            // chbOnlyActiveSheets
            // 
            resources.ApplyResources(chbOnlyActiveSheets, "chbOnlyActiveSheets");
            chbOnlyActiveSheets.Name = "chbOnlyActiveSheets";
            chbOnlyActiveSheets.UseVisualStyleBackColor = true;
            chbOnlyActiveSheets.CheckedChanged += CheckBoxOnlyActiveSheets_CheckedChanged;
            // 
            // chbPageAsSeparateFile
            // 
            resources.ApplyResources(chbPageAsSeparateFile, "chbPageAsSeparateFile");
            chbPageAsSeparateFile.Name = "chbPageAsSeparateFile";
            chbPageAsSeparateFile.UseVisualStyleBackColor = true;
            chbPageAsSeparateFile.CheckedChanged += chbPageAsSeparateFile_CheckedChanged;
            // 
            // OfficePdfSpecificSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(chbPageAsSeparateFile);
            Controls.Add(gbPublishRange);
            Name = "OfficePdfSpecificSettingControl";
            Load += LoadControl;
            gbPublishRange.ResumeLayout(false);
            gbPublishRange.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox gbPublishRange;
        private System.Windows.Forms.CheckBox chbOnlyActiveSheets;
        private System.Windows.Forms.CheckBox chbPageAsSeparateFile;
    }
}
