/*
 * Edits the Inventor 3D PDF module's settings on a working copy. The shared Inventor options sit
 * in an InventorCommonSpecificConfigurationControl docked at the top, and the template file name
 * is in a table below it. InitializeComponents clones the given configuration, or starts from
 * defaults when it is null or of another type, builds the table, and then adds the shared control
 * over the same copy. GetValues writes only the template name itself and returns the copy, which
 * by then also holds whatever the shared control wrote into it.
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
    /// The settings page of the Inventor 3D PDF module: the Inventor options and the template file.
    /// Edits go to a copy of the module's specific configuration (the defaults when it was given
    /// another type); GetValues writes the fields into the copy and returns it.
    /// </summary>
    public class Inventor3dPdfSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        private TextBox tbTemplateFileName;

        public Inventor3dPdfSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private Inventor3dPdfSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // The as-casts turn a null config, a foreign type, or a Clone of another type into
                // the defaults instead of throwing.
                TempSpecificConfig = (Config as Inventor3dPdfSpecificConfiguration)?.Clone() as Inventor3dPdfSpecificConfiguration ?? new Inventor3dPdfSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.Inventor3dPdf.GetDescription();
                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // A null template name is shown as empty, and GetValues then stores an empty
                // string.
                tbTemplateFileName.Text = TempSpecificConfig.TemplateFileName ?? string.Empty;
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
                // The name is stored without checks, so an empty box gives an empty template name.
                TempSpecificConfig.TemplateFileName = tbTemplateFileName.Text;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // The original exception survives only as part of the message text.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            tbTemplateFileName = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_TemplateFileName, new TextBox());
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(Inventor3dPdfSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
