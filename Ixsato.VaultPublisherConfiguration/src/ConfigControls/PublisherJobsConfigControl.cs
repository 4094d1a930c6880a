/*
 * Configures publisher jobs by stacking sub-controls, currently one JobsSettingControl, in a
 * single-column table layout. The constructor stores the configuration object, builds the layout
 * and sets the identity fields inherited from BaseConfigControl. It then creates the sub-control
 * from Config.Jobs and the job list in the core's utilities. GetValues reads the job list back
 * from that sub-control into the same Config instance and returns it. Initialization errors are
 * shown in a message box instead of being thrown to the caller.
 */
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class PublisherJobsConfigControl : BaseConfigControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMain;

        public PublisherJobsConfigControl(PublisherConfigurationCore vpcCore,
            PublishersJobsConfiguration config) : base(vpcCore)
        {
            // Config must be set before InitializeComponents, because GetSubControls reads
            // Config.Jobs.
            Config = config;

            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = ConfigControlType.PublisherJobs.GetDescription();
                EntityClassId = EntityClassIds.NA;
                SystemName = ConfigControlType.PublisherJobs.ToString();
                CfgControlType = ConfigControlType.PublisherJobs;
                BaseControl = this;

                // If GetSubControls throws, SubControls keeps this empty list, so GetValues still
                // has a list to iterate.
                SubControls = [];
                AddSubControls();
            }
            catch (Exception e)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.InitializeControlError,
                        GetType().Name,
                        MethodBase.GetCurrentMethod()!.Name,
                        DisplayName,
                        e.Message), string.Empty);
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
        }

        private void AddSubControls()
        {
            SubControls = GetSubControls();

            tlpMain.RowStyles.Clear();
            // Each sub-control gets its own row in list order, with an absolute height one pixel
            // taller than the control; for example, a 120 px control gets a 121 px row.
            for (var index = 0; index < SubControls.Count; index++)
            {
                var control = SubControls[index];
                // Docking with zero padding and margin makes the sub-control fill its row exactly.
                control.Dock = DockStyle.Fill;
                control.Padding = new Padding(0);
                control.Margin = new Padding(0);

                tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, control.Height + 1));
                tlpMain.Controls.Add(control, 0, index);
            }
        }

        private List<BaseConfigControl> GetSubControls()
        {
            var controls = new List<BaseConfigControl>();

            try
            {
                // The sub-control is also kept in JobsSettingsCtrl and is the only entry in the
                // returned list.
                JobsSettingsCtrl = new JobsSettingControl(VPCCore, Config.Jobs, VPCCore.Utils.PublishersJobs);
                controls.Add(JobsSettingsCtrl);

                return controls;
            }
            catch (Exception e)
            {
                // This wrapped exception is caught by InitializeComponents and shown there.
                throw new Exception(string.Format(Resources.ErrorDuringAddSubControlsForPublishModule,
                    GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name,
                    DisplayName,
                    e.Message));
            }
        }

        public sealed override bool ValidateValues()
        {
            return true;
        }

        public sealed override object GetValues()
        {
            try
            {
                // Only JobsSettingControl entries write back. If their GetValues result is not a
                // List<PublisherJobItem>, the cast yields null and Config.Jobs becomes null.
                SubControls.ForEach(c =>
                {
                    if (c is JobsSettingControl)
                        Config.Jobs = c.GetValues() as List<PublisherJobItem>;
                });

                // This returns the same configuration instance that was passed to the constructor,
                // now updated in place.
                return Config;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom, GetType().Name,
                    MethodBase.GetCurrentMethod()!.Name, DisplayName, e.Message));
            }
        }

        private List<BaseConfigControl> SubControls { get; set; }

        private JobsSettingControl JobsSettingsCtrl { get; set; }

        private PublishersJobsConfiguration Config { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PublisherJobsConfigControl));
            tlpMain = new TableLayoutPanel();
            SuspendLayout();
            // tlpMain
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Name = "tlpMain";
            // PublisherJobsConfigControl
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "PublisherJobsConfigControl";
            ResumeLayout(false);
        }
    }
}
