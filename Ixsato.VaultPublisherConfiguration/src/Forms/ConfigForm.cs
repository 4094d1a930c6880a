/*
 * Shows a modal settings dialog with one tab per configuration control and gathers their edited
 * values into a PublisherConfig. The constructor stores the core object and an entity class
 * filter, builds the designer layout, enables OK only for administrators, and adds a tab for each
 * control that passes IsConfigControlAddable. On Load the title, icon and saved window size are
 * applied, and on closing the size is written back to user settings. GetValues reads every control
 * in VPCCore.ConfigControls, not only those shown as tabs, and maps each result by its control
 * type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.EntityTypes;

namespace Ixsato.VaultPublisherConfiguration.Forms
{
    internal class ConfigForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Button btnOk;
        public System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.Button btnHelp;

        /// <summary>
        /// Both properties are assigned before InitializeComponents because the image list and the
        /// AddControl filter read VPCCore and EntityClassId; the default NA shows every control.
        /// </summary>
        public ConfigForm(PublisherConfigurationCore vpcCore, Enums.EntityClassIds entityClassId = EntityClassIds.NA)
        {
            VPCCore = vpcCore;
            EntityClassId = entityClassId;

            InitializeComponents();
        }

        public PublisherConfigurationCore VPCCore { get; internal set; }

        /// <summary>
        /// Tab filter used by IsConfigControlAddable; NA disables filtering.
        /// </summary>
        private EntityClassIds EntityClassId { get; set; }

        /// <summary>
        /// Built in InitializeComponents and used as the window title and inside error messages.
        /// </summary>
        public string DisplayName { get; private set; }

        private void InitializeComponents()
        {
            try
            {
                // Must run first, because every control field stays null until the designer code
                // creates it.
                InitializeComponent();

                //Is enabled Ok button.
                this.btnOk.Enabled = VPCCore.AdminService.IsUserAdmin;

                //Set name in form.
                this.DisplayName = PublisherConfigurationCore.AppNameStatic + " - " + Properties.Resources.CommonControls_Configuration;

                //Image List and tabControl set.
                this.tabControl.ImageList = VPCCore.Utils.GetEntityTypesImageListByConfigControls(this.VPCCore.ConfigControls);
                this.tabControl.ShowToolTips = true;

                //Add control in list.
                AddControls(VPCCore.ConfigControls);
            }
            catch (Exception ex)
            {
                // Errors are shown rather than rethrown, so the form can still open with only the
                // tabs added before the failure.
                Messages.ShowErrorMessageBox(
                    string.Format("{0}/{1}: Configuration initializating error.\r\n{2}",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message), "");
            }
        }

        private void LoadForm(object sender, EventArgs e)
        {
            try
            {
                SetTextInForm();
                SetSizeAndPosition();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format("{0}/{1}: Configuration form load error.\r\n{2}",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, ex.Message), "");
            }
        }

        public void AddControls(List<IConfigControl> configControls)
        {
            if (configControls.Count > 0)
            {
                // AddControl rethrows its errors, so one failing control stops ForEach and leaves
                // later controls without tabs.
                configControls.ForEach(AddControl);
            }
        }

        public void AddControl(IConfigControl configControl)
        {
            try
            {
                // Null entries are skipped silently instead of raising an error.
                if (configControl == null)
                    return;

                if (IsConfigControlAddable(configControl))
                {
                    // Tag keeps the control object on the page, and ImageIndex links the tab to an
                    // icon in the image list set earlier.
                    TabPage tp = new TabPage
                    {
                        Tag = configControl,
                        Text = configControl.DisplayName,
                        UseVisualStyleBackColor = true,
                        ImageIndex = this.VPCCore.Utils.GetImageIndex(this.tabControl, configControl)
                    };

                    // Fill docking makes the hosted control resize with the tab page and the form.
                    configControl.BaseControl.Dock = DockStyle.Fill;
                    tp.Controls.Add(configControl.BaseControl);
                    this.tabControl.Controls.Add(tp);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("{0}/{1}: Error during addin config control '{2}'.\r\n{3}",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, configControl?.DisplayName, ex.Message));
            }
        }

        private bool IsConfigControlAddable(IConfigControl configControl)
        {
            try
            {
                // Example: with filter File, only a control whose EntityClassId is File and whose
                // type is EntityType gets a tab, so General or PackAndGo tabs are hidden; with NA
                // every control passes.
                return (configControl.EntityClassId == this.EntityClassId && configControl.CfgControlType == ConfigControlType.EntityType) || this.EntityClassId == EntityClassIds.NA;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("{0}/{1}: Unable show configuration form by EntityClassId '{2}'.\r\n{3}",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, this.EntityClassId.GetDescription(), ex.Message));
            }
        }

        /// <summary>
        /// Each non-entity type overwrites its slot, so the last control of that type wins. Entity
        /// configurations are appended instead. An "as" cast yields null when a control returns an
        /// unexpected type.
        /// </summary>
        public PublisherConfig GetValues()
        {
            PublisherConfig retval = new PublisherConfig();
            this.VPCCore.ConfigControls.ForEach((cc) =>
            {
                switch (cc.CfgControlType)
                {
                    case ConfigControlType.General:
                        retval.General = cc.GetValues() as GeneralConfiguration;
                        break;

                    case ConfigControlType.EntityType:

                        // GetEntityTypConfig is called twice here, so the control's GetValues runs
                        // twice for each entity control.
                        if (GetEntityTypConfig(cc) != null)
                        {
                            retval.EntityTypesConfigs.Add(GetEntityTypConfig(cc));
                        }
                        break;

                    case ConfigControlType.PackAndGo:
                        retval.PackAndGoConfigs = cc.GetValues() as List<PackAndGoConfiguration>;
                        break;

                    case ConfigControlType.PublisherJobs:
                        retval.PublishersJobsConfig = cc.GetValues() as PublishersJobsConfiguration;
                        break;

                    case ConfigControlType.Behaviours:
                        retval.Behaviours = cc.GetValues() as BehavioursConfiguration;
                        break;
                }
            });

            return retval;
        }

        /// <summary>
        /// Only File and Item controls produce a configuration; any other class id returns null and
        /// GetValues skips it.
        /// </summary>
        private EntityTypeConfiguration GetEntityTypConfig(IConfigControl cc)
        {
            EntityTypeConfiguration entityTypeConfig = null;

            switch (cc.EntityClassId)
            {
                case EntityClassIds.File:
                    entityTypeConfig = cc.GetValues() as EntityTypeConfiguration;
                    break;

                case EntityClassIds.Item:
                    entityTypeConfig = cc.GetValues() as EntityTypeConfiguration;
                    break;
            }

            return entityTypeConfig;
        }

        private void ClosingForm(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, including Cancel and the window close box.
            SaveSizeAndPossition();
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.None;
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Assigning a DialogResult other than None closes a modally shown form.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format("{0}/{1}: Error during confirmation '{2}' form.\r\n{3}.",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), "");
            }
            finally
            {
                // Restores the cursor even if setting the result throws.
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                Services.FileLibrary.OpenHelpLink();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format("{0}/{1}: Error while opening help for '{2}'.\r\n{3}",
                    this.GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), "");
            }
        }

        private void SetSizeAndPosition()
        {
            ///Check if setting not Empty in UserVPCConfig file.
            ///If setting is Empty, run upgrade. It is due to another .NET version and different setting paths.
            if (Properties.Settings.Default.PublishCommonConfigFormSize.Width == 0)
                Properties.Settings.Default.Upgrade();

            // The stored size is applied only when both dimensions are nonzero; otherwise the
            // designer size stays.
            if (Properties.Settings.Default.PublishCommonConfigFormSize.Width != 0)
            {
                if (Properties.Settings.Default.PublishCommonConfigFormSize.Height != 0)
                {
                    this.Size = Properties.Settings.Default.PublishCommonConfigFormSize;
                }
            }
        }

        private void SaveSizeAndPossition()
        {
            // Only a normal-state size is stored, so a maximized or minimized window does not
            // overwrite the remembered size.
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.PublishCommonConfigFormSize = this.Size;
            }

            // Settings are saved on every close, even when the size was not updated.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Builds an image list keyed by each control's SystemName; controls without an icon get no
        /// entry.
        /// </summary>
        private ImageList GetEntityTypesImageListByConfigControls()
        {
            ImageList il = new ImageList();
            try
            {
                foreach (IConfigControl cc in this.VPCCore.ConfigControls)
                {
                    if (cc.ControlIcon != null)
                        il.Images.Add(cc.SystemName, cc.ControlIcon);
                }

                return il;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetTextInForm()
        {
            this.Text = this.DisplayName;
            // The form icon comes from IconManager, not from the designer resources.
            this.Icon = IconManager.ApplicationLogo;
        }

        protected override void Dispose(bool disposing)
        {
            // Frees designer-created components only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the tab control in row 0 and the button panel in row 1 of tlpMain; btnOk is the
        /// AcceptButton and btnExit, with DialogResult Cancel, is the CancelButton, so Enter and
        /// Escape map to them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tlpMain.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.tlpButtons, 0, 1);
            this.tlpMain.Controls.Add(this.tabControl, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.btnHelp, 0, 0);
            this.tlpButtons.Controls.Add(this.btnExit, 1, 0);
            this.tlpButtons.Controls.Add(this.btnOk, 1, 0);
            this.tlpButtons.Name = "tlpButtons";
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.ButtonHelp_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // tabControl
            // 
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            // 
            // ConfigForm
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnExit;
            this.Controls.Add(this.tlpMain);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ClosingForm);
            this.Load += new System.EventHandler(this.LoadForm);
            this.tlpMain.ResumeLayout(false);
            this.tlpButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
