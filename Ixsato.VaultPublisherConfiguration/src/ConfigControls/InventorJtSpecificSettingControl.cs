/*
 * Edits the settings of the Inventor JT module on a clone of the given configuration, or a new
 * default when it is of another type, leaving the original unchanged. The shared Inventor options
 * control writes into that copy as the user edits it. The twelve fields of this page are loaded
 * from the copy by UpdateValuesBySaveConfig once construction is done, and copied back by
 * GetValues, which returns the same instance on every call. Loading failures are shown in a
 * message box, while failures in GetValues are thrown.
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
    /// The settings page of the Inventor JT module: the Inventor options, an optional configuration
    /// file, what the export includes, and the JT output. Edits go to a copy of the module's specific
    /// configuration (the defaults when it was given another type); GetValues writes the fields into
    /// the copy and returns it.
    /// </summary>
    public class InventorJtSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        /// <summary>
        /// Only the checkbox value and the path are held; the path box stays editable whatever the
        /// checkbox shows.
        /// </summary>
        private CheckBox chbUseConfigurationFile;
        private TextBox tbConfigurationFile;
        private CheckBox chbWorkPlanes;
        private CheckBox chbWorkAxes;
        private CheckBox chbWorkPoints;
        private CheckBox chbSketches;
        private CheckBox chbProductManufacturingInformation;
        /// <summary>
        /// The three JT combos show the raw enum names through ToString, not descriptions.
        /// </summary>
        private EnumComboBox2<JtOutputFileType> cbOutputFileType;
        private CheckBox chbXTBrep;
        private CheckBox chbJTBrep;
        private EnumComboBox2<JtFileStructure> cbFileStructure;
        private EnumComboBox2<JtVersion> cbVersion;

        public InventorJtSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            // Must follow InitializeComponents, which creates the copy and the controls it reads.
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorJtSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // Example: passing an InventorDxfSpecificConfiguration gives null from the as
                // cast, so the page starts from a new InventorJtSpecificConfiguration with its
                // defaults.
                TempSpecificConfig = (Config as InventorJtSpecificConfiguration)?.Clone() as InventorJtSpecificConfiguration ?? new InventorJtSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorJt.GetDescription();
                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
            }
            catch (Exception ex)
            {
                // Shown, not thrown, so the constructor still goes on to load values.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                chbUseConfigurationFile.Checked = TempSpecificConfig.UseConfigurationFile;
                // A null path shows as an empty box.
                tbConfigurationFile.Text = TempSpecificConfig.ConfigurationFile ?? string.Empty;
                chbWorkPlanes.Checked = TempSpecificConfig.WorkPlanes;
                chbWorkAxes.Checked = TempSpecificConfig.WorkAxes;
                chbWorkPoints.Checked = TempSpecificConfig.WorkPoints;
                chbSketches.Checked = TempSpecificConfig.Sketches;
                chbProductManufacturingInformation.Checked = TempSpecificConfig.ProductManufacturingInformation;
                cbOutputFileType.SelectedEnumValue = TempSpecificConfig.OutputFileType;
                chbXTBrep.Checked = TempSpecificConfig.XTBrep;
                chbJTBrep.Checked = TempSpecificConfig.JTBrep;
                cbFileStructure.SelectedEnumValue = TempSpecificConfig.FileStructure;
                cbVersion.SelectedEnumValue = TempSpecificConfig.Version;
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
                TempSpecificConfig.UseConfigurationFile = chbUseConfigurationFile.Checked;
                // The path is stored whether or not the configuration file checkbox is set;
                // nothing here links the two.
                TempSpecificConfig.ConfigurationFile = tbConfigurationFile.Text;
                TempSpecificConfig.WorkPlanes = chbWorkPlanes.Checked;
                TempSpecificConfig.WorkAxes = chbWorkAxes.Checked;
                TempSpecificConfig.WorkPoints = chbWorkPoints.Checked;
                TempSpecificConfig.Sketches = chbSketches.Checked;
                TempSpecificConfig.ProductManufacturingInformation = chbProductManufacturingInformation.Checked;
                // Each combo returns its selected value as the enum, so no text conversion is
                // needed here.
                TempSpecificConfig.OutputFileType = cbOutputFileType.SelectedEnumValue;
                TempSpecificConfig.XTBrep = chbXTBrep.Checked;
                TempSpecificConfig.JTBrep = chbJTBrep.Checked;
                TempSpecificConfig.FileStructure = cbFileStructure.SelectedEnumValue;
                TempSpecificConfig.Version = cbVersion.SelectedEnumValue;
                // The same copy is returned on every call, so a caller holding an earlier result
                // sees these later writes.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // Rethrown with the page, class and method named in the message.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Each field gets one labelled row from AddRow, which returns the control placed in it, so
        /// the fields are assigned here.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            chbUseConfigurationFile = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_UseConfigurationFile, new CheckBox());
            tbConfigurationFile = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_ConfigurationFile, new TextBox());
            chbWorkPlanes = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_WorkPlanes, new CheckBox());
            chbWorkAxes = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_WorkAxes, new CheckBox());
            chbWorkPoints = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_WorkPoints, new CheckBox());
            chbSketches = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_IncludeSketches, new CheckBox());
            chbProductManufacturingInformation = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_ProductManufacturingInformation, new CheckBox());
            cbOutputFileType = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_OutputFileType, ConfigControlLayout.EnumCombo<JtOutputFileType>(v => v.ToString()));
            chbXTBrep = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_XTBrep, new CheckBox());
            chbJTBrep = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_JTBrep, new CheckBox());
            cbFileStructure = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_FileStructure, ConfigControlLayout.EnumCombo<JtFileStructure>(v => v.ToString()));
            cbVersion = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_JtVersion, ConfigControlLayout.EnumCombo<JtVersion>(v => v.ToString()));
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(InventorJtSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
