/*
 * Edits the Inventor BOM module's settings on a working copy. The shared Inventor options sit at
 * the top. Below them are rows for the view, level, output type, extension, delimiter and virtual
 * components, a list of BOM columns with a remove button, and two property pickers.
 * InitializeComponents clones the given configuration or starts from defaults, gives the copy its
 * own column list, and wires the pickers so that every chosen property goes through AddColumn.
 * Columns change on the copy at once, while the other rows reach it only when GetValues runs.
 * GetValues returns the copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.VaultPublisherConfiguration.PropertiesSelector;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Inventor BOM module: the Inventor options, the BOM view and its
    /// levels, the output file, and the BOM columns, chosen from Inventor properties, user
    /// properties and vault properties. Edits go to a copy of the module's specific configuration
    /// (the defaults when it was given another type); GetValues writes the fields into the copy and
    /// returns it.
    /// </summary>
    public class InventorBomSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        private EnumComboBox2<BomViewToExport> cbViewToExport;
        private EnumComboBox2<BomStructuredViewLevel> cbStructuredViewLevel;
        private EnumComboBox2<BomOutputFileType> cbOutputFileType;
        private TextBox tbGetBomExtension;
        private TextBox tbItemDelimiter;
        private CheckBox chbExportVirtualComponents;
        /// <summary>
        /// Holds the same InventorPropertyInfo objects as TempSpecificConfig.BomColumns, in the
        /// same order.
        /// </summary>
        private ListBox lsbBomColumns;
        private Button btnRemoveColumn;
        private InventorPropertiesControl InventorPropertiesCtrl;
        private VaultPropertiesControl VaultPropertiesCtrl;

        public InventorBomSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorBomSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // The as-casts turn a null config, a foreign type, or a Clone of another type into
                // a new default configuration.
                TempSpecificConfig = (Config as InventorBomSpecificConfiguration)?.Clone() as InventorBomSpecificConfiguration ?? new InventorBomSpecificConfiguration();
                // The copy gets its own column list, so the loaded configuration keeps its columns until saved.
                TempSpecificConfig.BomColumns = new List<InventorPropertyInfo>(TempSpecificConfig.BomColumns ?? new List<InventorPropertyInfo>());
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorBom.GetDescription();

                // The picker rows are added after InitializeComponent built the other rows, so
                // they sit below the remove button. Each picker is given the working copy.
                InventorPropertiesCtrl = ConfigControlLayout.AddRow(tlpMain, null, new InventorPropertiesControl(TempSpecificConfig), 92F);
                // The Inventor, user and vault pickers all feed the same AddColumn, so duplicates
                // are filtered in one place.
                InventorPropertiesCtrl.OnValueChangedIProperty = AddColumn;
                InventorPropertiesCtrl.OnValueChangedUserIProperty = AddColumn;
                VaultPropertiesCtrl = ConfigControlLayout.AddRow(tlpMain, null, new VaultPropertiesControl(TempSpecificConfig, VPCCore), 48F);
                VaultPropertiesCtrl.OnValueChangedVaultProperty = AddColumn;
                // Called here rather than in InitializeComponent, because the picker rows are the
                // last ones added.
                ConfigControlLayout.Finish(tlpMain);

                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
                // Removes the selected object from the copy's list and from the list box together,
                // so both keep the same contents. With nothing selected, the click does nothing.
                btnRemoveColumn.Click += (s, e) =>
                {
                    if (lsbBomColumns.SelectedItem is InventorPropertyInfo column)
                    {
                        TempSpecificConfig.BomColumns.Remove(column);
                        lsbBomColumns.Items.Remove(column);
                    }
                };
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>Adds the property as a column, unless a column of that property is there already.</summary>
        private void AddColumn(InventorPropertyInfo property)
        {
            // A column counts as present when name, property set and BOM property type all match.
            // For example, the same name from a different property set is added as a second
            // column. Null properties and blank names are ignored.
            if (property == null || string.IsNullOrWhiteSpace(property.PropertyName) ||
                TempSpecificConfig.BomColumns.Any(c => c.PropertyName == property.PropertyName && c.PropertySetGuid == property.PropertySetGuid && c.BomPropertyType == property.BomPropertyType))
            {
                return;
            }
            // The copy and the list box change in the same step, so the remove button finds the
            // same object in both.
            TempSpecificConfig.BomColumns.Add(property);
            lsbBomColumns.Items.Add(property);
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbViewToExport.SelectedEnumValue = TempSpecificConfig.ViewToExport;
                cbStructuredViewLevel.SelectedEnumValue = TempSpecificConfig.StructuredViewLevel;
                cbOutputFileType.SelectedEnumValue = TempSpecificConfig.OutputFileType;
                tbGetBomExtension.Text = TempSpecificConfig.GetBomExtension ?? string.Empty;
                tbItemDelimiter.Text = TempSpecificConfig.ItemDelimiter ?? string.Empty;
                chbExportVirtualComponents.Checked = TempSpecificConfig.ExportVirtualComponents;
                // Cleared first so that repeated calls do not list the columns twice. The list box
                // shows each column by its display name.
                lsbBomColumns.Items.Clear();
                lsbBomColumns.Items.AddRange(TempSpecificConfig.BomColumns.Cast<object>().ToArray());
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
                // Only the scalar rows are written here; the columns were already changed on the
                // copy as they were added or removed.
                TempSpecificConfig.ViewToExport = cbViewToExport.SelectedEnumValue;
                TempSpecificConfig.StructuredViewLevel = cbStructuredViewLevel.SelectedEnumValue;
                TempSpecificConfig.OutputFileType = cbOutputFileType.SelectedEnumValue;
                TempSpecificConfig.GetBomExtension = tbGetBomExtension.Text;
                TempSpecificConfig.ItemDelimiter = tbItemDelimiter.Text;
                TempSpecificConfig.ExportVirtualComponents = chbExportVirtualComponents.Checked;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the page's name, and the original exception
                // survives only as message text.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbViewToExport = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_BomViewToExport, ConfigControlLayout.EnumCombo<BomViewToExport>(v => v.ToString()));
            cbStructuredViewLevel = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_BomStructuredViewLevel,
                ConfigControlLayout.EnumCombo<BomStructuredViewLevel>(v => v.ToString(), BomStructuredViewLevel.StructuredViewFirstLevelOnly, BomStructuredViewLevel.AllLevels));
            cbOutputFileType = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_OutputFileType, ConfigControlLayout.EnumCombo<BomOutputFileType>(v => v.ToString()));
            tbGetBomExtension = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_BomExtension, new TextBox());
            tbItemDelimiter = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_ItemDelimiter, new TextBox());
            chbExportVirtualComponents = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_ExportVirtualComponents, new CheckBox());
            lsbBomColumns = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_BomColumns, new ListBox { DisplayMember = nameof(InventorPropertyInfo.PropertyDisplayName) }, 110F);
            btnRemoveColumn = ConfigControlLayout.AddRow(tlpMain, string.Empty, new Button { Text = Resources.CommonControls_RemoveBomColumn, Dock = DockStyle.Left });
            btnRemoveColumn.Dock = DockStyle.Left;
            Controls.Add(tlpMain);
            Name = nameof(InventorBomSpecificSettingControl);
            Size = new System.Drawing.Size(800, 600);
            ResumeLayout(false);
        }
    }
}
