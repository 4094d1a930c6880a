namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class InventorRasterNamingExtensionControl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorRasterNamingExtensionControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbRaster = new System.Windows.Forms.Label();
            this.cbRasterNameType = new System.Windows.Forms.ComboBox();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.lbRaster, 0, 0);
            this.tlpMain.Controls.Add(this.cbRasterNameType, 1, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // lbRaster
            // 
            resources.ApplyResources(this.lbRaster, "lbRaster");
            this.lbRaster.Name = "lbRaster";
            // 
            // cbRasterNameType
            // 
            resources.ApplyResources(this.cbRasterNameType, "cbRasterNameType");
            this.cbRasterNameType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRasterNameType.FormattingEnabled = true;
            this.cbRasterNameType.Name = "cbRasterNameType";
            this.cbRasterNameType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxRasterNameType_SelectedIndexChanged);
            // 
            // InventorRasterNamingExtensionControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "InventorRasterNamingExtensionControl";
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbRaster;
        private System.Windows.Forms.ComboBox cbRasterNameType;
    }
}
