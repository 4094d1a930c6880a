/*
 * Shows and edits the AutoCAD PDF plot settings on a copy of the given module configuration.
 * InitializeComponents clones the configuration, or starts from defaults, and builds the rows.
 * UpdateValuesBySaveConfig loads the copy into two combo boxes, two number boxes, a check box and
 * a text box, and GetValues writes them back into the copy and returns it. The page numbers and
 * the separate-file switch are saved as entered, whatever range is chosen.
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
    /// The settings page of the AutoCAD PDF module: the application that plots, the range of layouts
    /// and pages, the plot style table. Edits go to a copy of the module's specific configuration (the
    /// defaults when it was given another type); GetValues writes the fields into the copy and returns
    /// it.
    /// </summary>
    public class AutoCadPdfSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private EnumComboBox2<AutoCadPublishingApplications> cbPublishingApplication;
        private EnumComboBox2<AutoCadPublishRanges> cbPublishRange;
        private NumericUpDown nudPublishFromPage;
        private NumericUpDown nudPublishToPage;
        private CheckBox chbSheetAsSeparateFile;
        private TextBox tbStyleSheetName;

        public AutoCadPdfSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            // Config has to be set first because InitializeComponents clones it.
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private AutoCadPdfSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // A null config, or one of another type, leaves the as casts with null, so a new
                // default configuration is edited.
                TempSpecificConfig = (Config as AutoCadPdfSpecificConfiguration)?.Clone() as AutoCadPdfSpecificConfiguration ?? new AutoCadPdfSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.AutoCadPdf.GetDescription();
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
                cbPublishingApplication.SelectedEnumValue = TempSpecificConfig.PublishingApplication;
                cbPublishRange.SelectedEnumValue = TempSpecificConfig.PublishRange;
                ConfigControlLayout.SetNumber(nudPublishFromPage, TempSpecificConfig.PublishFromPage);
                ConfigControlLayout.SetNumber(nudPublishToPage, TempSpecificConfig.PublishToPage);
                chbSheetAsSeparateFile.Checked = TempSpecificConfig.SheetAsSeparateFile;
                // A null style sheet name shows as an empty box. GetValues then writes back the
                // empty string, so null becomes "" after one round trip.
                tbStyleSheetName.Text = TempSpecificConfig.StyleSheetName ?? string.Empty;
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
                TempSpecificConfig.PublishRange = cbPublishRange.SelectedEnumValue;
                // NumericUpDown.Value is a decimal, and the int cast drops any fraction toward
                // zero: 3.7 would be stored as 3.
                TempSpecificConfig.PublishFromPage = (int)nudPublishFromPage.Value;
                TempSpecificConfig.PublishToPage = (int)nudPublishToPage.Value;
                TempSpecificConfig.SheetAsSeparateFile = chbSheetAsSeparateFile.Checked;
                TempSpecificConfig.StyleSheetName = tbStyleSheetName.Text;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // The failure becomes a plain Exception whose text carries the page name, type,
                // method and the original message. By then the copy may already hold some of the
                // new values.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The application combo is given three listed applications and the range combo four listed
        /// ranges.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbPublishingApplication = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishingApplication,
                ConfigControlLayout.EnumCombo<AutoCadPublishingApplications>(v => v.GetDescription(), AutoCadPublishingApplications.AutoCad, AutoCadPublishingApplications.AcCoreConsole, AutoCadPublishingApplications.TrueViewCoreConsole));
            cbPublishRange = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishingRange,
                ConfigControlLayout.EnumCombo<AutoCadPublishRanges>(v => v.GetDescription(), AutoCadPublishRanges.All, AutoCadPublishRanges.Model, AutoCadPublishRanges.Layouts, AutoCadPublishRanges.CustomLayoutSelection));
            nudPublishFromPage = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishPageFrom, ConfigControlLayout.Number(1, 9999));
            nudPublishToPage = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishTo, ConfigControlLayout.Number(1, 9999));
            chbSheetAsSeparateFile = ConfigControlLayout.AddRow(tlpMain, Resources.PageAsSeparateFile, new CheckBox());
            tbStyleSheetName = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_StyleSheetName, new TextBox());
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(AutoCadPdfSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
