namespace Ixsato.VaultPublisherConfiguration.TabView
{
    partial class TabViewControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabViewControl));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.tbEntityInfo = new System.Windows.Forms.TextBox();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnViewPublishedFile = new System.Windows.Forms.Button();
            this.btnOpenFolder = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpTop, 0, 0);
            this.tlpMain.Controls.Add(this.tlpButtons, 0, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpTop
            // 
            resources.ApplyResources(this.tlpTop, "tlpTop");
            this.tlpTop.Controls.Add(this.tbEntityInfo, 1, 0);
            this.tlpTop.Name = "tlpTop";
            // 
            // tbEntityInfo
            // 
            resources.ApplyResources(this.tbEntityInfo, "tbEntityInfo");
            this.tbEntityInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbEntityInfo.Name = "tbEntityInfo";
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.btnViewPublishedFile, 2, 0);
            this.tlpButtons.Controls.Add(this.btnOpenFolder, 1, 0);
            this.tlpButtons.Name = "tlpButtons";
            // 
            // btnViewPublishedFile
            // 
            resources.ApplyResources(this.btnViewPublishedFile, "btnViewPublishedFile");
            this.btnViewPublishedFile.Name = "btnViewPublishedFile";
            this.btnViewPublishedFile.UseVisualStyleBackColor = true;
            this.btnViewPublishedFile.Click += new System.EventHandler(this.ButtonViewPublishedFile_Click);
            // 
            // btnOpenFolder
            // 
            resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
            this.btnOpenFolder.Name = "btnOpenFolder";
            this.btnOpenFolder.UseVisualStyleBackColor = true;
            this.btnOpenFolder.Click += new System.EventHandler(this.ButtonOpenFolderInFileExplorer_Click);
            // 
            // TabViewControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "TabViewControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.tlpMain.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.Button btnViewPublishedFile;
        private System.Windows.Forms.TextBox tbEntityInfo;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.Button btnOpenFolder;
    }
}
