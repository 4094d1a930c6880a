/*
 * Shows the general settings (logging level and path, language, and whether AutoCAD, Inventor and
 * Office may be closed) as rows of one table and writes them back into the same
 * GeneralConfiguration object. The constructor sets Config first, builds the rows, then fills them
 * from Config. GetValues copies every row back and returns that object. Edits therefore go
 * straight into the caller's configuration, unlike the module settings pages, which work on a
 * copy.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The General tab of the configuration dialog: logging level and path, language, and which
    /// applications the publisher may close. GetValues writes the fields into the configuration the
    /// tab was given and returns it.
    /// </summary>
    public class GeneralConfigControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private EnumComboBox2<TraceLevel> cbLoggingLevel;
        private TextBox tbLoggingPath;
        private EnumComboBox2<SupportedLanguages> cbLanguage;
        private CheckBox chbKillAutoCad;
        private CheckBox chbKillInventor;
        private CheckBox chbKillOffice;

        public GeneralConfigControl(PublisherConfigurationCore vpcCore, GeneralConfiguration config)
            : base(vpcCore)
        {
            // A null argument gives a new default configuration, so the rows and GetValues never
            // meet a null Config. The caller then sees the edits only through the object GetValues
            // returns.
            Config = config ?? new GeneralConfiguration();
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private GeneralConfiguration Config { get; }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                CfgControlType = ConfigControlType.General;
                DisplayName = ConfigControlType.General.GetDescription();
                SystemName = ConfigControlType.General.ToString();
                // NA marks this tab as belonging to no entity class.
                EntityClassId = EntityClassIds.NA;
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
                // A level the combo box does not offer clears the selection, and GetValues would
                // then write the enum's default back.
                cbLoggingLevel.SelectedEnumValue = Config.LoggingLevel;
                // A null path is shown as empty, and GetValues then stores an empty string, not
                // null.
                tbLoggingPath.Text = Config.LoggingPath ?? string.Empty;
                cbLanguage.SelectedEnumValue = Config.SelectedLanguage;
                chbKillAutoCad.Checked = Config.KillAutoCadApplication;
                chbKillInventor.Checked = Config.KillInventorApplication;
                chbKillOffice.Checked = Config.KillOfficeApplications;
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
                // Each row is written back without checks, so an empty path box stores an empty
                // LoggingPath.
                Config.LoggingLevel = cbLoggingLevel.SelectedEnumValue;
                Config.LoggingPath = tbLoggingPath.Text;
                Config.SelectedLanguage = cbLanguage.SelectedEnumValue;
                Config.KillAutoCadApplication = chbKillAutoCad.Checked;
                Config.KillInventorApplication = chbKillInventor.Checked;
                Config.KillOfficeApplications = chbKillOffice.Checked;
                return Config;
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
            cbLoggingLevel = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_LoggingLevel, ConfigControlLayout.EnumCombo<TraceLevel>(l => l.ToString()));
            tbLoggingPath = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_LoggingPath, new TextBox());
            cbLanguage = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_Language, ConfigControlLayout.EnumCombo<SupportedLanguages>(l => l.GetDescription()));
            chbKillAutoCad = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillAutoCadApplication, new CheckBox());
            chbKillInventor = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillInventorApplication, new CheckBox());
            chbKillOffice = ConfigControlLayout.AddRow(tlpMain, Resources.GeneralConfigControl_KillOfficeApplications, new CheckBox());
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(GeneralConfigControl);
            Size = new System.Drawing.Size(600, 400);
            ResumeLayout(false);
        }
    }
}
