/*
 * Hosts the pack-and-go publishing settings page, where the user picks a rule, a root folder, a
 * folder-structure mode, a package type, whether to include original files and the file naming. A
 * grid lists each checked entity with its published files and the target file names these settings
 * produce. PackAndGoConfig is the shared state: every control handler writes into it, GetValues
 * returns it, and accepting a rule makes it that rule object. Most setting changes end in
 * UpdateTargetsPublishingFileNames, which asks the naming builder for new target names for every
 * entity and writes them into the grid's last column. Construction fills the comboboxes, selects
 * the first rule, adds rows and reselects the central configuration; Load fills the target column
 * for the first time; ValidateValues checks the root folder and, for zip packages, the zip file
 * name.
 */
using EVBERA.FilePathBuilder;
using EVBERA.PackAndGo.Properties;
using EVBERA.VaultPublisherConfiguration;
using EVBERA.VaultPublisherConfiguration.CentralConfig;
using EVBERA.VaultPublisherConfiguration.ConfigControls;
using EVBERA.VaultPublisherConfiguration.Enums;
using EVBERA.VaultPublisherConfiguration.Forms;
using EVBERA.VaultPublisherConfiguration.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EVBERA.PackAndGo.ConfigControls
{
    public partial class PackAndGoPublishingControl : BaseConfigControl
    {
        /// <summary>
        /// Supplies the module name, the source entity class, the list of rules, the central
        /// configuration and the naming builder used for target file names.
        /// </summary>
        private PackAndGoCore PAGCore { get; }
        /// <summary>
        /// Only checked entities get grid rows, but UpdateTargetsPublishingFileNames rebuilds
        /// TargetPublishingFiles on every entity in this list, checked or not.
        /// </summary>
        internal List<PackAndGoEntity> PackAndGoEntities { get; set; }
        /// <summary>
        /// The configuration that every control handler writes into and GetValues returns.
        /// ChangeSettings points it at the selected rule object itself, so later edits change the
        /// instance held in the rules combobox; being a class, it is not copied.
        /// </summary>
        private PackAndGoConfiguration PackAndGoConfig { get; set; }
        /// <summary>
        /// The last rule the rules handler accepted; it is used to revert the combobox when a newly
        /// chosen rule is rejected, and is null while nothing is selected.
        /// </summary>
        private PackAndGoConfiguration SelectedPackAndGoConfig { get; set; }

        /// <summary>
        /// The base class receives pagCore.VPCCore, so pagCore must not be null.
        /// </summary>
        internal PackAndGoPublishingControl(PackAndGoCore            pagCore,
                                            List<PackAndGoEntity>    packAndGoEntities)
            : base(pagCore.VPCCore)
        {
            this.PAGCore = pagCore;
            this.PackAndGoEntities = packAndGoEntities;

            // Failures here are shown in a message box, not thrown, so construction goes on even
            // when part of the setup failed.
            this.InitializeComponents();
            // By this point the rules combobox has already selected its first rule, so a non-null
            // central configuration replaces that choice by being selected again through the rules
            // handler.
            this.UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                // Must run first, because every step below fills controls that this call creates.
                this.InitializeComponent();

                // ModuleName is used as a format string, and the publishing resource text fills
                // its placeholder.
                this.DisplayName = string.Format(this.PAGCore.ModuleName, Resources.Publishing);
                this.BaseControl = this;

                // Order matters. Filling the path and package comboboxes selects their index 0,
                // and their handlers write that choice into a temporary configuration. Selecting
                // the first rule afterwards runs ChangeSettings, which then sets both comboboxes
                // to the rule's own values.
                this.PackAndGoConfig = new PackAndGoConfiguration();
                this.InitializePathModeCombobox();
                this.InitializePackageTypesComboBox();

                // Stays in use only when no rule ends up selected, for example with an empty rules
                // list; an accepted rule replaces this reference in ChangeSettings.
                this.PackAndGoConfig = this.PAGCore.CentralPackAndGoConfig == null
                                       ? new PackAndGoConfiguration()
                                       : this.PAGCore.CentralPackAndGoConfig;

                // Selecting index 0 here fires the rules handler, which computes target names
                // before any grid row exists; the Load handler computes them again once rows are
                // present.
                this.InitializePackAndGoRulesCombobox();

                // Rows grow to fit the multi-line file lists that AddRow and
                // UpdatePublishingFileNamesInDataGrid write with '\r' separators.
                this.dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                this.dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;

                // The target column stays empty at this point and is filled in LoadControl.
                this.AddRows();

                // Runs last, so these resource texts replace the header and tooltip values the
                // designer applied.
                this.SetTextAndIconsInControl();
            }
            catch (Exception ex)
            {
                // The error is only reported; the control stays as far as initialization got.
                Messages.ShowErrorMessageBox(string.Format(Resources.InitializeErrorIn,
                                                           this.GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           this.DisplayName,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void InitializePackAndGoRulesCombobox()
        {
            try
            {
                // Each item is a configuration object, so the combobox shows that type's ToString
                // text and the rules handler can cast SelectedItem straight back.
                this.PAGCore.GetPackAndGoConfigurations()
                             .ForEach(p => this.cbPackAndGoRules.Items.Add(p));

                // With no rules nothing is selected, the rules handler never runs, and
                // PackAndGoConfig keeps the central or empty configuration.
                if (this.cbPackAndGoRules.Items.Count > 0)
                    this.cbPackAndGoRules.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // Wrapped and rethrown so that InitializeComponents reports it in its message box;
                // the other setup helpers follow the same pattern.
                throw new Exception(string.Format(Resources.InitializeCollectionOfRulesError,
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  this.PAGCore.ModuleName,
                                                  ex.Message));
            }
        }

        private void InitializePackageTypesComboBox()
        {
            try
            {
                // Exactly these two package types are offered, in this order; index 0 makes the
                // first one the default until a rule supplies its own.
                List<PackAndGoPackageTypes> packageTypes = new List<PackAndGoPackageTypes>
                {
                    PackAndGoPackageTypes.NoPackageFileOnlyTargetDataStructure,
                    PackAndGoPackageTypes.ZipFile
                };

                // Items are description strings, not enum values. The package handler turns the
                // text back with ToPackAndGoPackageTypes and ChangeSettings matches by
                // GetDescription, so both conversions must agree.
                packageTypes.ForEach(p => this.cbTypeOfPackage.Items.Add(p.GetDescription()));

                if (this.cbTypeOfPackage.Items.Count > 0)
                    this.cbTypeOfPackage.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.InitializePackageTypesCollectionAndComboboxError,
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  this.PAGCore.ModuleName,
                                                  ex.Message));
            }
        }

        private void InitializePathModeCombobox()
        {
            try
            {
                // Items are display names, and the selection handler maps the text back to an enum
                // value with GetTargetStructureByName.
                List<string> pathStructures = this.GetPathModeValues();

                this.cbPathModeSetting.Items.AddRange(pathStructures.ToArray());

                // Because the names are sorted, index 0 is the alphabetically first display name,
                // not the first enum value.
                if(this.cbPathModeSetting.Items.Count > 0)
                    this.cbPathModeSetting.SelectedIndex = 0;

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSetPathStructuresCombobox,
                                                   this.GetType().Name, 
                                                   MethodBase.GetCurrentMethod().Name,
                                                   ex.Message));
            }
        }

        private List<string> GetPathModeValues()
        {
            try
            {
                List<string> targetStructures = new List<string>();

                // Every enum value passes through GetTargetStructureName, so a value without a
                // case there throws and the whole path combobox setup fails.
                foreach (TargetStructure targetStructure in Enum.GetValues(typeof(TargetStructure)))
                {
                    // The EcoNumberFolderStructureIndexEChangeOrderNumber structure is left out,
                    // so it cannot be chosen here.
                    if (targetStructure != TargetStructure.EcoNumberFolderStructureIndexEChangeOrderNumber)
                        targetStructures.Add(this.GetTargetStructureName(targetStructure));
                }

                // Sorted by the default string comparer on the final display texts, so the order
                // follows the localized resource strings.
                targetStructures = targetStructures.OrderBy(t => t).ToList();

                return targetStructures;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGetPathStructures,
                                                  this.GetType().Name, 
                                                  MethodBase.GetCurrentMethod().Name,
                                                  ex.Message));
            }
        }

        private string GetTargetStructureName(TargetStructure targetStructure) 
        {
            string     targetStructureName;

            // These names must match GetTargetStructureByName exactly, apart from letter case,
            // because the combobox stores only these strings and the configuration is rebuilt from
            // them.
            switch (targetStructure)
            {
                case TargetStructure.VaultFolderHierarchy:
                    targetStructureName = Resources.VaultFolderHierarchy;
                    break;
                case TargetStructure.FolderStructureXX_XX_XXXXXXXX:
                    // The X pattern is literal text: the result is the folder-structure resource,
                    // a space, then XX\XX\XXXXXXXX.
                    targetStructureName = $"{Resources.FolderStructure} XX\\XX\\XXXXXXXX";
                    break;
                case TargetStructure.FolderStructureXX_XX_XX_XXXXXXXX:
                    targetStructureName = $"{Resources.FolderStructure} XX\\XX\\XX\\XXXXXXXX";
                    break;
                case TargetStructure.FolderStructureXXX_XX_XXXXXXXX:
                    targetStructureName = $"{Resources.FolderStructure} XXX\\XX\\XXXXXXXX";
                    break;
                case TargetStructure.FolderStructureX_XX_XX_XXXXXXXX:
                    targetStructureName = $"{Resources.FolderStructure} X\\XX\\XX\\XXXXXXXX";
                    break;
                case TargetStructure.EcoNumberFolderStructureIndexEChangeOrderNumber:
                    targetStructureName = Resources.EcoNumber;
                    break;
                case TargetStructure.FolderStructureXX_XXXXXXXX:
                    targetStructureName = $"{Resources.FolderStructure} XX\\XXXXXXXX";
                    break;
                case TargetStructure.ManualKeyBased:
                    targetStructureName = Resources.FlatList;
                    break;
                // An enum value without a case here throws, naming the value.
                default:
                    throw new Exception(string.Format(Resources.NotImplementedValue, targetStructure.ToString()));
            }

            return targetStructureName;
        }

        private TargetStructure GetTargetStructureByName(string targetStructureName)
        {
            TargetStructure targetStructure;
            // The inverse of GetTargetStructureName, compared ordinally and ignoring case. A null
            // name throws on the Equals call; an unmatched name throws the not-implemented error.
            if (targetStructureName.Equals(Resources.FlatList, StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.ManualKeyBased;
            else if (targetStructureName.Equals(Resources.VaultFolderHierarchy, StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.VaultFolderHierarchy;
            else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.FolderStructureXX_XX_XXXXXXXX;
            else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.FolderStructureXX_XX_XX_XXXXXXXX;
            else if (targetStructureName.Equals($"{Resources.FolderStructure} XXX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.FolderStructureXXX_XX_XXXXXXXX;
            else if (targetStructureName.Equals($"{Resources.FolderStructure} X\\XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.FolderStructureX_XX_XX_XXXXXXXX;
            else if (targetStructureName.Equals(Resources.EcoNumber, StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.EcoNumberFolderStructureIndexEChangeOrderNumber;
            else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
                targetStructure = TargetStructure.FolderStructureXX_XXXXXXXX;           
            else
                throw new Exception(string.Format(Resources.NotImplementedValue, targetStructureName));

            return targetStructure;
        }

        /// <summary>
        /// Reselects the central configuration in the rules combobox, and the handler that fires
        /// checks it and copies its values into the controls. With no central configuration the
        /// current selection stays.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (this.PAGCore.CentralPackAndGoConfig != null)
                {
                    // Takes effect only if the combobox finds this object among its items.
                    this.cbPackAndGoRules.SelectedItem = this.PAGCore.CentralPackAndGoConfig;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveConfiguration,
                                                           this.GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           this.DisplayName,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // Returns the live reference, not a copy. After a rule is accepted this is the
                // rule object itself, carrying every edit made in this control.
                return this.PackAndGoConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableGettingValuesFrom,
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  this.DisplayName,
                                                  ex.Message));
            }
        }

        private void AddRows()
        {
            try
            {
                // A null list adds nothing, and only checked entities get a row.
                this.PackAndGoEntities?.ForEach(pagEntity =>
                {
                    if (pagEntity.Checked)
                        this.AddRow(pagEntity);
                });
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveConfiguration,
                                                           this.GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           this.DisplayName,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void AddRow(PackAndGoEntity pe)
        {
            try
            {
                // A null entity is skipped without any message.
                if (pe == null) { return; }

                // Tag keeps the entity, so UpdatePublishingFileNamesInDataGrid can find it from
                // the row.
                DataGridViewRow dgvr = new DataGridViewRow
                {
                    Height = this.PAGCore.VPCCore.Utils.DataGridRowHeight,
                    Tag = pe
                };

                // Cells are added in the designer's column order; each indexed assignment below
                // relies on its column index landing on a cell of the right type.
                dgvr.Cells.Add(new DataGridViewImageCell());    //dgvIconColumn.Index
                dgvr.Cells.Add(new DataGridViewTextBoxCell());  //dgvEntityNameColumn.Index
                dgvr.Cells.Add(new DataGridViewTextBoxCell());  //dgvSourceCategoryNameColumn.Index
                dgvr.Cells.Add(new DataGridViewTextBoxCell());  //dgvAssociationsColumn.Index
                dgvr.Cells.Add(new DataGridViewTextBoxCell());  //dgvPublishedFilesColumn.Index
                dgvr.Cells.Add(new DataGridViewTextBoxCell());  //dgvTargetPublishingFilesColumn.Index

                dgvr.Cells[this.dgvIconColumn.Index].Value = pe.EntityIcon;
                dgvr.Cells[this.dgvIconColumn.Index].ToolTipText = this.PAGCore.VPCCore.PublishingEntityServices.GetToolTipExtension(pe.SourceEntity);
                dgvr.Cells[this.dgvEntityNameColumn.Index].Value = pe.SourceEntity.ToString();
                dgvr.Cells[this.dgvSourceCategoryNameColumn.Index].Value = pe.SourceEntity.CategoryName;
                // The association file names come from the core as one ready-made value.
                dgvr.Cells[this.dgvAssociationsColumn.Index].Value = this.PAGCore.GetAssociationsFileNamesForpublishing(pe);
              
                // Each published file name is followed by '\r', and TrimEnd drops the last
                // separator (and any trailing whitespace), so files a and b give "a\rb".
                string publishingFileNames = string.Empty;
                pe.FoundedPublishingFiles.ForEach(pf =>
                {
                    if (pf.IsFilePublished)
                        publishingFileNames += $"{pf.FullFileName}\r";
                });
                dgvr.Cells[this.dgvPublishedFilesColumn.Index].Value = publishingFileNames.TrimEnd();

                // Starts empty; UpdateTargetsPublishingFileNames fills it once the naming settings
                // are applied.
                dgvr.Cells[this.dgvTargetPublishingFilesColumn.Index].Value = string.Empty;

                this.dgv.Rows.Add(dgvr);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.AddNewRowError,
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  ex.Message));
            }
        }

        private void UpdatePublishingFileNamesInDataGrid()
        {
            // Expects ClearPublishedFilesValues to have set each target cell to an empty string,
            // so appending starts from "" and the text is not null when no file is appended.
            foreach (DataGridViewRow row in this.dgv.Rows)
            {
                PackAndGoEntity pe = row.Tag as PackAndGoEntity;
                if (pe != null)
                {

                    try
                    {
                        string publishingFileNames = row.Cells[this.dgvTargetPublishingFilesColumn.Index].Value?.ToString();

                        // Pairs TargetPublishingFiles[i] with FoundedPublishingFiles[i] by
                        // position, and a target is listed only if the found file at the same
                        // index is published. Lists of different lengths raise an index error for
                        // that row.
                        for (int i = 0; i < pe.TargetPublishingFiles.Count; i++)
                        {
                            if (pe.FoundedPublishingFiles[i].IsFilePublished)
                            {
                                publishingFileNames += $"\r{pe.TargetPublishingFiles[i].FullFileName}";
                            }
                        }
                        // Each name is prefixed with '\r', so the trim removes the leading
                        // separator: starting from "" with targets A and B gives "\rA\rB", which
                        // is stored as "A\rB".
                        row.Cells[this.dgvTargetPublishingFilesColumn.Index].Value = publishingFileNames.TrimStart().TrimEnd();

                    }
                    catch (Exception ex)
                    {
                        // A failure is shown for its row, and the loop goes on with the remaining
                        // rows.
                        Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileUpdatePublishingFileNamesForEntityInRow,
                                                                   this.GetType().Name,
                                                                   MethodBase.GetCurrentMethod().Name,
                                                                   pe.SourceEntity,
                                                                   ex.Message),
                                                   this.DisplayName);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the control is first shown, after the rows exist, so this is where the target
        /// column is first filled. ClearSelection removes any selection the grid made when it
        /// appeared.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                this.dgv.ClearSelection();
                this.UpdateTargetsPublishingFileNames();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl,
                                                           this.DisplayName, 
                                                           ex.Message), 
                                             this.DisplayName);
            }
        }

        /// <summary>
        /// Accepts or rejects the chosen rule, copies it into the controls and recomputes the
        /// target names.
        /// </summary>
        private void ComboBoxPackAndGoRules_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbPackAndGoRules.SelectedItem != null)
                {
                    PackAndGoConfiguration selectedConfig = this.cbPackAndGoRules.SelectedItem as PackAndGoConfiguration;

                    // For a File source entity, a rule whose name settings use a property of the
                    // Item class is rejected with a warning.
                    if (this.PAGCore.SourceEntityClassId == EntityClassIds.File)
                    {
                        if (selectedConfig.PublishingFileNameSettings.Name
                                .Exists(n =>
                                {
                                    var pn = n.PropertyProjectName;

                                    if (pn == null)
                                        return false;

                                    return pn.EntityClassId == EntityClassIds.Item;
                                }))
                        {
                            Messages.ShowWarningMessageBox(Resources.UnableToBuildThePublishedFileNameAPropertyForItemWasUsedInTheNameDefinitionButTheSourceEntityIsFile,
                                                           this.DisplayName);

                            // Reverting re-enters this handler with the previous rule, which
                            // already passed this check. On the first selection that rule is null,
                            // so the nested call clears the selection, ChangeSettings returns
                            // early and the controls keep their values.
                            this.cbPackAndGoRules.SelectedItem = this.SelectedPackAndGoConfig;
                            return;
                        }
                    }

                    this.SelectedPackAndGoConfig = selectedConfig;
                }
                else
                    this.SelectedPackAndGoConfig = null;

                // ChangeSettings sets the controls, and their own handlers may also recompute;
                // this final call makes the targets match the new rule even when no control value
                // changed.
                this.ChangeSettings();

                this.UpdateTargetsPublishingFileNames();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"'{this.DisplayName}'.\r\n{ex.Message}", this.DisplayName);
            }
        }

        private void ButtonRootPath_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens at the configured root only when that folder exists; otherwise
                // it starts at its default location.
                string selectedPath  = this.PackAndGoConfig.PublishingOutSetting.RootPath;

                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    if (Directory.Exists(selectedPath))
                        folderBrowserDialog.SelectedPath = selectedPath;

                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        // Setting the text fires TextBoxRoot_TextChanged, which stores the path in
                        // the configuration before the recomputation below reads it.
                        this.tbRoot.Text = folderBrowserDialog.SelectedPath;
                        this.UpdateTargetsPublishingFileNames();
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void TextBoxRoot_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores every keystroke but does not recompute. Target names are refreshed on
                // Leave, when Enter moves focus through ProcessCmdKey, or by the browse button.
                this.PackAndGoConfig.PublishingOutSetting.RootPath = this.tbRoot.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void TextBoxRoot_Leave(object sender, EventArgs e)
        {
            try
            {
                this.PackAndGoConfig.PublishingOutSetting.RootPath = this.tbRoot.Text;
                // Leaving the box is the point where a typed root path reaches the target names.
                this.UpdateTargetsPublishingFileNames();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableSetRootPath,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void ComboBoxPathModeSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The configuration stores the enum, so the display text is mapped back. During
                // initialization this writes into the temporary configuration.
                this.PackAndGoConfig.PublishingOutSetting.FolderStructure = this.GetTargetStructureByName(this.cbPathModeSetting.Text);

                this.UpdateTargetsPublishingFileNames();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfRootPath,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Clicking anything other than a cell, such as a header or the empty area below
                // the rows, clears the selection.
                if (this.dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                    this.dgv.ClearSelection();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows,
                                                           this.GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void CheckBoxIncludeOriginalFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Changes only the flag. The target-name computation does not read it, so nothing
                // is recomputed.
                this.PackAndGoConfig.IncludeOriginalFiles = this.chbIncludeOriginalFiles.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableToChangeIncludeOriginalFilesValue,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void ComboBoxTypeOfPackage_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbTypeOfPackage.SelectedItem != null)
                {
                    // Converts the description text back into the enum; the ZipFile value turns on
                    // the zip-name check in ValidateValues.
                    this.PackAndGoConfig.PackAndGoPackageType = this.cbTypeOfPackage.SelectedItem.ToString().ToPackAndGoPackageTypes();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.UnableToSetPackageType,
                                                           this.PAGCore.ModuleName,
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        private void ButtonNameSettings_Click(object sender, EventArgs e)
        {
            try
            {
                // The naming editor works on the current name settings for the core's source
                // entity class.
                NamingControl namingControl = new NamingControl(this.PAGCore.VPCCore, 
                                                                this.PackAndGoConfig.PublishingFileNameSettings, 
                                                                this.PAGCore.SourceEntityClassId, 
                                                                PublishModuleTypes.None, null);

                using (StandardForm editForm = new StandardForm(this.PAGCore.VPCCore, namingControl, false)
                                               {
                                                   FormTitle = string.IsNullOrWhiteSpace(namingControl.DisplayName) 
                                                               ? this.PAGCore.ModuleName 
                                                               : namingControl.DisplayName,
                                                   FormIcon = IconManager.PackAndGoIconLightUI
                                               })
                {
                    if (editForm.ShowDialog() == DialogResult.OK)
                    {
                        // Replaced only on OK. If GetValues does not return Namings, the settings
                        // become null, and UpdateTargetsPublishingFileNames then returns without
                        // touching the grid.
                        this.PackAndGoConfig.PublishingFileNameSettings = namingControl.GetValues() as Namings;
                        this.UpdateTargetsPublishingFileNames();
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.PublishingError, 
                                                           this.GetType().Name,
                                                           MethodBase.GetCurrentMethod().Name,
                                                           this.DisplayName, 
                                                           ex.Message),
                                             this.DisplayName);
            }
        }

        /// <summary>
        /// Recomputes the target file names of every entity from the current root path, folder
        /// structure and name settings, then writes them into the grid. It has no try/catch, so
        /// errors reach the calling handler, which shows them.
        /// </summary>
        private void UpdateTargetsPublishingFileNames()
        {
            // With no entities or no name settings nothing is recomputed, and the grid keeps its
            // previous target names.
            if (this.PackAndGoEntities == null || this.PackAndGoConfig.PublishingFileNameSettings == null)
            {
                return;
            }

            // Clears the target column first, so UpdatePublishingFileNamesInDataGrid appends to
            // empty strings.
            this.ClearPublishedFilesValues();

            this.PackAndGoEntities.ForEach(pagEntity =>
            {
                // Rebuilt from scratch on every call, so repeated calls never pile up old names.
                pagEntity.TargetPublishingFiles.Clear();

                pagEntity.FoundedPublishingFiles.ForEach(pf =>
                {
                    // One found file may add any number of target names, and they are appended in
                    // the order of the found files.
                    pagEntity.TargetPublishingFiles.AddRange(this.PAGCore.VPCCore.NamingBuilder
                                                                                    .GetPublishingFullFileNameByCustomNamingConfig(
                                                                                                            pf,
                                                                                                            pagEntity.SourceEntity,
                                                                                                            pf.SourceEntity,
                                                                                                            null,
                                                                                                            this.PackAndGoConfig.PublishingOutSetting.RootPath,
                                                                                                            this.PackAndGoConfig.PublishingOutSetting.FolderStructure,
                                                                                                            this.PackAndGoConfig.PublishingFileNameSettings
                                                                                                    )
                                                            );
                });
            });

            this.UpdatePublishingFileNamesInDataGrid();
        }

        private void ClearPublishedFilesValues()
        {
            try
            {
                for (int i = 0; i < this.dgv.Rows.Count; i++)
                {
                    this.dgv.Rows[i].Cells[this.dgvTargetPublishingFilesColumn.Index].Value = string.Empty;
                    // Error texts on the target cells are reset together with the values.
                    this.dgv.Rows[i].Cells[this.dgvTargetPublishingFilesColumn.Index].ErrorText = string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileClearingColumn,
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  this.dgvPublishedFilesColumn.HeaderText,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Enter moves focus to the next tab stop, wrapping around, unless a multiline text box is
        /// active. Returning true consumes the key so it is not processed further; leaving tbRoot
        /// this way fires its Leave handler and refreshes the target names.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return)
            {
                TextBoxBase txtBox = this.ActiveControl as TextBoxBase;
                if (txtBox == null || !txtBox.Multiline)
                {
                    this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void SetTextAndIconsInControl()
        {
            try 
            {
                this.dgvIconColumn.ToolTipText = Resources.EntityIcon;
                this.dgvEntityNameColumn.HeaderText = Resources.EntityName;
                this.dgvEntityNameColumn.ToolTipText = Resources.EntityName;
                this.dgvPublishedFilesColumn.ToolTipText = Resources.SearchedForPublishedFiles;   
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTexts,
                                                   this.GetType().Name,
                                                   MethodBase.GetCurrentMethod().Name,
                                                   this.DisplayName, 
                                                   ex.Message));
            }
        }

        /// <summary>
        /// Collects every problem into ResultItems before deciding, so one call can report both an
        /// unavailable root folder and a zip-name problem.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                this.GetValues();

                this.ResultItems.Clear();

                #region validate path to root path
                try
                {
                    // Failure is signalled by an exception, which is turned into an error result
                    // that names the path.
                    FolderLibrary.LocalFolderAvailable(this.PackAndGoConfig.PublishingOutSetting.RootPath, true);
                }
                catch (Exception ex)
                {
                    this.ResultItems.Add(new ResultItem(this.DisplayName,
                                                        $"Local folder '{this.PackAndGoConfig.PublishingOutSetting.RootPath}' is not available.\r\n{ex.Message}",
                                                        Results.Error));
                }
                #endregion

                #region validate publishing file names
                // The zip-name check runs only for the zip package type.
                if (this.PackAndGoConfig.PackAndGoPackageType == PackAndGoPackageTypes.ZipFile)
                {
                    // The zip path is built from the root path and the configured zip file name.
                    string zipFileName = FileLibrary.GetZipFileNameByEntityName(this.PackAndGoConfig.PublishingOutSetting.RootPath, 
                                                                                this.PackAndGoConfig.ZipFileName);
                    try
                    {
                        FileLibrary.IsExistingFileInLocalDirectory(zipFileName, true);
                    }
                    catch (Exception ex)
                    {
                        this.ResultItems.Add(new ResultItem(this.DisplayName,
                                                                $"Error during check file name '{zipFileName}'.\r\n{ex.Message}",
                                                                Results.Error));
                    }  
                }
                #endregion

                // Any result ranked above Success in the enum's order makes validation fail; an
                // empty list passes.
                return this.ResultItems.Exists(ri => ri.Result > Results.Success) ? false : true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableValidateValues, 
                                                  this.GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  this.DisplayName, 
                                                  ex.Message));
            }
        }

        public sealed override Size GetControlSize()
        {
            // Returns a fixed 800 by 700 size; nothing in this method scales it.
            return new Size(800, 700);
        }

        /// <summary>
        /// Copies the selected rule into the controls and makes it the configuration being edited.
        /// </summary>
        private void ChangeSettings()
        {
            try
            {
                // With no rule, the controls and the configuration stay as they are.
                if (this.SelectedPackAndGoConfig == null)
                    return;

                // From here on, every handler edits the selected rule object.
                this.PackAndGoConfig = this.SelectedPackAndGoConfig;

                // Fires TextBoxRoot_TextChanged, which writes the same path back into the now
                // shared configuration.
                this.tbRoot.Text = this.SelectedPackAndGoConfig.PublishingOutSetting.RootPath;

                // Switches only when the display name is listed. A rule using the unlisted
                // EcoNumber structure leaves the combobox on its previous entry while the
                // configuration keeps the rule's value; a change of selection fires the path
                // handler, which writes the value back and recomputes the targets.
                if (this.cbPathModeSetting != null 
                    && this.cbPathModeSetting.Items.Count > 0 
                    && this.cbPathModeSetting.Items.Contains(this.GetTargetStructureName(this.SelectedPackAndGoConfig.PublishingOutSetting.FolderStructure)))
                {
                    this.cbPathModeSetting.SelectedItem = this.GetTargetStructureName(this.SelectedPackAndGoConfig.PublishingOutSetting.FolderStructure);
                }
                // The same pattern for the package type, matched by its description text.
                if (this.cbTypeOfPackage != null 
                    && this.cbTypeOfPackage.Items.Count > 0
                    && this.cbTypeOfPackage.Items.Contains(this.SelectedPackAndGoConfig.PackAndGoPackageType.GetDescription()))
                {
                    this.cbTypeOfPackage.SelectedItem = this.SelectedPackAndGoConfig.PackAndGoPackageType.GetDescription();
                }

                // Fires CheckedChanged only when the value differs, and that handler writes the
                // same flag back.
                this.chbIncludeOriginalFiles.Checked = this.SelectedPackAndGoConfig.IncludeOriginalFiles;
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
