namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class SynchronizePublishedFilesControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SynchronizePublishedFilesControl));
            chbSynchronizeLifecycleRevisions = new System.Windows.Forms.CheckBox();
            cbSelectCategory = new System.Windows.Forms.ComboBox();
            lbSelectCategory = new System.Windows.Forms.Label();
            lbSelectLifecyle = new System.Windows.Forms.Label();
            cbSelectLifecyle = new System.Windows.Forms.ComboBox();
            cbSelectRevisionScheme = new System.Windows.Forms.ComboBox();
            lbSelectRevisionScheme = new System.Windows.Forms.Label();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            lbSelectLifecycleState = new System.Windows.Forms.Label();
            cbSelectLifecycleState = new System.Windows.Forms.ComboBox();
            lbRevisionIndex = new System.Windows.Forms.Label();
            cbRevisionIndex = new System.Windows.Forms.ComboBox();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // chbSynchronizeLifecycleRevisions
            // 
            resources.ApplyResources(chbSynchronizeLifecycleRevisions, "chbSynchronizeLifecycleRevisions");
            chbSynchronizeLifecycleRevisions.Name = "chbSynchronizeLifecycleRevisions";
            chbSynchronizeLifecycleRevisions.UseVisualStyleBackColor = true;
            chbSynchronizeLifecycleRevisions.CheckedChanged += CheckBoxSynchronizeLifecycleRevisions_CheckedChanged;
            // 
            // cbSelectCategory
            // 
            resources.ApplyResources(cbSelectCategory, "cbSelectCategory");
            cbSelectCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSelectCategory.FormattingEnabled = true;
            cbSelectCategory.Name = "cbSelectCategory";
            cbSelectCategory.SelectedIndexChanged += ComboBoxSelectCategory_SelectedIndexChanged;
            // 
            // lbSelectCategory
            // 
            resources.ApplyResources(lbSelectCategory, "lbSelectCategory");
            lbSelectCategory.Name = "lbSelectCategory";
            // 
            // lbSelectLifecyle
            // 
            resources.ApplyResources(lbSelectLifecyle, "lbSelectLifecyle");
            lbSelectLifecyle.Name = "lbSelectLifecyle";
            // 
            // cbSelectLifecyle
            // 
            resources.ApplyResources(cbSelectLifecyle, "cbSelectLifecyle");
            cbSelectLifecyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSelectLifecyle.FormattingEnabled = true;
            cbSelectLifecyle.Name = "cbSelectLifecyle";
            cbSelectLifecyle.SelectedIndexChanged += ComboBoxSelectLifecyle_SelectedIndexChanged;
            // 
            // cbSelectRevisionScheme
            // 
            resources.ApplyResources(cbSelectRevisionScheme, "cbSelectRevisionScheme");
            cbSelectRevisionScheme.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSelectRevisionScheme.FormattingEnabled = true;
            cbSelectRevisionScheme.Name = "cbSelectRevisionScheme";
            cbSelectRevisionScheme.SelectedIndexChanged += ComboBoxSelectRevisionScheme_SelectedIndexChanged;
            // 
            // lbSelectRevisionScheme
            // 
            resources.ApplyResources(lbSelectRevisionScheme, "lbSelectRevisionScheme");
            lbSelectRevisionScheme.Name = "lbSelectRevisionScheme";
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(cbSelectCategory, 0, 2);
            tlpMain.Controls.Add(cbSelectRevisionScheme, 0, 8);
            tlpMain.Controls.Add(chbSynchronizeLifecycleRevisions, 0, 0);
            tlpMain.Controls.Add(lbSelectLifecyle, 0, 3);
            tlpMain.Controls.Add(cbSelectLifecyle, 0, 4);
            tlpMain.Controls.Add(lbSelectCategory, 0, 1);
            tlpMain.Controls.Add(lbSelectRevisionScheme, 0, 7);
            tlpMain.Controls.Add(lbSelectLifecycleState, 0, 5);
            tlpMain.Controls.Add(cbSelectLifecycleState, 0, 6);
            tlpMain.Controls.Add(lbRevisionIndex, 0, 9);
            tlpMain.Controls.Add(cbRevisionIndex, 0, 10);
            tlpMain.Name = "tlpMain";
            // 
            // lbSelectLifecycleState
            // 
            resources.ApplyResources(lbSelectLifecycleState, "lbSelectLifecycleState");
            lbSelectLifecycleState.Name = "lbSelectLifecycleState";
            // 
            // cbSelectLifecycleState
            // 
            resources.ApplyResources(cbSelectLifecycleState, "cbSelectLifecycleState");
            cbSelectLifecycleState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbSelectLifecycleState.FormattingEnabled = true;
            cbSelectLifecycleState.Name = "cbSelectLifecycleState";
            cbSelectLifecycleState.SelectedIndexChanged += ComboBoxSelectLifecycleState_SelectedIndexChanged;
            // 
            // lbRevisionIndex
            // 
            resources.ApplyResources(lbRevisionIndex, "lbRevisionIndex");
            lbRevisionIndex.Name = "lbRevisionIndex";
            // 
            // cbRevisionIndex
            // 
            resources.ApplyResources(cbRevisionIndex, "cbRevisionIndex");
            cbRevisionIndex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbRevisionIndex.FormattingEnabled = true;
            cbRevisionIndex.Name = "cbRevisionIndex";
            cbRevisionIndex.SelectedIndexChanged += ComboBoxRevisionIndex_SelectedIndexChanged;
            // 
            // SynchronizePublishedFilesControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "SynchronizePublishedFilesControl";
            Load += LoadControl;
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cbSelectCategory;
        private System.Windows.Forms.Label lbSelectCategory;
        private System.Windows.Forms.ComboBox cbSelectRevisionScheme;
        private System.Windows.Forms.Label lbSelectRevisionScheme;
        private System.Windows.Forms.ComboBox cbSelectLifecyle;
        private System.Windows.Forms.Label lbSelectLifecyle;
        private System.Windows.Forms.CheckBox chbSynchronizeLifecycleRevisions;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbSelectLifecycleState;
        private System.Windows.Forms.ComboBox cbSelectLifecycleState;
        private System.Windows.Forms.Label lbRevisionIndex;
        private System.Windows.Forms.ComboBox cbRevisionIndex;
    }
}
