/*
 * Edits the settings of the Inventor drawing to AutoCAD module on a working copy, so the
 * configuration passed in is left untouched. The copy is built first, then the controls, then the
 * shared Inventor options control, which writes into the copy as the user edits.
 * UpdateValuesBySaveConfig then loads this page's fields from the copy. GetValues writes the
 * DWG/DXF method, target version, separate-sheet flag and option text back into the copy and
 * returns that one instance each time.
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
    /// The settings page of the Inventor drawing to AutoCAD module: the Inventor options, how the
    /// DWG/DXF output is configured, its version and options. Edits go to a copy of the module's
    /// specific configuration (the defaults when it was given another type); GetValues writes the
    /// fields into the copy and returns it.
    /// </summary>
    public class InventorDwgSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        private EnumComboBox2<DwgDxfPublicationConfigurationMethods> cbDwgDxfPublicationConfigMethods;
        private EnumComboBox2<AutoCadDwgSupportVersions> cbTargetAutoCadDwgVersion;
        private CheckBox chbSheetAsSeparateFile;
        private TextBox tbOptions;

        public InventorDwgSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorDrawingToAutoCadSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // Example: given a null configuration or one of another module type, the as cast
                // yields null and the page starts from a new default
                // InventorDrawingToAutoCadSpecificConfiguration.
                TempSpecificConfig = (Config as InventorDrawingToAutoCadSpecificConfiguration)?.Clone() as InventorDrawingToAutoCadSpecificConfiguration ?? new InventorDrawingToAutoCadSpecificConfiguration();
                // The nested version and option objects are cloned as well, or created when
                // missing, so the copy holds its own instances and UpdateValuesBySaveConfig and
                // GetValues can reach their members without null checks.
                TempSpecificConfig.AutoCadDwgDxfVersionConfig = (TempSpecificConfig.AutoCadDwgDxfVersionConfig?.Clone() as AutoCadDwgDxfVersionConfiguration) ?? new AutoCadDwgDxfVersionConfiguration();
                TempSpecificConfig.InventorDwgDxfOption = (TempSpecificConfig.InventorDwgDxfOption?.Clone() as InventorDwgDxfOptionConfiguration) ?? new InventorDwgDxfOptionConfiguration(string.Empty);
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorDrawingToAutoCad.GetDescription();
                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
            }
            catch (Exception ex)
            {
                // Shown, not thrown; the constructor then still calls UpdateValuesBySaveConfig,
                // which catches and shows its own failures.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbDwgDxfPublicationConfigMethods.SelectedEnumValue = TempSpecificConfig.DwgDxfPublicationConfigMethods;
                cbTargetAutoCadDwgVersion.SelectedEnumValue = TempSpecificConfig.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion;
                chbSheetAsSeparateFile.Checked = TempSpecificConfig.SheetAsSeparateFile;
                // A null option text shows as an empty box.
                tbOptions.Text = TempSpecificConfig.InventorDwgDxfOption.Options ?? string.Empty;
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
                // Only this page's fields are written here; the shared Inventor options are
                // already in the copy.
                TempSpecificConfig.DwgDxfPublicationConfigMethods = cbDwgDxfPublicationConfigMethods.SelectedEnumValue;
                TempSpecificConfig.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion = cbTargetAutoCadDwgVersion.SelectedEnumValue;
                TempSpecificConfig.SheetAsSeparateFile = chbSheetAsSeparateFile.Checked;
                TempSpecificConfig.InventorDwgDxfOption.Options = tbOptions.Text;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // Unlike loading, a failure here is thrown, with the page, class and method named
                // in the message.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The method combo offers the two publication methods passed to EnumCombo; each AddRow
        /// returns the control it placed, which is kept in its field.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbDwgDxfPublicationConfigMethods = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_DwgDxfPublicationConfigMethod,
                ConfigControlLayout.EnumCombo<DwgDxfPublicationConfigurationMethods>(v => v.GetDescription(), DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion, DwgDxfPublicationConfigurationMethods.Optimalization));
            cbTargetAutoCadDwgVersion = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_TargetAutoCadDwgVersion,
                ConfigControlLayout.EnumCombo<AutoCadDwgSupportVersions>(v => v.GetDescription()));
            chbSheetAsSeparateFile = ConfigControlLayout.AddRow(tlpMain, Resources.PageAsSeparateFile, new CheckBox());
            tbOptions = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_DwgDxfExportOptions, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }, 96F);
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(InventorDwgSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
