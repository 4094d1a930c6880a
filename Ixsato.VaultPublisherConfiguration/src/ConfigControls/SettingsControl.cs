/*
 * Edits one publishing module configuration. The constructor stores the
 * PublishingModuleConfiguration and builds one child editor per tab, each from its own part of
 * that configuration. It adds a module-specific editor to the Additional Settings tab when the
 * module type has one, then loads the saved name, enable flag and release flag into the header
 * controls. Each child editor is also kept in ConfigurationControls. ValidateValues first pulls
 * all values back into Config through GetValues, then gathers the results of invalid children and
 * adds checks that span tabs. DisableView flags are read when the Load event runs, which is when
 * DisableControls removes the name panel and tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    ///     The setting control.
    /// </summary>
    public class SettingsControl : BaseConfigControl
    {
        /// <summary>
        /// Container released by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Two-row layout with the name panel gbConfigName in row 0 and tabControl in row 1;
        /// removing gbConfigName in DisableControls leaves only the tabs.
        /// </summary>
        private TableLayoutPanel tlpMain;
        /// <summary>
        /// Holds the six tab pages as one unit; SetDisplayControlsByEnableConfiguration disables
        /// the whole control together with the name fields while the configuration is not enabled.
        /// </summary>
        private TabControl tabControl;
        /// <summary>
        /// Its Name "tpPublishingFileName" is the string tabControl_Selecting compares against, so
        /// the two must stay equal.
        /// </summary>
        private TabPage tpPublishingFileName;
        private TabPage tpConditionRules;
        private TabPage tpCategoryRules;
        private GroupBox gbConfigName;
        private TextBox tbConfigName;
        private Label lbConfigName;
        /// <summary>
        /// Hosts the module-specific editor; it is removed from tabControl when SetSpecificControls
        /// creates none, or when DisableViewAdditionalSettingsTab is set.
        /// </summary>
        private TabPage tpAdditionalSettings;
        private TabPage tpCustomProcesses;
        /// <summary>
        /// Drives the Enable property through CheckedChanged; it is not among the controls that
        /// Enable switches off, so a disabled configuration can be turned back on.
        /// </summary>
        private CheckBox chbEnable;
        /// <summary>
        /// Read directly in GetValues and loaded in UpdateValuesBySaveConfig, with no mirroring
        /// property.
        /// </summary>
        private CheckBox chbAssociatedDocumentsReleaseBiased;
        private TabPage tpPublishingTarget;

        /// <summary>
        /// Mirror of chbEnable.Checked, changed only by CheckBoxEnable_CheckedChanged; GetValues
        /// writes this value, not the checkbox, into Config.Enable. If the saved value is false the
        /// checkbox does not change, no event fires, and Enable keeps its default false, so the two
        /// still agree.
        /// </summary>
        private bool Enable { get; set; }

        /// <summary>
        /// Child editors in the order the tabs are filled; ValidateValues walks this list, so this
        /// order is the order of child messages in ResultItems.
        /// </summary>
        private List<IConfigControl> ConfigurationControls { get; set; }

        /// <summary>
        /// Its chbUseParameterTargetFileName box decides, in tabControl_Selecting, whether the
        /// project name group on the file name tab can be edited.
        /// </summary>
        private PublishingTargetsDefinitionControl PublishingTargetsControl { get; set; }

        /// <summary>
        /// Edits Config.PublishingFileNameSettings; its gbProjectName group is switched on or off
        /// from tabControl_Selecting.
        /// </summary>
        private NamingControl PublishingFileNameControl { get; set; }

        private CategoryRulesSettingControl CategoryRulesControl { get; set; }

        private ConditionRulesSettingControl ConditionRulesControl { get; set; }

        private CustomProcessesControl CustomProcessesControl { get; set; }

        /// <summary>
        /// Module-specific editor chosen by SetSpecificControls, or null when the module type has
        /// none; in the null case IsPublishingByInventorApplication returns true and
        /// GetSpecificConfigurationValues returns a plain BaseSpecificConfiguration.
        /// </summary>
        private BaseConfigControl BaseSpecificConfigControl { get; set; }

        /// <summary>
        ///     The publishing module configuration.
        /// </summary>
        private PublishingModuleConfiguration Config { get; }

        /// <summary>
        /// Gets or sets a value indicating whether to display of the config name panel.
        /// </summary>
        internal bool DisableViewConfigNameControl { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to display the "Publishing Configuration Out" tab.
        /// </summary>
        internal bool DisableViewPublishingOutTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display the "Publishing Configuration Into Vault" tab.
        /// </summary>
        internal bool DisableViewPublishingIntoVaultTab { get; set; }

        /// <summary>
        ///     Gets or sets a value indicating whether to display the "Publishing File Name" tab.
        /// </summary>
        internal bool DisableViewPublishingFileNameTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display the "Category Rules" tab.
        /// </summary>
        internal bool DisableViewCategoryRulesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display the "Custom Processes" tab.
        /// </summary>
        internal bool DisableViewCustomProcessesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display the "Condition Rules" tab.
        /// </summary>
        internal bool DisableViewConditionRulesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to display the "Additional Settings" tab.
        /// </summary>
        internal bool DisableViewAdditionalSettingsTab { get; set; }

        /// <summary>
        /// Disposes the components.
        /// </summary>
        /// <param name="disposing">True if we are disposing at this moment.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true, that is, when called
            // through Dispose() rather than a finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            // Runs in both cases so the base class always gets its own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// True when some configuration of some entity type has a different PublishModuleType and a
        /// DisplayName equal to this control's DisplayName, ignoring case under the invariant
        /// culture. Configurations that share this module type are never compared, so the edited
        /// configuration cannot match itself. Example: an InventorPdf configuration named "Release
        /// Pdf" next to an AutoCadPdf one named "release pdf" gives true.
        /// </summary>
        private bool IsExistTheSameConfigName
        {
            get
            {
                var result = false;

                // The loop does not stop at the first match; it scans every configuration, and
                // only the final flag is returned.
                foreach (var entityType in VPCCore.Config.EntityTypesConfigs)
                {
                    foreach (var obj in entityType.AllPublishingModuleConfigurations)
                    {
                        var publishingModuleConfiguration = obj;

                        // DisplayName on the right is this control's name, kept in step with the
                        // text box by TextBoxConfigName_TextChanged.
                        if (publishingModuleConfiguration.PublishModuleType != Config.PublishModuleType
                            && (publishingModuleConfiguration.DisplayName.Equals(DisplayName, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            result = true;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Tells whether the module-specific settings choose the Inventor application for
        /// publishing. It starts from true, so a missing specific editor, a module type outside the
        /// listed cases, or a GetValues result of another type all count as Inventor. Each read
        /// calls GetValues on the specific editor, so the answer reflects that editor's current
        /// state.
        /// </summary>
        private bool IsPublishingByInventorApplication
        {
            get
            {
                var result = true;

                try
                {
                    if (BaseSpecificConfigControl == null)
                    {
                        return true;
                    }

                    // Each case casts the stored editor to the type SetSpecificControls creates
                    // for that module; a different editor type throws InvalidCastException, which
                    // the catch below turns into an exception naming the module.
                    switch (Config.PublishModuleType)
                    {
                        case PublishModuleTypes.InventorPdf:
                            var ipsConfig = ((InventorPdfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorPdfSpecificConfiguration;
                            // Only the value Inventor keeps the result true; any other
                            // InventorPublishingApplication value makes it false.
                            if (ipsConfig != null) result = ipsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorDxf:
                            var idxfsConfig = ((InventorDxfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorDxfSpecificConfiguration;
                            if (idxfsConfig != null) result = idxfsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorStep:
                            var istepsConfig = ((InventorStepSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorStepSpecificConfiguration;
                            if (istepsConfig != null) result = istepsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorStl:
                            var istlsConfig = ((InventorStlSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorStlSpecificConfiguration;
                            if (istlsConfig != null) result = istlsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorJt:
                            var isjsConfig = ((InventorJtSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorJtSpecificConfiguration;
                            if (isjsConfig != null) result = isjsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorBom:
                            var ibsConfig = ((InventorBomSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorBomSpecificConfiguration;
                            if (ibsConfig != null) result = ibsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorSat:
                            var iscsConfig = ((InventorSatSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorSatSpecificConfiguration;
                            if (iscsConfig != null) result = iscsConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorDrawingToAutoCad:
                            // The drawing-to-AutoCAD module is edited by
                            // InventorDwgSpecificSettingControl, matching the choice in
                            // SetSpecificControls.
                            var idtachConfig = ((InventorDwgSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorDrawingToAutoCadSpecificConfiguration;
                            if (idtachConfig != null) result = idtachConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorRaster:
                            var irrConfig = ((InventorRasterSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorRasterSpecificConfiguration;
                            if (irrConfig != null) result = irrConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        case PublishModuleTypes.InventorGeo:
                            var igConfig = ((InventorGeoSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorGeoSpecificConfiguration;
                            if (igConfig != null) result = igConfig.InventorPublishingApplication == InventorPublishingApplications.Inventor;
                            break;

                        // AutoCAD modules and NA keep the default true, as do Inventor3dPdf and
                        // every other unlisted type through default.
                        case PublishModuleTypes.NA:
                        case PublishModuleTypes.AutoCadDwg:
                        case PublishModuleTypes.AutoCadPdf:
                        case PublishModuleTypes.AutoCadRaster:
                        default:
                            break;
                    }

                    return result;
                }
                catch (Exception ex)
                {
                    // Rethrown with the class and member name as prefix; only the inner message
                    // text is carried over.
                    throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during geting values from specific configuration cotrol for module '{Config.PublishModuleType}'.\r\n{ex.Message}");
                }
            }
        }

        /// <summary>
        /// Config and EntityClassId must be set before InitializeComponents, which reads both to
        /// build the default name and the tab contents. UpdateValuesBySaveConfig then replaces the
        /// default name and checkbox states with saved values. entityClassId defaults to File.
        /// </summary>
        public SettingsControl(PublisherConfigurationCore vpcCore, PublishingModuleConfiguration config, EntityClassIds entityClassId = EntityClassIds.File)
            : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;

            InitializeComponents();

            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                // Creates the designer controls first, since everything after needs tbConfigName
                // and the tab pages to exist.
                InitializeComponent();
                // Points the base class's BaseControl property at this instance.
                BaseControl = this;

                // Must exist before TabControlInitialize adds the child editors to it.
                ConfigurationControls = new List<IConfigControl>();

                // Default name from entity class and module, with the entity description
                // upper-cased. With a module description X and Id 4 it reads "<ENTITY>: X
                // Configuration 4"; an NA module gives "<ENTITY>: Configuration".
                DisplayName = Config.PublishModuleType.Equals(PublishModuleTypes.NA)
                    ? $"{EntityClassId.GetDescription().ToUpper()}: Configuration"
                    : $"{EntityClassId.GetDescription().ToUpper()}: {Config.PublishModuleType.GetDescription()} Configuration {Config.Id}";

                // Setting the text raises TextChanged, which writes the same value back into
                // DisplayName.
                tbConfigName.Text = DisplayName;

                TabControlInitialize();
            }
            catch (Exception ex)
            {
                // Errors here, including those rethrown by SetSpecificControls, are shown in a
                // message box instead of propagating, so construction continues and
                // UpdateValuesBySaveConfig still runs.
                Messages.ShowErrorMessageBox($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Dialog initialization error for publish settings.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Builds the tab editors in tab order. Each one gets its part of Config, the entity class
        /// and, where needed, the module type, fills its page, and is registered in
        /// ConfigurationControls for validation.
        /// </summary>
        private void TabControlInitialize()
        {
            // Publishing Configuration Out
            PublishingTargetsControl = new PublishingTargetsDefinitionControl(VPCCore, Config.TargetPublicationConfig, EntityClassId, Config.PublishModuleType)
            {
                Dock = DockStyle.Fill
            };
            tpPublishingTarget.Controls.Add(PublishingTargetsControl);
            ConfigurationControls.Add(PublishingTargetsControl);

            // Publishing File Name
            PublishingFileNameControl = new NamingControl(VPCCore, Config.PublishingFileNameSettings, EntityClassId, Config.PublishModuleType)
            {
                Dock = DockStyle.Fill
            };
            tpPublishingFileName.Controls.Add(PublishingFileNameControl);
            ConfigurationControls.Add(PublishingFileNameControl);

            // Category Rules
            CategoryRulesControl = new CategoryRulesSettingControl(VPCCore, Config.CategoryRulesSettings, EntityClassId)
            {
                Dock = DockStyle.Fill
            };
            tpCategoryRules.Controls.Add(CategoryRulesControl);
            ConfigurationControls.Add(CategoryRulesControl);

            // Condition Rules
            ConditionRulesControl = new ConditionRulesSettingControl(VPCCore, Config.ConditionRulesSettings, EntityClassId)
            {
                Dock = DockStyle.Fill
            };
            tpConditionRules.Controls.Add(ConditionRulesControl);
            ConfigurationControls.Add(ConditionRulesControl);

            // Custom Processes
            CustomProcessesControl = new CustomProcessesControl(VPCCore, Config.CustomProcessesSettings, EntityClassId)
            {
                Dock = DockStyle.Fill,
                DisableApplicationProcessesTab = !VPCCore.PublishingEntityServices.IsModuleAllowedApplicationProcesses(Config.PublishModuleType),
                DisableWatermarksTab = !VPCCore.PublishingEntityServices.IsPdfPublicationModule(Config.PublishModuleType)
            };
            // The initializer flags hide the application processes sub-tab for modules that do not
            // allow them and the watermarks sub-tab for modules that do not publish PDF.
            tpCustomProcesses.Controls.Add(CustomProcessesControl);
            ConfigurationControls.Add(CustomProcessesControl);

            // Additional Settings
            SetSpecificControls();
        }

        #region [Specific part]

        /// <summary>
        /// Picks the specific editor for Config.PublishModuleType and puts it on the Additional
        /// Settings tab. InventorDrawingToAutoCad uses InventorDwgSpecificSettingControl,
        /// UpdateVisualization also receives the standard DWF jobs, and Eplan gets an editor only
        /// for the Item entity class; NA and unlisted types get none.
        /// </summary>
        private void SetSpecificControls()
        {
            // Reset first so that a module type without a case leaves null, which the check below
            // uses to drop the tab.
            BaseSpecificConfigControl = null;

            try
            {
                switch (Config.PublishModuleType)
                {
                    case PublishModuleTypes.AutoCadDwg:
                        BaseSpecificConfigControl = new AutoCadDwgSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.AutoCadPdf:
                        BaseSpecificConfigControl = new AutoCadPdfSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorPdf:
                        BaseSpecificConfigControl = new InventorPdfSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorDxf:
                        BaseSpecificConfigControl = new InventorDxfSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorStep:
                        BaseSpecificConfigControl = new InventorStepSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorSat:
                        BaseSpecificConfigControl = new InventorSatSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorDrawingToAutoCad:
                        BaseSpecificConfigControl = new InventorDwgSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorRaster:
                        BaseSpecificConfigControl = new InventorRasterSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorGeo:
                        BaseSpecificConfigControl = new InventorGeoSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.Inventor3dPdf:
                        BaseSpecificConfigControl = new Inventor3dPdfSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorStl:
                        BaseSpecificConfigControl = new InventorStlSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorJt:
                        BaseSpecificConfigControl = new InventorJtSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.InventorBom:
                        BaseSpecificConfigControl = new InventorBomSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.OfficePdf:
                        BaseSpecificConfigControl = new OfficePdfSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.Eplan:
                        // For any entity class other than Item, Eplan gets no editor, and the
                        // Additional Settings tab is removed.
                        if (EntityClassId == EntityClassIds.Item)
                        {
                            BaseSpecificConfigControl = new EplanSpecificSettingControl(VPCCore, Config.BaseSpecificConfig, EntityClassId)
                            {
                                Dock = DockStyle.Fill
                            };
                        }

                        break;

                    case PublishModuleTypes.UpdateVisualization:
                        // Besides its saved settings, this editor receives the standard DWF jobs
                        // list from VPCCore.Utils.
                        BaseSpecificConfigControl = new UpdateVisualizationSpecificSettingControl(VPCCore, Config.BaseSpecificConfig, VPCCore.Utils.StandardDwfJobs)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.PublishingThumbnail:
                        BaseSpecificConfigControl = new ThumbnailSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.PublishingVisualization:
                        BaseSpecificConfigControl = new VisualizationSpecificSettingControl(VPCCore, Config.BaseSpecificConfig)
                        {
                            Dock = DockStyle.Fill
                        };
                        break;

                    case PublishModuleTypes.NA:
                    default:
                        break;
                }

                // Only a created editor joins ConfigurationControls, so validation and GetValues
                // never call a missing one.
                if (BaseSpecificConfigControl != null)
                {
                    tpAdditionalSettings.Controls.Add(BaseSpecificConfigControl);
                    ConfigurationControls.Add(BaseSpecificConfigControl);
                }
                else
                {
                    // With no editor the page would be empty, so it is taken out of the tab
                    // control.
                    tabControl.TabPages.Remove(tpAdditionalSettings);
                }
            }
            catch (Exception ex)
            {
                // Wrapped with the module description and rethrown; InitializeComponents catches
                // it and shows it in a message box.
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during set specific configuration control for module '{Config.PublishModuleType.GetDescription()}'.\r\n{ex.Message}");
            }
        }

        #endregion

        /// <summary>
        /// Updates the content of the dialog from the save configuration.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // With no Config there is nothing to load.
                if (Config == null) return;

                // A blank or whitespace saved name keeps the generated default from
                // InitializeComponents.
                if (!string.IsNullOrWhiteSpace(Config.DisplayName))
                {
                    DisplayName = Config.DisplayName;
                    tbConfigName.Text = Config.DisplayName;
                }

                // Changing Checked raises CheckedChanged, which sets Enable and updates which
                // controls are usable; if the value is unchanged, no event fires.
                chbEnable.Checked = Config.Enable;
                chbAssociatedDocumentsReleaseBiased.Checked = Config.AssociatedDocumentsReleaseBiased;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during update values by save configuration for 'Publishing Settings'.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Validates that the user has entered values on the current tab.
        /// </summary>
        /// <returns>True if the current tab is validated.</returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Pushes every tab's current values into Config first, because the cross-tab
                // checks below read Config rather than the controls.
                GetValues();

                // Cleared so repeated validation does not pile up old messages.
                ResultItems.Clear();

                // Only children whose IsValidate is false contribute their result items.
                ConfigurationControls.ForEach(bc =>
                {
                    if (!bc.IsValidate)
                    {
                        ResultItems.AddRange(bc.ResultItems);
                    }
                });

                // For Inventor modules, an enabled custom application needs publishing through the
                // Inventor application. Example: one enabled custom application plus a specific
                // setting that picks another application adds this error.
                if (VPCCore.PublishingEntityServices.IsInventorModule(Config.PublishModuleType))
                {
                    if (Config.CustomProcessesSettings.ApplicationProcess.CustomApplications.Exists(ca => ca.Enable) && !IsPublishingByInventorApplication)
                    {
                        ResultItems.Add(new ResultItem("Configuration Warning",
                            "If you want to run the application process, you need to set up the publication by Inventor Application",
                            Results.Error));
                    }
                }

                // Uniqueness is checked across all entity types, against configurations of other
                // module types only; see IsExistTheSameConfigName.
                if (IsExistTheSameConfigName)
                {
                    ResultItems.Add(new ResultItem("Configuration Warning",
                        $"Configuration name '{DisplayName}' already exists. The configuration name must be unique.",
                        Results.Error));
                }

                // For Inventor modules, all three must hold for this error: naming by Inventor
                // drawing sheet, publishing not by the Inventor application, and OnlyCurrentSheet
                // set in the specific settings.
                if (VPCCore.PublishingEntityServices.IsInventorModule(Config.PublishModuleType))
                {
                    if (Config.PublishingFileNameSettings.Name.Exists(ca => ca.NamingType == NamingTypes.ByInventorDrawingSheet) && !IsPublishingByInventorApplication && Config.BaseSpecificConfig.OnlyCurrentSheet)
                    {
                        ResultItems.Add(new ResultItem("Configuration Warning",
                            "To use the Inventor Raster publishing, remove the \"Inventor Drawing sheet properties\" from the \"Publishing file name\" configuration, or set up the publication by \"Inventor Application\".",
                            Results.Error));
                    }
                }

                // Passes only when no result item casts to an integer above zero; whichever
                // Results values are positive are the ones that make validation fail.
                return !ResultItems.Exists(ri => (int)ri.Result > 0);
            }
            catch (Exception ex)
            {
                // Wrapped with the configuration name; only the inner message is kept.
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Unable validate values in the '{DisplayName}'.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Gets the selected values on the current tab.
        /// </summary>
        /// <returns>The selected values.</returns>
        public sealed override object GetValues()
        {
            try
            {
                // Writes the header values and each tab's result back into the same Config object
                // and returns it, so later reads of Config see the edited state.
                Config.DisplayName = DisplayName;
                Config.Enable = Enable;
                // The release flag comes straight from its checkbox, while Enable comes from the
                // mirrored property.
                Config.AssociatedDocumentsReleaseBiased = chbAssociatedDocumentsReleaseBiased.Checked;

                // Each child result is cast with as, so a child that returns a different type
                // leaves null in that part of Config.
                Config.TargetPublicationConfig = PublishingTargetsControl.GetValues() as ITargetPublicationConfiguration;
                Config.PublishingFileNameSettings = PublishingFileNameControl.GetValues() as Namings;
                Config.CategoryRulesSettings = CategoryRulesControl.GetValues() as List<CategoryItemSettingConfiguration>;
                Config.ConditionRulesSettings = ConditionRulesControl.GetValues() as List<ConditionItemSettingConfiguration>;
                Config.CustomProcessesSettings = CustomProcessesControl.GetValues() as CustomProcessSettingConfiguration;
                // The specific part is filled last and depends on the module type; see
                // GetSpecificConfigurationValues.
                Config.BaseSpecificConfig = GetSpecificConfigurationValues();

                return Config;
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception.
                throw new Exception(ex.Message);
            }
        }

        #region [Specific part]

        /// <summary>
        /// Reads the module-specific settings back. The result starts as a fresh
        /// BaseSpecificConfiguration for the module type and is returned unchanged when there is no
        /// specific editor or the type has no case. Inside a case, a GetValues result of another
        /// type becomes null through as.
        /// </summary>
        private BaseSpecificConfiguration GetSpecificConfigurationValues()
        {
            BaseSpecificConfiguration result = new BaseSpecificConfiguration(Config.PublishModuleType);

            try
            {
                // Covers Eplan outside the Item entity class, where SetSpecificControls made no
                // editor, so the Eplan cast below is reached only for Item entities.
                if (BaseSpecificConfigControl == null) return result;

                switch (Config.PublishModuleType)
                {
                    case PublishModuleTypes.AutoCadDwg:
                        result = ((AutoCadDwgSpecificSettingControl)BaseSpecificConfigControl).GetValues() as AutoCadDwgSpecificConfiguration;
                        break;

                    case PublishModuleTypes.AutoCadPdf:
                        result = ((AutoCadPdfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as AutoCadPdfSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorPdf:
                        result = ((InventorPdfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorPdfSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorDxf:
                        result = ((InventorDxfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorDxfSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorStep:
                        result = ((InventorStepSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorStepSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorSat:
                        result = ((InventorSatSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorSatSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorDrawingToAutoCad:
                        result = ((InventorDwgSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorDrawingToAutoCadSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorRaster:
                        result = ((InventorRasterSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorRasterSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorGeo:
                        result = ((InventorGeoSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorGeoSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorStl:
                        result = ((InventorStlSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorStlSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorJt:
                        result = ((InventorJtSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorJtSpecificConfiguration;
                        break;

                    case PublishModuleTypes.InventorBom:
                        result = ((InventorBomSpecificSettingControl)BaseSpecificConfigControl).GetValues() as InventorBomSpecificConfiguration;
                        break;

                    case PublishModuleTypes.Inventor3dPdf:
                        result = ((Inventor3dPdfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as Inventor3dPdfSpecificConfiguration;
                        break;

                    case PublishModuleTypes.OfficePdf:
                        result = ((OfficePdfSpecificSettingControl)BaseSpecificConfigControl).GetValues() as OfficePdfSpecificConfiguration;
                        break;

                    case PublishModuleTypes.Eplan:
                        // Reached only for Item entities, since other entity classes left the
                        // specific editor null.
                        result = ((EplanSpecificSettingControl)BaseSpecificConfigControl).GetValues() as EplanSpecificConfiguration;
                        break;

                    case PublishModuleTypes.UpdateVisualization:
                        result = ((UpdateVisualizationSpecificSettingControl)BaseSpecificConfigControl).GetValues() as UpdateVisualizationSpecificConfiguration;
                        break;

                    case PublishModuleTypes.PublishingThumbnail:
                        result = ((ThumbnailSpecificSettingControl)BaseSpecificConfigControl).GetValues() as ThumbnailSpecificConfiguration;
                        break;

                    case PublishModuleTypes.PublishingVisualization:
                        result = ((VisualizationSpecificSettingControl)BaseSpecificConfigControl).GetValues() as VisualizationSpecificConfiguration;
                        break;

                    case PublishModuleTypes.NA:
                    default:
                        break;
                }

                return result;
            }
            catch (Exception ex)
            {
                // Wrapped with the module name; only the inner message text is kept.
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during geting values from specific configuration cotrol for module '{Config.PublishModuleType}'.\r\n{ex.Message}");
            }
        }

        #endregion

        #region [Event]

        /// <summary>
        /// Load handler. A DisableView flag must be set before this event, because DisableControls
        /// reads them only here.
        /// </summary>
        private void LoadForm(object sender, EventArgs e)
        {
            SetTextInControl();
            // Restores the saved size from the application settings.
            SetSizeAndPosition();
            DisableControls();
        }

        private void TextBoxConfigName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps DisplayName in step with the text box; GetValues and the uniqueness check
                // read DisplayName, not the box.
                DisplayName = tbConfigName.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during update '{tbConfigName.Name}' value.\r\n{ex.Message}");
            }
        }

        private void CheckBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Enable must be updated before the display refresh, which reads it.
                Enable = chbEnable.Checked;

                SetDisplayControlsByEnableConfiguration();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error during update '{lbConfigName.Name}' value.\r\n{ex.Message}");
            }
        }

        private void tabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The page is taken from SelectedTab of the sender, not from the event arguments.
            var tabpage = (sender as TabControl)?.SelectedTab;

            // Matches by the page's Name string. On the file name page, the project name group is
            // usable only while the targets tab's use-parameter-target-file-name box is unchecked.
            if (tabpage != null && tabpage.Name == "tpPublishingFileName")
            {
                PublishingFileNameControl.gbProjectName.Enabled = !PublishingTargetsControl.chbUseParameterTargetFileName.Checked;
            }
        }

        #endregion

        #region [Inside methods]

        /// <summary>
        /// Sets the size and position.
        /// </summary>
        private void SetSizeAndPosition()
        {
            // A zero width means no size is stored in the current settings, so Upgrade pulls
            // values from an earlier settings store. The size is applied only if both dimensions
            // are then non-zero. Example: if 0x0 is still stored after Upgrade, the designer size
            // stays.
            if (Properties.Settings.Default.SettingFormSize.Width == 0) Properties.Settings.Default.Upgrade();

            if (Properties.Settings.Default.SettingFormSize.Width != 0 && Properties.Settings.Default.SettingFormSize.Height != 0)
            {
                Size = Properties.Settings.Default.SettingFormSize;
            }
        }

        /// <summary>
        /// Sets the text in control.
        /// </summary>
        private void SetTextInControl()
        {
        }

        /// <summary>
        /// Disables the controls.
        /// </summary>
        private void DisableControls()
        {
            try
            {
                // Applies the Enable state first, then removes the name panel and each tab whose
                // DisableView flag is set.
                SetDisplayControlsByEnableConfiguration();

                if (DisableViewConfigNameControl) tlpMain.Controls.Remove(gbConfigName);

                if (DisableViewPublishingFileNameTab) tabControl.TabPages.Remove(tpPublishingFileName);

                if (DisableViewCustomProcessesTab) tabControl.TabPages.Remove(tpCustomProcesses);

                if (DisableViewCategoryRulesTab) tabControl.TabPages.Remove(tpCategoryRules);

                if (DisableViewConditionRulesTab) tabControl.TabPages.Remove(tpConditionRules);

                if (DisableViewAdditionalSettingsTab) tabControl.TabPages.Remove(tpAdditionalSettings);
            }
            catch (Exception ex)
            {
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}: Error disabling control.\r\n{ex.Message}");
            }
        }

        private void SetDisplayControlsByEnableConfiguration()
        {
            // chbEnable is not in this list, so the user can always switch the configuration back
            // on.
            lbConfigName.Enabled = Enable;
            tbConfigName.Enabled = Enable;
            tabControl.Enabled = Enable;
            chbAssociatedDocumentsReleaseBiased.Enabled = Enable;
        }

        public sealed override Size GetControlSize()
        {
            // File entities get 800x750; every other entity class gets 800x970.
            var y = EntityClassId == EntityClassIds.File ? 750 : 970;

            return new Size(800, y);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer layout. The resx supplies texts, positions and sizes. Tabs are added in display
        /// order, tabControl goes to row 1 and gbConfigName to row 0 of tlpMain, and the Selecting,
        /// TextChanged, CheckedChanged and Load handlers are wired. Layout is suspended while the
        /// controls are built and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsControl));
            tlpMain = new TableLayoutPanel();
            tabControl = new TabControl();
            tpPublishingTarget = new TabPage();
            tpPublishingFileName = new TabPage();
            tpCategoryRules = new TabPage();
            tpConditionRules = new TabPage();
            tpCustomProcesses = new TabPage();
            tpAdditionalSettings = new TabPage();
            gbConfigName = new GroupBox();
            tbConfigName = new TextBox();
            chbEnable = new CheckBox();
            chbAssociatedDocumentsReleaseBiased = new CheckBox();
            lbConfigName = new Label();
            tlpMain.SuspendLayout();
            tabControl.SuspendLayout();
            gbConfigName.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(tabControl, 0, 1);
            tlpMain.Controls.Add(gbConfigName, 0, 0);
            tlpMain.Name = "tlpMain";
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tpPublishingTarget);
            tabControl.Controls.Add(tpPublishingFileName);
            tabControl.Controls.Add(tpCategoryRules);
            tabControl.Controls.Add(tpConditionRules);
            tabControl.Controls.Add(tpCustomProcesses);
            tabControl.Controls.Add(tpAdditionalSettings);
            resources.ApplyResources(tabControl, "tabControl");
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Selecting += tabControl_Selecting;
            // 
            // tpPublishingTarget
            // 
            resources.ApplyResources(tpPublishingTarget, "tpPublishingTarget");
            tpPublishingTarget.Name = "tpPublishingTarget";
            tpPublishingTarget.UseVisualStyleBackColor = true;
            // 
            // tpPublishingFileName
            // 
            resources.ApplyResources(tpPublishingFileName, "tpPublishingFileName");
            tpPublishingFileName.Name = "tpPublishingFileName";
            tpPublishingFileName.UseVisualStyleBackColor = true;
            // 
            // tpCategoryRules
            // 
            resources.ApplyResources(tpCategoryRules, "tpCategoryRules");
            tpCategoryRules.Name = "tpCategoryRules";
            tpCategoryRules.UseVisualStyleBackColor = true;
            // 
            // tpConditionRules
            // 
            resources.ApplyResources(tpConditionRules, "tpConditionRules");
            tpConditionRules.Name = "tpConditionRules";
            tpConditionRules.UseVisualStyleBackColor = true;
            // 
            // tpCustomProcesses
            // 
            resources.ApplyResources(tpCustomProcesses, "tpCustomProcesses");
            tpCustomProcesses.Name = "tpCustomProcesses";
            tpCustomProcesses.UseVisualStyleBackColor = true;
            // 
            // tpAdditionalSettings
            // 
            resources.ApplyResources(tpAdditionalSettings, "tpAdditionalSettings");
            tpAdditionalSettings.Name = "tpAdditionalSettings";
            tpAdditionalSettings.UseVisualStyleBackColor = true;
            // 
            // gbConfigName
            // 
            resources.ApplyResources(gbConfigName, "gbConfigName");
            gbConfigName.Controls.Add(tbConfigName);
            gbConfigName.Controls.Add(chbEnable);
            gbConfigName.Controls.Add(chbAssociatedDocumentsReleaseBiased);
            gbConfigName.Controls.Add(lbConfigName);
            gbConfigName.Name = "gbConfigName";
            gbConfigName.TabStop = false;
            // 
            // tbConfigName
            // 
            resources.ApplyResources(tbConfigName, "tbConfigName");
            tbConfigName.Name = "tbConfigName";
            tbConfigName.TextChanged += TextBoxConfigName_TextChanged;
            // 
            // chbEnable
            // 
            resources.ApplyResources(chbEnable, "chbEnable");
            chbEnable.Name = "chbEnable";
            chbEnable.UseVisualStyleBackColor = true;
            chbEnable.CheckedChanged += CheckBoxEnable_CheckedChanged;
            // 
            // chbAssociatedDocumentsReleaseBiased
            // 
            resources.ApplyResources(chbAssociatedDocumentsReleaseBiased, "chbAssociatedDocumentsReleaseBiased");
            chbAssociatedDocumentsReleaseBiased.Name = "chbAssociatedDocumentsReleaseBiased";
            chbAssociatedDocumentsReleaseBiased.UseVisualStyleBackColor = true;
            // 
            // lbConfigName
            // 
            resources.ApplyResources(lbConfigName, "lbConfigName");
            lbConfigName.Name = "lbConfigName";
            // 
            // SettingsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "SettingsControl";
            Load += LoadForm;
            tlpMain.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            gbConfigName.ResumeLayout(false);
            gbConfigName.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }

}
