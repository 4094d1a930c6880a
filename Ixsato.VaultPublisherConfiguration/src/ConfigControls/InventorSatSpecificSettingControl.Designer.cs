using System;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class InventorSatSpecificSettingControl
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorSatSpecificSettingControl));
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.chbIncludeSketches = new System.Windows.Forms.CheckBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbPublishingCompoments = new System.Windows.Forms.GroupBox();
            this.chbEnableWeldmentAssemblies = new System.Windows.Forms.CheckBox();
            this.chbEnableStandardAssemblies = new System.Windows.Forms.CheckBox();
            this.chbEnableSheetMetalParts = new System.Windows.Forms.CheckBox();
            this.chbEnableStandardParts = new System.Windows.Forms.CheckBox();
            this.gbSettings.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.gbPublishingCompoments.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSettings
            // 
            resources.ApplyResources(this.gbSettings, "gbSettings");
            this.gbSettings.Controls.Add(this.chbIncludeSketches);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.TabStop = false;
            // 
            // chbIncludeSketches
            // 
            resources.ApplyResources(this.chbIncludeSketches, "chbIncludeSketches");
            this.chbIncludeSketches.Name = "chbIncludeSketches";
            this.chbIncludeSketches.UseVisualStyleBackColor = true;
            this.chbIncludeSketches.CheckedChanged += new System.EventHandler(this.CheckBoxIncludeSketches_CheckedChanged);
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbSettings, 0, 1);
            this.tlpMain.Controls.Add(this.gbPublishingCompoments, 0, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // gbPublishingCompoments
            // 
            resources.ApplyResources(this.gbPublishingCompoments, "gbPublishingCompoments");
            this.gbPublishingCompoments.Controls.Add(this.chbEnableWeldmentAssemblies);
            this.gbPublishingCompoments.Controls.Add(this.chbEnableStandardAssemblies);
            this.gbPublishingCompoments.Controls.Add(this.chbEnableSheetMetalParts);
            this.gbPublishingCompoments.Controls.Add(this.chbEnableStandardParts);
            this.gbPublishingCompoments.Name = "gbPublishingCompoments";
            this.gbPublishingCompoments.TabStop = false;
            // 
            // chbEnableWeldmentAssemblies
            // 
            resources.ApplyResources(this.chbEnableWeldmentAssemblies, "chbEnableWeldmentAssemblies");
            this.chbEnableWeldmentAssemblies.Name = "chbEnableWeldmentAssemblies";
            this.chbEnableWeldmentAssemblies.UseVisualStyleBackColor = true;
            this.chbEnableWeldmentAssemblies.CheckedChanged += new System.EventHandler(this.CheckBoxEnableWeldmentAssemblies_CheckedChanged);
            // 
            // chbEnableStandardAssemblies
            // 
            resources.ApplyResources(this.chbEnableStandardAssemblies, "chbEnableStandardAssemblies");
            this.chbEnableStandardAssemblies.Name = "chbEnableStandardAssemblies";
            this.chbEnableStandardAssemblies.UseVisualStyleBackColor = true;
            this.chbEnableStandardAssemblies.CheckedChanged += new System.EventHandler(this.CheckBoxEnableStandardAssemblies_CheckedChanged);
            // 
            // chbEnableSheetMetalParts
            // 
            resources.ApplyResources(this.chbEnableSheetMetalParts, "chbEnableSheetMetalParts");
            this.chbEnableSheetMetalParts.Name = "chbEnableSheetMetalParts";
            this.chbEnableSheetMetalParts.UseVisualStyleBackColor = true;
            this.chbEnableSheetMetalParts.CheckedChanged += new System.EventHandler(this.CheckBoxEnableSheetMetalParts_CheckedChanged);
            // 
            // chbEnableStandardParts
            // 
            resources.ApplyResources(this.chbEnableStandardParts, "chbEnableStandardParts");
            this.chbEnableStandardParts.Name = "chbEnableStandardParts";
            this.chbEnableStandardParts.UseVisualStyleBackColor = true;
            this.chbEnableStandardParts.CheckedChanged += new System.EventHandler(this.CheckBoxEnableStandardParts_CheckedChanged);
            // 
            // InventorSatSpecificSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "InventorSatSpecificSettingControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.gbSettings.ResumeLayout(false);
            this.gbSettings.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.gbPublishingCompoments.ResumeLayout(false);
            this.gbPublishingCompoments.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.GroupBox gbSettings;
        private System.Windows.Forms.CheckBox chbIncludeSketches;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.GroupBox gbPublishingCompoments;
        private System.Windows.Forms.CheckBox chbEnableSheetMetalParts;
        private System.Windows.Forms.CheckBox chbEnableStandardParts;
        private System.Windows.Forms.CheckBox chbEnableWeldmentAssemblies;
        private System.Windows.Forms.CheckBox chbEnableStandardAssemblies;
    }
}
