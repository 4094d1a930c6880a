using System;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Inventor GEO (sheet metal flat pattern) module: the Inventor options,
    /// and how the GEO settings are given with the export, marker, punch tool, bend builder and
    /// material fields of the configuration, each edited in a property grid (there are about seventy).
    /// Edits go to a copy of the module's specific configuration (the defaults when it was given
    /// another type); GetValues returns the copy.
    /// </summary>
    public class InventorGeoSpecificSettingControl : BaseConfigControl
    {
        private PropertyGrid pgSettings;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;

        public InventorGeoSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorGeoSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                TempSpecificConfig = (Config as InventorGeoSpecificConfiguration)?.Clone() as InventorGeoSpecificConfiguration ?? new InventorGeoSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorGeo.GetDescription();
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
                pgSettings.SelectedObject = TempSpecificConfig;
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
                // The property grid writes each field into the copy as it is edited.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            pgSettings = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, PropertySort = PropertySort.Alphabetical };
            SuspendLayout();
            Controls.Add(pgSettings);
            Name = nameof(InventorGeoSpecificSettingControl);
            Size = new System.Drawing.Size(500, 500);
            ResumeLayout(false);
        }
    }
}
