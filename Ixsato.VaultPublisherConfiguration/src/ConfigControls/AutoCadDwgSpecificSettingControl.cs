/*
 * Shows and edits the AutoCAD DWG settings on a copy of the given module configuration. The
 * constructor stores the configuration, InitializeComponents makes the copy and builds two combo
 * boxes, and UpdateValuesBySaveConfig puts the stored values into the boxes. GetValues writes the
 * selections back into the copy and returns it, so the caller's object changes only if the caller
 * stores what GetValues returns.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the AutoCAD DWG module: the application that saves the drawing and the DWG
    /// version it is saved in. Edits go to a copy of the module's specific configuration (the defaults
    /// when it was given another type); GetValues writes the fields into the copy and returns it.
    /// </summary>
    public class AutoCadDwgSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private EnumComboBox2<AutoCadPublishingApplications> cbPublishingApplication;
        private EnumComboBox2<AutoCadDwgSupportVersions> cbTargetAutoCadDwgVersion;

        public AutoCadDwgSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            // Config must be set before InitializeComponents, which clones it, and the controls
            // must exist before UpdateValuesBySaveConfig fills them.
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private AutoCadDwgSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // If config is null or of another type, or Clone returns something else, the as
                // casts yield null and a new default configuration is edited instead.
                TempSpecificConfig = (Config as AutoCadDwgSpecificConfiguration)?.Clone() as AutoCadDwgSpecificConfiguration ?? new AutoCadDwgSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.AutoCadDwg.GetDescription();
            }
            catch (Exception ex)
            {
                // The exception is only shown, not rethrown, so the control is still created.
                // DisplayName is still empty here if the failure came before it was set.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbPublishingApplication.SelectedEnumValue = TempSpecificConfig.PublishingApplication;
                cbTargetAutoCadDwgVersion.SelectedEnumValue = TempSpecificConfig.TargetAutoCadDwgVersion;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                TempSpecificConfig.PublishingApplication = cbPublishingApplication.SelectedEnumValue;
                TempSpecificConfig.TargetAutoCadDwgVersion = cbTargetAutoCadDwgVersion.SelectedEnumValue;
                // Each call returns the same copy, updated with the current selections.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbPublishingApplication = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishingApplication,
                ConfigControlLayout.EnumCombo<AutoCadPublishingApplications>(v => v.GetDescription(), AutoCadPublishingApplications.AutoCad, AutoCadPublishingApplications.AcCoreConsole, AutoCadPublishingApplications.TrueViewCoreConsole));
            cbTargetAutoCadDwgVersion = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_TargetAutoCadDwgVersion,
                ConfigControlLayout.EnumCombo<AutoCadDwgSupportVersions>(v => v.GetDescription()));
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(AutoCadDwgSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
