/*
 * Builds the tab of one entity class: a Commands page of check boxes bound to the class's
 * PublishCommandConfiguration, then one page per publishing module, each holding a
 * PublishingSettingControl over that module's configuration list. The constructor must set Config
 * before InitializeComponents runs, because the pages are built from its lists.
 * UpdateValuesBySaveConfig then copies the command flags into the check boxes. ValidateValues
 * gathers the results of the module pages that report themselves invalid. GetValues writes the
 * check boxes back, lets every module page write its list, and returns the same Config object it
 * was given.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The tab of one entity type (File, Item) in the configuration dialog: which publisher
    /// commands are shown, and one page per publishing module with the list of its configurations
    /// (PublishingSettingControl, which adds, edits and removes them in the configuration's own
    /// lists). GetValues writes the commands into the configuration the tab was given and returns it.
    /// </summary>
    public class EntityTypeConfigControl : BaseConfigControl
    {
        /// <summary>
        /// InitializeComponent adds the Commands page first and AddModulePage appends the module
        /// pages after it, so Commands is always the first tab.
        /// </summary>
        private TabControl tabControl;
        private TabPage tpCommands;
        private TableLayoutPanel tlpCommands;
        private CheckBox chbShowJobPublishCommand;
        private CheckBox chbShowLocalPublishCommand;
        private CheckBox chbShowPublishedFilesCommand;
        private CheckBox chbShowPackAndGoCommand;
        private CheckBox chbShowTabOfPublishedFiles;

        public EntityTypeConfigControl(PublisherConfigurationCore vpcCore, EntityTypeConfiguration config)
            : base(vpcCore)
        {
            // Must be set before InitializeComponents, which reads EntityClassId and the module
            // lists from it. A null config makes that step throw, and the error is shown in a
            // message box instead of being propagated.
            Config = config;
            InitializeComponents();
            // Needs the check boxes that InitializeComponents creates. If initialization failed
            // part way, this call fails too and shows its own message box.
            UpdateValuesBySaveConfig();
        }

        private EntityTypeConfiguration Config { get; }

        /// <summary>The module pages, in the order of the configuration's lists.</summary>
        private List<PublishingSettingControl> ModuleControls { get; } = new List<PublishingSettingControl>();

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                CfgControlType = ConfigControlType.EntityType;
                EntityClassId = Config.EntityClassId;
                DisplayName = Config.EntityClassId.GetDescription();
                // Joins the control type and the class, so EntityType with Item gives
                // "EntityTypeItem", and each entity class tab gets its own system name.
                SystemName = $"{ConfigControlType.EntityType}{Config.EntityClassId}";
                // Any class other than Item gets the file icon.
                ControlIcon = Config.EntityClassId == EntityClassIds.Item ? IconManager.ItemIcon.ToBitmap() : IconManager.FileIcon.ToBitmap();

                // Missing command settings and module lists are created and stored back into
                // Config. From then on the pages and GetValues work on non-null objects that
                // belong to Config itself.
                Config.PublishCommandConfig ??= new PublishCommandConfiguration();
                // Each page receives the list object held by Config, not a copy, so GetValues
                // needs no step to put module configurations back. The order of these calls sets
                // the order of the tabs and of ModuleControls.
                AddModulePage(PublishModuleTypes.AutoCadDwg, Config.AutoCadDwgs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.AutoCadPdf, Config.AutoCadPdfs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.AutoCadRaster, Config.AutoCadRasters ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorDrawingToAutoCad, Config.InventorDrawingToAutoCads ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorDxf, Config.InventorDxfs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorPdf, Config.InventorPdfs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorRaster, Config.InventorRasters ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorSat, Config.InventorSats ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorStep, Config.InventorSteps ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorGeo, Config.InventorGeos ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.Inventor3dPdf, Config.Inventor3dPdfs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorStl, Config.InventorStls ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorJt, Config.InventorJts ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.InventorBom, Config.InventorBoms ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.OfficePdf, Config.OfficePdfs ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.Eplan, Config.Eplans ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.CopyNativeFiles, Config.CopyNativeFiles ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.PublishingVisualization, Config.PublishingVisualizations ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.PublishingThumbnail, Config.PublishingThumbnails ??= new List<PublishingModuleConfiguration>());
                AddModulePage(PublishModuleTypes.UpdateVisualization, Config.UpdateVisualisations ??= new List<PublishingModuleConfiguration>());
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Wraps one module's list in a PublishingSettingControl that fills a new tab page. The
        /// page's Tag holds the module type, and the control is also kept in ModuleControls for
        /// ValidateValues and GetValues.
        /// </summary>
        private void AddModulePage(PublishModuleTypes module, List<PublishingModuleConfiguration> configs)
        {
            var control = new PublishingSettingControl(VPCCore, configs, Config.EntityClassId, module) { Dock = DockStyle.Fill };
            var page = new TabPage(module.GetDescription()) { Tag = module, UseVisualStyleBackColor = true };
            page.Controls.Add(control);
            tabControl.TabPages.Add(page);
            ModuleControls.Add(control);
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Reads only the command flags; each module page fills itself from its own list.
                var commands = Config.PublishCommandConfig;
                chbShowJobPublishCommand.Checked = commands.ShowJobPublishCommand;
                chbShowLocalPublishCommand.Checked = commands.ShowLocalPublishCommand;
                chbShowPublishedFilesCommand.Checked = commands.ShowPublishedFilesCommand;
                chbShowPackAndGoCommand.Checked = commands.ShowPackAndGoCommand;
                chbShowTabOfPublishedFiles.Checked = commands.ShowTabOfPublishedFiles;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override bool ValidateValues()
        {
            // Rebuilt on every call, so results from an earlier validation do not linger.
            ResultItems.Clear();
            ModuleControls.ForEach(mc =>
            {
                // Pages that report themselves valid add nothing. All results of an invalid page
                // are copied, whatever their level.
                if (!mc.IsValidate)
                {
                    ResultItems.AddRange(mc.ResultItems);
                }
            });
            // Only results whose Result is above zero as an integer fail the tab. A page that
            // holds only level-0 results leaves the tab valid, even though its items are listed in
            // ResultItems.
            return !ResultItems.Exists(ri => (int)ri.Result > 0);
        }

        public sealed override object GetValues()
        {
            try
            {
                // Writes into the PublishCommandConfiguration that InitializeComponents kept or
                // created on Config.
                var commands = Config.PublishCommandConfig;
                commands.ShowJobPublishCommand = chbShowJobPublishCommand.Checked;
                commands.ShowLocalPublishCommand = chbShowLocalPublishCommand.Checked;
                commands.ShowPublishedFilesCommand = chbShowPublishedFilesCommand.Checked;
                commands.ShowPackAndGoCommand = chbShowPackAndGoCommand.Checked;
                commands.ShowTabOfPublishedFiles = chbShowTabOfPublishedFiles.Checked;
                // The module pages add, change and remove configurations in the lists of Config itself.
                ModuleControls.ForEach(mc => mc.GetValues());
                // The caller gets back the object passed to the constructor, changed in place.
                return Config;
            }
            catch (Exception ex)
            {
                // Any failure, including one from a module page, is rethrown with the tab's name
                // and this method's name. The original exception survives only as part of the
                // message, not as an inner exception.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        private void InitializeComponent()
        {
            tabControl = new TabControl { Dock = DockStyle.Fill, Multiline = true };
            tpCommands = new TabPage(Resources.EntityTypeConfigControl_Commands) { UseVisualStyleBackColor = true };
            tlpCommands = ConfigControlLayout.CreateTable();
            SuspendLayout();
            chbShowJobPublishCommand = ConfigControlLayout.AddRow(tlpCommands, Resources.EntityTypeConfigControl_ShowJobPublishCommand, new CheckBox());
            chbShowLocalPublishCommand = ConfigControlLayout.AddRow(tlpCommands, Resources.EntityTypeConfigControl_ShowLocalPublishCommand, new CheckBox());
            chbShowPublishedFilesCommand = ConfigControlLayout.AddRow(tlpCommands, Resources.EntityTypeConfigControl_ShowPublishedFilesCommand, new CheckBox());
            chbShowPackAndGoCommand = ConfigControlLayout.AddRow(tlpCommands, Resources.EntityTypeConfigControl_ShowPackAndGoCommand, new CheckBox());
            chbShowTabOfPublishedFiles = ConfigControlLayout.AddRow(tlpCommands, Resources.EntityTypeConfigControl_ShowTabOfPublishedFiles, new CheckBox());
            ConfigControlLayout.Finish(tlpCommands);
            tpCommands.Controls.Add(tlpCommands);
            tabControl.TabPages.Add(tpCommands);
            Controls.Add(tabControl);
            Name = nameof(EntityTypeConfigControl);
            Size = new System.Drawing.Size(700, 450);
            ResumeLayout(false);
        }
    }
}
