/*
 * Edits one pack-and-go rule in a WinForms panel: the root folder, the folder structure, the
 * package type, whether original files are included, the file naming and a display name. Every
 * edit goes into TempConfig, a clone of the Config passed in. Config is only read, to fill the
 * controls. The constructor builds the controls and fills both combo boxes, then copies Config
 * into them. Each control's change handler writes its value into TempConfig, which GetValues hands
 * back and ValidateValues checks. File naming is edited in a separate dialog and replaces
 * TempConfig's naming only when that dialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class PackAndGoConfigControl : BaseConfigControl
    {
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private GroupBox gbPackageSettings;
        private Label lbTypeOfPackage;
        private CheckBox chbIncludeOriginalFiles;
        private Button btnNameSettings;
        private GroupBox gbPathAndName;
        private Button btnRootPath;
        private Label lbRoot;
        private TextBox tbRoot;
        private Label lbPathSetting;
        private GroupBox gbConfigName;
        private TextBox tbConfigName;
        private Label lbConfigName;
        private Label lbNameSettings;
        private PackAndGoPathModeComboBox cbPathModeEnum;
        private PackAndGoPackageTypesComboBox cbTypeOfPackageEnum;

        /// <summary>
        /// Configuration supplied by the caller; the code reads it when filling the controls and
        /// never writes its properties.
        /// </summary>
        private PackAndGoConfiguration Config { get; set; }
        /// <summary>
        /// Working copy that every handler writes into and that GetValues returns, so changes stay
        /// off Config until the caller takes this object.
        /// </summary>
        private PackAndGoConfiguration TempConfig { get; set; }

        /// <summary>
        /// The order is required: controls and combo items must exist before
        /// UpdateValuesBySaveConfig can select values in them. EntityClassId is later passed on to
        /// the naming dialog.
        /// </summary>
        internal PackAndGoConfigControl(PublisherConfigurationCore vpcCore, PackAndGoConfiguration config, EntityClassIds entityClassId) : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                // A null config is replaced by a default instance, so the Id and DisplayName reads
                // that follow always have an object.
                Config ??= new PackAndGoConfiguration();
                DisplayName = string.Format(Resources.PackAndGoRule, Config.Id);
                CfgControlType = ConfigControlType.PackAndGo;
                BaseControl = this;

                // TempConfig is assigned before tbConfigName.Text is set, because that assignment
                // raises TextBoxConfigName_TextChanged, which writes into TempConfig. The Id is
                // copied explicitly onto the clone.
                TempConfig = Config != null ? Config.Clone() as PackAndGoConfiguration : new PackAndGoConfiguration();
                TempConfig.Id = Config.Id;

                // Through the TextChanged handler, this also stores the generated name in
                // TempConfig.DisplayName and DisplayName.
                tbConfigName.Text = DisplayName;

                InitializePathModeComboBox();
                InitializePackageTypesComboBox();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user rather than rethrown, so the control is still
                // created, possibly with empty combo boxes.
                Messages.ShowErrorMessageBox(
                    string.Format(
                        Resources.InitializeErrorIn,
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        DisplayName,
                        ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        private void InitializePackageTypesComboBox()
        {
            try
            {
                // Without a core, no package types are added; UpdateValuesBySaveConfig then skips
                // selecting one because the list is empty.
                if (VPCCore == null)
                {
                    return;
                }

                cbTypeOfPackageEnum.SetItemsWithDisplayNames(new Dictionary<PackAndGoPackageTypes, string>
                {
                    { PackAndGoPackageTypes.UncompressedPackage, Resources.UncompressedPackage },
                    { PackAndGoPackageTypes.ZipPackage, Resources.CompressedZipPackage },
                });

                // Preselects the first entry, UncompressedPackage; when this changes the index,
                // the handler writes that type into TempConfig until UpdateValuesBySaveConfig
                // selects the saved type.
                if (cbTypeOfPackageEnum.Items.Count > 0)
                {
                    cbTypeOfPackageEnum.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.InitializePackAndGoPackageTypesCollectionAndComboboxError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializePathModeComboBox()
        {
            try
            {
                // Applies the cloned folder structure before the items are loaded;
                // UpdateValuesBySaveConfig selects the saved value again once the list is filled.
                if (cbPathModeEnum.SelectedEnumValue != TempConfig.PublishingOutSetting.FolderStructure)
                {
                    cbPathModeEnum.SelectedEnumValue = TempConfig.PublishingOutSetting.FolderStructure;
                }

                // Each of the eight structures gets a display text; the pattern entries show their
                // folder pattern after the localized prefix.
                cbPathModeEnum.SetItemsWithDisplayNames(new Dictionary<TargetStructure, string>
                {
                    { TargetStructure.FlatList, Resources.FlatList },
                    { TargetStructure.VaultFolderhierarchy, Resources.VaultFolderHierarchy },
                    { TargetStructure.XX_XX_XXXXXXXX, $@"{Resources.FolderStructure} XX\XX\XXXXXXXX" },
                    { TargetStructure.XX_XX_XX_XXXXXXXX, $@"{Resources.FolderStructure} XX\XX\XX\XXXXXXXX" },
                    { TargetStructure.X_XX_XX_XXXXXXXX, $@"{Resources.FolderStructure} X\XX\XX\XXXXXXXX" },
                    { TargetStructure.XXX_XX_XXXXXXXX, $@"{Resources.FolderStructure} XXX\XX\XXXXXXXX" },
                    { TargetStructure.ECO_Number, Resources.EcoNumber },
                    { TargetStructure.XX_XXXXXXXX, $@"{Resources.FolderStructure} XX\XXXXXXXX" },
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSetPathStructures, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        #region Interface Members
        /// <summary>
        /// Assigning a control a different value raises its change handler, which writes the same
        /// value into TempConfig, so TempConfig follows Config after this call. A blank or
        /// whitespace saved name keeps the generated name.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (!string.IsNullOrWhiteSpace(Config.DisplayName))
                {
                    DisplayName = Config.DisplayName;
                    tbConfigName.Text = Config.DisplayName;
                }

                tbRoot.Text = Config.PublishingOutSetting.RootPath;

                // The combo guards skip selection when the item list is empty, as it is for
                // package types when there is no core.
                if (cbPathModeEnum.Items.Count > 0)
                {
                    cbPathModeEnum.SelectedEnumValue = Config.PublishingOutSetting.FolderStructure;
                }

                if (cbTypeOfPackageEnum.Items.Count > 0)
                {
                    cbTypeOfPackageEnum.SelectedEnumValue = Config.PackAndGoPackageType;
                }

                chbIncludeOriginalFiles.Checked = Config.IncludeOriginalFiles;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.ErrorDuringUpdateValuesBySaveSonfigurationInThe,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returns the same live TempConfig instance each time, so later edits in the control
        /// remain visible to whoever holds it.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                return TempConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// All refreshing needs to be done within the Load event, because changes will be overwritten by the parent later on.
        /// Another solution (more complicated) would be to inherit the control from Form.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        #region GroupBox "Config Name"

        private void TextBoxConfigName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The chained assignment keeps the DisplayName that ValidateValues checks equal to
                // TempConfig's name. Empty text is accepted here and rejected only at validation.
                TempConfig.DisplayName = DisplayName = tbConfigName.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetNewPackAndGoRuleName, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region GroupBox "Path and Name"

        /// <summary>
        /// The dialog opens at the current root only if that folder exists on disk; cancelling
        /// leaves the root unchanged.
        /// </summary>
        private void ButtonRootPath_Click(object sender, EventArgs e)
        {
            try
            {
                using FolderBrowserDialog fbd = new FolderBrowserDialog();

                if (Directory.Exists(TempConfig.PublishingOutSetting.RootPath))
                {
                    fbd.SelectedPath = TempConfig.PublishingOutSetting.RootPath;
                }

                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    TempConfig.PublishingOutSetting.RootPath = fbd.SelectedPath;
                    // Setting the text also raises TextBoxRoot_TextChanged, which stores the same
                    // path again.
                    tbRoot.Text = fbd.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxRoot_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every keystroke updates the root path; the text is stored without any check that
                // the folder exists.
                TempConfig.PublishingOutSetting.RootPath = tbRoot.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxRoot_Leave(object sender, EventArgs e)
        {
            try
            {
                // Stores the text again when focus leaves, the same value TextChanged already
                // wrote.
                TempConfig.PublishingOutSetting.RootPath = tbRoot.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        private void ComboBoxAssociationsLevels_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CheckBoxIncludeOriginalFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempConfig.IncludeOriginalFiles = chbIncludeOriginalFiles.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, chbIncludeOriginalFiles.Name, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion GroupBox "Path and Name"

        #region GroupBox "Package Settings"

        private void CbTypeOfPackageEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Selection changes that leave nothing selected are ignored, so TempConfig keeps
                // its last package type.
                if (cbTypeOfPackageEnum.SelectedItem == null)
                {
                    return;
                }

                TempConfig.PackAndGoPackageType = cbTypeOfPackageEnum.SelectedEnumValue;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableToSetPackAndGoPackageType, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion GroupBox "Package Settings"

        private void CbPathModeEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbPathModeEnum.SelectedItem == null)
                {
                    return;
                }
                // Mirrors the package-type handler: only a non-null selection changes the folder
                // structure.
                TempConfig.PublishingOutSetting.FolderStructure = cbPathModeEnum.SelectedEnumValue;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfRootPath, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        private void ButtonNameSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The naming editor receives TempConfig's current naming settings and no publish
                // module type.
                NamingControl nc = new(VPCCore, TempConfig.PublishingFileNameSettings, EntityClassId, PublishModuleTypes.NA);
                StandardForm form = new(VPCCore, nc, false) { FormIcon = IconManager.PackAndGoIconLightUI };
                using (form)
                {
                    // On any result other than OK, TempConfig.PublishingFileNameSettings is not
                    // reassigned.
                    if (form.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }

                    // The editor's returned object replaces the naming settings only after OK.
                    TempConfig.PublishingFileNameSettings = nc.GetValues() as Namings;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(
                        Resources.PublishingError,
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        DisplayName,
                        ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion Event Handlers

        #region UserInterface
        /// <summary>
        /// Processes a command key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter moves focus to the next tab stop, wrapping past the last one, instead of
            // reaching the focused control. Multiline text boxes are excluded so that Enter still
            // starts a new line there.
            if (keyData == Keys.Enter)
            {
                if (ActiveControl is not TextBoxBase { Multiline: true })
                {
                    SelectNextControl(ActiveControl, true, true, true, true);
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetTextInControl()
        {

        }

        #endregion UserInterface

        public sealed override bool ValidateValues()
        {
            try
            {
                // Clearing first means only the results of this run decide the outcome.
                ResultItems.Clear();

                GetValues();

                if (string.IsNullOrWhiteSpace(DisplayName))
                {
                    ResultItems.Add(new ResultItem(Resources.PackAndGoRules, Resources.DisplayNameMustNotBeEmpty, Results.Error));
                }

                // Any item ranked above Results.Success, such as the Error added for a blank name,
                // makes validation fail; with no items it returns true.
                return !ResultItems.Exists(ri => ri.Result > Results.Success);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues,
                                    GetType().Name,
                                    MethodBase.GetCurrentMethod().Name,
                                    DisplayName,
                                    ex.Message));
            }
        }

        public sealed override Size GetControlSize()
        {
            // The size is fixed at 500 by 400, whatever the content.
            return new Size(500, 400);
        }

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Only the designer components container is disposed here; the child controls are
            // handled by the base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The three group boxes stack in tlpMain: name in row 0, path and naming in row 1, package
        /// settings in row 2. The combo default values are set before any items exist, and event
        /// handlers are wired here, so later text and selection changes reach TempConfig. Layout
        /// stays suspended until every control is added.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PackAndGoConfigControl));
            tlpMain = new TableLayoutPanel();
            gbPathAndName = new GroupBox();
            cbPathModeEnum = new PackAndGoPathModeComboBox();
            btnNameSettings = new Button();
            btnRootPath = new Button();
            lbRoot = new Label();
            tbRoot = new TextBox();
            lbNameSettings = new Label();
            lbPathSetting = new Label();
            gbPackageSettings = new GroupBox();
            cbTypeOfPackageEnum = new PackAndGoPackageTypesComboBox();
            chbIncludeOriginalFiles = new CheckBox();
            lbTypeOfPackage = new Label();
            gbConfigName = new GroupBox();
            tbConfigName = new TextBox();
            lbConfigName = new Label();
            tlpMain.SuspendLayout();
            gbPathAndName.SuspendLayout();
            gbPackageSettings.SuspendLayout();
            gbConfigName.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbPathAndName, 0, 1);
            tlpMain.Controls.Add(gbPackageSettings, 0, 2);
            tlpMain.Controls.Add(gbConfigName, 0, 0);
            tlpMain.Name = "tlpMain";
            // 
            // gbPathAndName
            // 
            resources.ApplyResources(gbPathAndName, "gbPathAndName");
            gbPathAndName.Controls.Add(cbPathModeEnum);
            gbPathAndName.Controls.Add(btnNameSettings);
            gbPathAndName.Controls.Add(btnRootPath);
            gbPathAndName.Controls.Add(lbRoot);
            gbPathAndName.Controls.Add(tbRoot);
            gbPathAndName.Controls.Add(lbNameSettings);
            gbPathAndName.Controls.Add(lbPathSetting);
            gbPathAndName.Name = "gbPathAndName";
            gbPathAndName.TabStop = false;
            // 
            // cbPathModeEnum
            // 
            resources.ApplyResources(cbPathModeEnum, "cbPathModeEnum");
            cbPathModeEnum.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPathModeEnum.FormattingEnabled = true;
            cbPathModeEnum.Name = "cbPathModeEnum";
            cbPathModeEnum.SelectedEnumValue = TargetStructure.FlatList;
            cbPathModeEnum.SelectedIndexChanged += CbPathModeEnum_SelectedIndexChanged;
            // 
            // btnNameSettings
            // 
            resources.ApplyResources(btnNameSettings, "btnNameSettings");
            btnNameSettings.Cursor = Cursors.Default;
            btnNameSettings.Name = "btnNameSettings";
            btnNameSettings.UseVisualStyleBackColor = true;
            btnNameSettings.Click += ButtonNameSettings_Click;
            // 
            // btnRootPath
            // 
            resources.ApplyResources(btnRootPath, "btnRootPath");
            btnRootPath.Name = "btnRootPath";
            btnRootPath.UseVisualStyleBackColor = true;
            btnRootPath.Click += ButtonRootPath_Click;
            // 
            // lbRoot
            // 
            resources.ApplyResources(lbRoot, "lbRoot");
            lbRoot.Name = "lbRoot";
            // 
            // tbRoot
            // 
            resources.ApplyResources(tbRoot, "tbRoot");
            tbRoot.Name = "tbRoot";
            tbRoot.TextChanged += TextBoxRoot_TextChanged;
            tbRoot.Leave += TextBoxRoot_Leave;
            // 
            // lbNameSettings
            // 
            resources.ApplyResources(lbNameSettings, "lbNameSettings");
            lbNameSettings.Name = "lbNameSettings";
            // 
            // lbPathSetting
            // 
            resources.ApplyResources(lbPathSetting, "lbPathSetting");
            lbPathSetting.Name = "lbPathSetting";
            // 
            // gbPackageSettings
            // 
            resources.ApplyResources(gbPackageSettings, "gbPackageSettings");
            gbPackageSettings.Controls.Add(cbTypeOfPackageEnum);
            gbPackageSettings.Controls.Add(chbIncludeOriginalFiles);
            gbPackageSettings.Controls.Add(lbTypeOfPackage);
            gbPackageSettings.Name = "gbPackageSettings";
            gbPackageSettings.TabStop = false;
            // 
            // cbTypeOfPackageEnum
            // 
            resources.ApplyResources(cbTypeOfPackageEnum, "cbTypeOfPackageEnum");
            cbTypeOfPackageEnum.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTypeOfPackageEnum.FormattingEnabled = true;
            cbTypeOfPackageEnum.Name = "cbTypeOfPackageEnum";
            cbTypeOfPackageEnum.SelectedEnumValue = PackAndGoPackageTypes.UncompressedPackage;
            cbTypeOfPackageEnum.SelectedIndexChanged += CbTypeOfPackageEnum_SelectedIndexChanged;
            // 
            // chbIncludeOriginalFiles
            // 
            resources.ApplyResources(chbIncludeOriginalFiles, "chbIncludeOriginalFiles");
            chbIncludeOriginalFiles.Name = "chbIncludeOriginalFiles";
            chbIncludeOriginalFiles.UseVisualStyleBackColor = true;
            chbIncludeOriginalFiles.CheckedChanged += CheckBoxIncludeOriginalFiles_CheckedChanged;
            // 
            // lbTypeOfPackage
            // 
            resources.ApplyResources(lbTypeOfPackage, "lbTypeOfPackage");
            lbTypeOfPackage.Name = "lbTypeOfPackage";
            // 
            // gbConfigName
            // 
            resources.ApplyResources(gbConfigName, "gbConfigName");
            gbConfigName.Controls.Add(tbConfigName);
            gbConfigName.Controls.Add(lbConfigName);
            gbConfigName.Name = "gbConfigName";
            gbConfigName.TabStop = false;
            // 
            // tbConfigName
            // 
            resources.ApplyResources(tbConfigName, "tbConfigName");
            tbConfigName.Name = "tbConfigName";
            tbConfigName.TextChanged += TextBoxConfigName_TextChanged;
            // 
            // lbConfigName
            // 
            resources.ApplyResources(lbConfigName, "lbConfigName");
            lbConfigName.Name = "lbConfigName";
            // 
            // PackAndGoConfigControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "PackAndGoConfigControl";
            Load += LoadControl;
            tlpMain.ResumeLayout(false);
            gbPathAndName.ResumeLayout(false);
            gbPathAndName.PerformLayout();
            gbPackageSettings.ResumeLayout(false);
            gbPackageSettings.PerformLayout();
            gbConfigName.ResumeLayout(false);
            gbConfigName.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Designer
    }
}
