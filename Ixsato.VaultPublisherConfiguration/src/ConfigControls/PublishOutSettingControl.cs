/*
 * Provides a Windows Forms settings page for the publication output's root folder and its target
 * folder structure. The constructor keeps the passed configuration, builds the controls, creates a
 * working copy in TempConfig, and fills the structure combo box with sorted names before loading
 * the saved values into the controls. The text box, the folder dialog and the combo box write
 * their changes into TempConfig through their event handlers. GetValues hands TempConfig out, and
 * ValidateValues checks it. The combo box must be filled before UpdateValuesBySaveConfig runs,
 * because that method can only select a name that is already listed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class PublishOutSettingControl : BaseConfigControl
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbPath;
        private Button btnRootPath;
        private Label lbRoot;
        private TextBox tbRoot;
        private Label lbPathSetting;
        private ComboBox cbPathModeSetting;
        private TableLayoutPanel tlpMain;

        /// <summary>
        /// The configuration passed to the constructor; the code here only reads it.
        /// </summary>
        private ITargetPublicationConfiguration Config { get; set; }
        /// <summary>
        /// Working copy that every handler writes to and that GetValues and ValidateValues use.
        /// </summary>
        private PublishingOutSettingConfiguration TempConfig { get; set; }
        /// <summary>
        /// False both when TempConfig is null and when the flag is off.
        /// </summary>
        internal bool TempUseParameterTargetFileName => TempConfig is { UseParameterTargetFileName: true };
        /// <summary>
        /// Display names of all TargetStructure values, sorted alphabetically.
        /// </summary>
        private List<string> PathModes { get; set; }

        #region Init

        /// <summary>
        /// Initialization must complete before UpdateValuesBySaveConfig, since that method relies
        /// on the combo items and on TempConfig existing.
        /// </summary>
        public PublishOutSettingControl(PublisherConfigurationCore vpcCore,
            ITargetPublicationConfiguration config) : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = Resources.PublishOutSettingControl_DisplayName;

                BaseControl = this;

                // A configuration of the expected type is cloned; any other type leaves the page
                // working on a fresh default instance.
                if (Config is PublishingOutSettingConfiguration nextCfg)
                {
                    TempConfig = (PublishingOutSettingConfiguration)nextCfg.Clone();
                }
                else
                {
                    TempConfig = new PublishingOutSettingConfiguration();
                }


                SetPathModeCombobox();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.CommonControls_InitializeComponents,
                        DisplayName,
                        ex.Message), "");
            }
        }

        private void SetPathModeCombobox()
        {
            try
            {
                PathModes = GetPathModeValues();

                // Stored as strings, so selection and lookups compare display names rather than
                // enum values.
                cbPathModeSetting.Items.AddRange(PathModes.ToArray());
                if (cbPathModeSetting.Items.Count > 0)
                {
                    // This selection raises SelectedIndexChanged, which writes Flat_AllDocuments
                    // into TempConfig.FolderStructure and overrides the cloned value until
                    // UpdateValuesBySaveConfig selects the saved structure.
                    cbPathModeSetting.SelectedItem = TargetStructure.Flat_AllDocuments.ToTargetStructureName();
                }
            }
            catch (Exception ex)
            {
                // The rethrown exception is caught in InitializeComponents and shown there as a
                // message box.
                throw new Exception(
                    string.Format(Resources.PublishOutSettingControl_UnableSetPathStructuresCombobox,
                        GetType().Name,
                        MethodBase.GetCurrentMethod()?.Name,
                        ex.Message));
            }
        }

        private List<string> GetPathModeValues()

        {
            try
            {
                var pathModes = new List<string>();
                foreach (var temp in Enum.GetValues(typeof(TargetStructure)))
                {
                    pathModes.Add(((TargetStructure)temp).ToTargetStructureName());
                }

                // The combo order follows the sorted names, not the order in which the enum
                // declares its values.
                pathModes = pathModes.OrderBy(t => t).ToList();
                return pathModes;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(Resources.PublishOutSettingControl_UnableGetPathStructures,
                        GetType().Name,
                        MethodBase.GetCurrentMethod()?.Name,
                        ex.Message));
            }
        }

        #endregion

        #region Implementation IConfigControl

        /// <summary>
        /// Setting the controls here raises their change events, so TempConfig picks up the saved
        /// root path (trimmed) and folder structure.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (Config is PublishingOutSettingConfiguration cfg)
                {
                    // Setting Text raises TextChanged, which copies the trimmed text into
                    // TempConfig.RootPath.
                    tbRoot.Text = cfg.RootPath;

                    // A saved structure whose name is not listed is skipped, and the combo keeps
                    // its default Flat_AllDocuments selection.
                    if (cbPathModeSetting != null && cbPathModeSetting.Items.Count > 0 &&
                        cbPathModeSetting.Items.Contains(cfg.FolderStructure.ToTargetStructureName()))
                    {
                        cbPathModeSetting.SelectedItem = cfg.FolderStructure.ToTargetStructureName();
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()?.Name,
                    DisplayName,
                    ex.Message), "");
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // Returns the working object itself, so changes made later in this control also
                // reach whoever holds the result.
                return TempConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues,
                    DisplayName,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()?.Name,
                    ex.Message));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// SetTextInControl has an empty body, so loading currently does nothing beyond running it
        /// inside the error handler.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message),
                    DisplayName);
            }
        }

        /// <summary>
        /// Opens folder browser dialog for selecting root path
        /// </summary>
        private void ButtonRootPath_Click(object sender, EventArgs e)
        {
            try
            {
                using var dialog = new FolderBrowserDialog();

                // The dialog starts at the current root only when that path is non-blank and the
                // directory exists; otherwise it opens at its default location.
                if (!string.IsNullOrWhiteSpace(TempConfig.RootPath) &&
                    Directory.Exists(TempConfig.RootPath))
                {
                    dialog.SelectedPath = TempConfig.RootPath;
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The tbRoot assignment below then raises TextChanged, which stores the
                    // trimmed path again.
                    TempConfig.RootPath = dialog.SelectedPath;
                    tbRoot.Text = dialog.SelectedPath;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(
                    Resources.PublishOutSettingControl_UnableSetRootPath,
                    ex.Message), "");
            }
        }

        /// <summary>
        /// Updates temporary configuration when root path text changes
        /// </summary>
        private void TextBoxRoot_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Trimming stores "  D:\Out " as "D:\Out" while the text box keeps the spaces.
                TempConfig.RootPath = tbRoot.Text.Trim();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources
                        .PublishOutSettingControl_ErrorDuringChangeValueOfRootPath, ex.Message), "");
            }
        }

        /// <summary>
        /// Updates temporary configuration when folder structure selection changes
        /// </summary>
        private void ComboBoxPathModeSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null while nothing is selected, for example before items are
                // added.
                if (cbPathModeSetting.SelectedItem == null)
                {
                    return;
                }

                // Converts the display name back to the enum, the reverse of ToTargetStructureName
                // used when filling the list.
                TempConfig.FolderStructure = cbPathModeSetting.SelectedItem.ToString()!
                .ToTargetStructureByName();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources
                        .PublishOutSettingControl_ErrorDuringChangeValueOfFolderStructure,
                        ex.Message), "");
            }
        }

        #endregion

        #region Support methods

        private void SetTextInControl()
        {
        }

        #endregion
        /// <summary>
        /// Called before saving; the collected ResultItems explain any failure.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Clearing first keeps results from earlier validation runs from piling up.
                ResultItems.Clear();

                // Only blankness is checked; a root path that does not exist still passes.
                if (string.IsNullOrWhiteSpace(TempConfig.RootPath))
                {
                    ResultItems.Add(new ResultItem(
                        string.Format(Resources.ConfigurationLabel, DisplayName),
                        Resources.PublicationPathIsNotDefined,
                        Results.Error));
                }

                // Validation fails when any collected item has a Result greater than zero.
                return !ResultItems.Exists(ri => ri.Result > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name,
                        MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Cleans up resources when control is disposed
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not during
            // finalization.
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
            ComponentResourceManager resources = new(typeof(PublishOutSettingControl));
            gbPath = new GroupBox();
            btnRootPath = new Button();
            lbRoot = new Label();
            tbRoot = new TextBox();
            lbPathSetting = new Label();
            cbPathModeSetting = new ComboBox();
            tlpMain = new TableLayoutPanel();
            gbPath.SuspendLayout();
            tlpMain.SuspendLayout();
            SuspendLayout();
            // 
            // gbPath
            // 
            resources.ApplyResources(gbPath, "gbPath");
            gbPath.Controls.Add(btnRootPath);
            gbPath.Controls.Add(lbRoot);
            gbPath.Controls.Add(tbRoot);
            gbPath.Controls.Add(lbPathSetting);
            gbPath.Controls.Add(cbPathModeSetting);
            gbPath.Name = "gbPath";
            gbPath.TabStop = false;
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
            // 
            // lbPathSetting
            // 
            resources.ApplyResources(lbPathSetting, "lbPathSetting");
            lbPathSetting.Name = "lbPathSetting";
            // 
            // cbPathModeSetting
            // 
            resources.ApplyResources(cbPathModeSetting, "cbPathModeSetting");
            cbPathModeSetting.BackColor = Color.White;
            cbPathModeSetting.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPathModeSetting.FormattingEnabled = true;
            cbPathModeSetting.Name = "cbPathModeSetting";
            cbPathModeSetting.SelectedIndexChanged += ComboBoxPathModeSetting_SelectedIndexChanged;
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbPath, 0, 0);
            tlpMain.Name = "tlpMain";
            // 
            // PublishOutSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "PublishOutSettingControl";
            Load += LoadControl;
            gbPath.ResumeLayout(false);
            gbPath.PerformLayout();
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
