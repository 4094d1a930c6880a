/*
 * Edits the behaviour settings of the central configuration directly on the object it was given,
 * not on a copy. The constructor puts a new BehavioursConfiguration in place of null, and
 * InitializeComponents builds eight check boxes and two text boxes in one table and links the
 * replacement text box to its check box. UpdateValuesBySaveConfig loads the object into the
 * controls, and GetValues writes the controls back into the same object and returns it. Changes
 * therefore reach the caller's configuration as soon as GetValues runs.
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
    /// The Behaviours tab of the configuration dialog: how jobs are split, when a publication is
    /// skipped, which applications are closed, the replacement of illegal characters in file names.
    /// GetValues writes the fields into the configuration the tab was given and returns it.
    /// </summary>
    public class BehavioursConfigControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private CheckBox chbDoNotPublishIfPublishedFileAlreadyExists;
        private CheckBox chbDecomposeCommonPublishJob;
        private CheckBox chbDecomposeJobForVaultItem;
        private CheckBox chbLatestEntityVersionInRevision;
        private CheckBox chbKillAutoCads;
        private CheckBox chbKillInventors;
        private CheckBox chbKillMsOffices;
        private CheckBox chbReplaceIllegalCharacters;
        private TextBox tbReplacementString;
        private TextBox tbLoggingPath;

        public BehavioursConfigControl(PublisherConfigurationCore vpcCore, BehavioursConfiguration config)
            : base(vpcCore)
        {
            // With a null argument the page edits a fresh default object that the caller holds no
            // reference to, so it is reachable only through GetValues.
            Config = config ?? new BehavioursConfiguration();
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BehavioursConfiguration Config { get; }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                CfgControlType = ConfigControlType.Behaviours;
                DisplayName = ConfigControlType.Behaviours.GetDescription();
                SystemName = ConfigControlType.Behaviours.ToString();
                EntityClassId = EntityClassIds.NA;
                // The handler is attached before UpdateValuesBySaveConfig runs, so loading Checked
                // = true raises it and enables the text box. After that, each click toggles
                // whether the text box can be used.
                chbReplaceIllegalCharacters.CheckedChanged += (s, e) => tbReplacementString.Enabled = chbReplaceIllegalCharacters.Checked;
            }
            catch (Exception ex)
            {
                // Only shown, not rethrown. DisplayName is still empty here if InitializeComponent
                // failed, because it is set afterwards.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                chbDoNotPublishIfPublishedFileAlreadyExists.Checked = Config.DoNotPublishIfPublishedFileAlreadyExists;
                chbDecomposeCommonPublishJob.Checked = Config.DecomposeCommonPublishJob;
                chbDecomposeJobForVaultItem.Checked = Config.DecomposeJobForVaultItem;
                chbLatestEntityVersionInRevision.Checked = Config.LatestEntityVersionInRevisionForPubliation;
                chbKillAutoCads.Checked = Config.KillAutoCadsPublicationApplications;
                chbKillInventors.Checked = Config.KillInventorsPublicationApplications;
                chbKillMsOffices.Checked = Config.KillMsOfficesPublicationApplications;
                chbReplaceIllegalCharacters.Checked = Config.ReplaceIllegalCharacters;
                tbReplacementString.Text = Config.ReplacementString ?? string.Empty;
                // This is needed besides the handler because CheckedChanged fires only when the
                // value changes. For a stored false the check box stays false and no event fires,
                // so without this line the text box would keep its default Enabled = true.
                tbReplacementString.Enabled = Config.ReplaceIllegalCharacters;
                tbLoggingPath.Text = Config.LoggingPath ?? string.Empty;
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
                Config.DoNotPublishIfPublishedFileAlreadyExists = chbDoNotPublishIfPublishedFileAlreadyExists.Checked;
                Config.DecomposeCommonPublishJob = chbDecomposeCommonPublishJob.Checked;
                Config.DecomposeJobForVaultItem = chbDecomposeJobForVaultItem.Checked;
                Config.LatestEntityVersionInRevisionForPubliation = chbLatestEntityVersionInRevision.Checked;
                Config.KillAutoCadsPublicationApplications = chbKillAutoCads.Checked;
                Config.KillInventorsPublicationApplications = chbKillInventors.Checked;
                Config.KillMsOfficesPublicationApplications = chbKillMsOffices.Checked;
                Config.ReplaceIllegalCharacters = chbReplaceIllegalCharacters.Checked;
                // The replacement string is saved even while the text box is disabled, so turning
                // replacement off keeps the earlier string.
                Config.ReplacementString = tbReplacementString.Text;
                // Null paths and strings that were loaded as empty boxes come back as empty
                // strings.
                Config.LoggingPath = tbLoggingPath.Text;
                return Config;
            }
            catch (Exception ex)
            {
                // Fields written before the failing one have already changed in Config when this
                // exception leaves.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            chbDoNotPublishIfPublishedFileAlreadyExists = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_DoNotPublishIfPublishedFileAlreadyExists, new CheckBox());
            chbDecomposeCommonPublishJob = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_DecomposeCommonPublishJob, new CheckBox());
            chbDecomposeJobForVaultItem = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_DecomposeJobForVaultItem, new CheckBox());
            chbLatestEntityVersionInRevision = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_LatestEntityVersionInRevision, new CheckBox());
            chbKillAutoCads = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillAutoCadApplication, new CheckBox());
            chbKillInventors = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillInventorApplication, new CheckBox());
            chbKillMsOffices = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillOfficeApplications, new CheckBox());
            chbReplaceIllegalCharacters = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_ReplaceIllegalCharacters, new CheckBox());
            tbReplacementString = ConfigControlLayout.AddRow(tlpMain, Resources.BehavioursConfigControl_ReplacementString, new TextBox());
            tbLoggingPath = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_LoggingPath, new TextBox());
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(BehavioursConfigControl);
            Size = new System.Drawing.Size(600, 400);
            ResumeLayout(false);
        }
    }
}
