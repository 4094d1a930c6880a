namespace Ixsato.VaultPublisherConfiguration.ConfigControls;

partial class SetItemPermissionsOnPublishedFileControl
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetItemPermissionsOnPublishedFileControl));
        tlpMain = new System.Windows.Forms.TableLayoutPanel();
        chbEnableSecurityFilesOfItems = new System.Windows.Forms.CheckBox();
        tlpMain.SuspendLayout();
        SuspendLayout();
        // 
        // tlpMain
        // 
        resources.ApplyResources(tlpMain, "tlpMain");
        tlpMain.Controls.Add(chbEnableSecurityFilesOfItems, 0, 0);
        tlpMain.Name = "tlpMain";
        // 
        // chbEnableSecurityFilesOfItems
        // 
        resources.ApplyResources(chbEnableSecurityFilesOfItems, "chbEnableSecurityFilesOfItems");
        chbEnableSecurityFilesOfItems.Name = "chbEnableSecurityFilesOfItems";
        chbEnableSecurityFilesOfItems.UseVisualStyleBackColor = true;
        chbEnableSecurityFilesOfItems.CheckedChanged += CheckBoxEnableSecurityFilesOfItems_CheckedChanged;
        // 
        // SetItemPermissionsOnPublishedFileControl
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(tlpMain);
        Name = "SetItemPermissionsOnPublishedFileControl";
        tlpMain.ResumeLayout(false);
        tlpMain.PerformLayout();
        ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpMain;
    private System.Windows.Forms.CheckBox chbEnableSecurityFilesOfItems;
}
