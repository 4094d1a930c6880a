/*
 * Edits the settings of the Inventor DXF module on a clone of the given configuration, or a new
 * default when it is of another type, leaving the original unchanged. The shared Inventor options
 * control is created on the same copy and writes into it as the user edits. This page's
 * flat-pattern flag and option text are loaded into the controls after construction and written
 * back only when GetValues is called, which returns the one copy each time.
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
    /// The settings page of the Inventor DXF (flat pattern) module: the Inventor options, whether a
    /// missing flat pattern is created, and the export options. Edits go to a copy of the module's
    /// specific configuration (the defaults when it was given another type); GetValues writes the
    /// fields into the copy and returns it.
    /// </summary>
    public class InventorDxfSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        private CheckBox chbCreateFlatPattenAutomatically;
        private TextBox tbOptions;

        public InventorDxfSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            // Runs after the copy and controls exist; it reads the copy, not Config.
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorDxfSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // Example: a null Config or one of another module type gives null from the as
                // cast, so the page starts from new InventorDxfSpecificConfiguration defaults.
                TempSpecificConfig = (Config as InventorDxfSpecificConfiguration)?.Clone() as InventorDxfSpecificConfiguration ?? new InventorDxfSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorDxf.GetDescription();
                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
            }
            catch (Exception ex)
            {
                // A failure is shown rather than thrown, so construction goes on.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                chbCreateFlatPattenAutomatically.Checked = TempSpecificConfig.CreateFlatPattenAutomatically;
                // A null option text shows as an empty box, and GetValues then stores the box's
                // text in its place.
                tbOptions.Text = TempSpecificConfig.Options ?? string.Empty;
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
                TempSpecificConfig.CreateFlatPattenAutomatically = chbCreateFlatPattenAutomatically.Checked;
                TempSpecificConfig.Options = tbOptions.Text;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // A failure while reading the fields is thrown with the page, class and method
                // named in its message.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            chbCreateFlatPattenAutomatically = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_CreateFlatPatternAutomatically, new CheckBox());
            tbOptions = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_DxfExportOptions, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 96F);
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(InventorDxfSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
