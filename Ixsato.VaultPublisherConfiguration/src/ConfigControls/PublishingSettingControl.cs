using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class PublishingSettingControl : BaseConfigControl
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbPublishSettings;
        private Button btnAdd;
        private DataGridView dgv;
        private Button btnRemove;
        private Button btnEdit;
        private DataGridViewCheckBoxColumn dgvCheckColumn;
        private DataGridViewTextBoxColumn dgvConfigNameColumn;
        private Button btnCopy;

        // Define a delegate and event for when the number of configurations changes
        public delegate void ConfigurationCountsChangedEventHandler(object sender, EventArgs e);

        // Define the event
        public event ConfigurationCountsChangedEventHandler ConfigurationCountsChanged;

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PublishingSettingControl"/> class.
        /// </summary>
        /// <param name="vpcCore">The VPCCore.</param>
        /// <param name="config">The config.</param>
        /// <param name="entityClassId">The entity class identifier.</param>
        /// <param name="publishModule">The publish module.</param>
        public PublishingSettingControl(PublisherConfigurationCore vpcCore, List<PublishingModuleConfiguration> config, Enums.EntityClassIds entityClassId, PublishModuleTypes publishModule)
            : base(vpcCore)
        {
            // Config keeps the caller's list itself. Add, copy, edit and remove change that list
            // directly, and GetValues returns the same instance.
            this.Config = config;
            this.EntityClassId = entityClassId;
            this.PublishModule = publishModule;

            // The grid and its columns exist only after InitializeComponents, so rows can be
            // filled from Config only after it.
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        #endregion

        #region methods
        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                this.DisplayName = Resources.PublishingSettingControl_DisplayName;
                this.BaseControl = this;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                    this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Updates the values by save configuration.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Each config gets one row, appended to whatever the grid already holds, and a
                // null Config leaves the grid empty. Every AddRow raises RowsAdded, so
                // ConfigurationCountsChanged fires once per row while filling.
                this.Config?.ForEach(AddRow);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, this.GetType().Name,
                                             System.Reflection.MethodBase.GetCurrentMethod().Name,
                                             this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <returns></returns>
        public sealed override object GetValues()
        {
            try
            {
                return this.Config;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, this.DisplayName, this.GetType().Name,
                                                    System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Validates the values.
        /// </summary>
        /// <returns></returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                // This always returns true; no entry is checked here.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, this.GetType().Name,
                                                              System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                              this.DisplayName, ex.Message));
            }
        }

        #endregion

        #region events
        /// <summary>
        /// Handles the Load event of the LoadControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Rows added during construction enabled Edit, Remove and Copy through RowsAdded.
                // On load nothing is selected, so those buttons are disabled again until a row is
                // picked.
                dgv.ClearSelection();
                SetControls(false);
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the ButtonPublishPathAndName control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonPublishPathAndName_Click(object sender, EventArgs e)
        {
            try
            {
                AddPublishSettings();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the ButtonEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonEdit_Click(object sender, EventArgs e)
        {
            try
            {
                EditPublishSettings();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the ButtonCopy control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonCopy_Click(object sender, EventArgs e)
        {
            try
            {
                CopyPublishSettings();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the ButtonRemove control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemovePublishSettings();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the CellContentDoubleClick event of the DataGridView_PublishingSettings control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void DataGridView_PublishingSettings_CellContentDoubleClick(object sender,
                                                                            DataGridViewCellEventArgs e)
        {
            try
            {
                EditPublishSettings();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the RowsAdded event of the DataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewRowsAddedEventArgs"/> instance containing the event data.</param>
        private void DataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // Here the buttons follow the row count, not the selection, and SelectionChanged
                // narrows them again. ConfigurationCountsChanged fires for every added or removed
                // row and when a check box is toggled, but not after an edit in the dialog.
                SetControls(dgv.RowCount > 0);
                // Raise the event
                ConfigurationCountsChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the RowsRemoved event of the DataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewRowsRemovedEventArgs"/> instance containing the event data.</param>
        private void DataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                SetControls(dgv.RowCount > 0);
                // Raise the event
                ConfigurationCountsChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message);
            }
        }

        /// <summary>
        /// Handles the CellContentClick event of the DataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            bool checkValue = false;

            try
            {
                // Clicks on the column header arrive with row index -1.
                if (e.RowIndex < 0) return;

                // The check box column is recognized by its header text, compared
                // case-insensitively, so the two columns must keep different header texts.
                if (dgv.Columns[e.ColumnIndex].HeaderText.Equals(dgvCheckColumn.HeaderText, StringComparison.OrdinalIgnoreCase))
                {
                    // EditedFormattedValue is read instead of Value because a check box cell has
                    // not yet committed its new state to Value while CellContentClick runs.
                    // Reading Value here would give the state from before the click.
                    if (dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue != null &&
                        dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue.Equals(true))
                    {
                        checkValue = true;
                    }

                    // A row without a configuration in its Tag is left unchanged, and no event is
                    // raised.
                    if (!(dgv.Rows[e.RowIndex].Tag is PublishingModuleConfiguration pmc)) return;

                    pmc.Enable = checkValue;
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = checkValue;

                    // The back color depends on Enable, so the row is recolored after every
                    // toggle.
                    SetGridRowColors(dgv.Rows[e.RowIndex], pmc);

                    // Raise the event
                    ConfigurationCountsChanged?.Invoke(this, e);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.PublishingSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration,
                    this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Handles the MouseDown event of the DataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // https://stackoverflow.com/questions/15325408/deselect-datagridview-on-clicking-empty-area

                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                {
                    // Clicks on headers or on the empty area clear the selection. Through
                    // SelectionChanged this disables Edit, Remove and Copy.
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows,
                                            this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                                            ex.Message), this.DisplayName);
            }
        }

        /// <summary>
        /// Handles the SelectionChanged event of the DataGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // A negative index from GetSelectRowIndex counts as no row selected.
                bool value = VPCCore.Utils.GetSelectRowIndex(dgv) >= 0;

                SetControls(value);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSelectRow,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    ex.Message), this.DisplayName);
            }
        }
        #endregion

        #region control events

        /// <summary>
        /// Adds the publish settings.
        /// </summary>
        private void AddPublishSettings()
        {
            try
            {
                // The configuration type follows PublishModule. Id is assigned before the dialog
                // opens, so the dialog already holds the final id.
                PublishingModuleConfiguration config = GetNewBasePublishingModuleConfig();

                config.Id = VPCCore.Utils.GetConfigId(this.Config);

                // The name and tab visibility flags are copied from this control, so they must be
                // set before the user clicks Add or Edit.
                SettingsControl control = new SettingsControl(VPCCore, config, this.EntityClassId)
                {
                    DisableViewConfigNameControl = this.DisableViewConfigNameControl,
                    DisableViewPublishingOutTab = this.DisableViewPublishingOutTab,
                    DisableViewPublishingIntoVaultTab = this.DisableViewPublishingIntoVaultTab,
                    DisableViewPublishingFileNameTab = this.DisableViewPublishingFileNameTab,
                    DisableViewCategoryRulesTab = this.DisableViewCategoryRulesTab,
                    DisableViewCustomProcessesTab = this.DisableViewCustomProcessesTab,
                    DisableViewConditionRulesTab = this.DisableViewConditionRulesTab,
                    DisableViewAdditionalSettingsTab = this.DisableViewAdditionalSettingsTab
                };

                using (StandardForm form = new StandardForm(VPCCore, control, true) { FormIcon = IconManager.Configuration })
                {
                    // On cancel neither the list nor the grid changes, and the new configuration
                    // is dropped together with its id.
                    if (form.ShowDialog() != DialogResult.OK) return;

                    PublishingModuleConfiguration newCofig = control.GetValues() as PublishingModuleConfiguration;

                    // add to list
                    this.Config.Add(newCofig);

                    // add to gridview
                    this.AddRow(newCofig);

                    // Only the property is set; grid selection and button state stay as they were.
                    this.SelectedPublishingSettingConfig = newCofig;
                }
            }
            catch (Exception ex)
            {
                // Only the inner message goes into the new exception, and the original exception
                // is not kept as InnerException. The click handler shows the message.
                throw new Exception(string.Format(Resources.PublishingSettingControl_UnableAddNewConfigurationSetting,
                                                    this.GetType().Name,
                                                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                    ex.Message));
            }
        }

        /// <summary>
        /// Adds a row for the configuration to the grid.
        /// </summary>
        /// <param name="pmc">The PublishingModuleConfiguration.</param>
        private void AddRow(PublishingModuleConfiguration pmc)
        {
            try
            {
                // The configuration goes into Tag so that toggle, edit, copy and remove can map a
                // row back to its list entry.
                DataGridViewRow row = new DataGridViewRow
                {
                    Height = VPCCore.Utils.DataGridRowHeight,
                    Tag = pmc
                };

                // Cells are added in column order, check box first and then name, matching the
                // columns added in InitializeComponent.
                row.Cells.Add(new DataGridViewCheckBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells[dgvCheckColumn.Index].Value = pmc.Enable;
                row.Cells[dgvConfigNameColumn.Index].Value = pmc.DisplayName;

                dgv.Rows.Add(row);

                SetGridRowColors(row, pmc);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_AddNewRowToDataGridError,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Edits the publish settings.
        /// </summary>
        private void EditPublishSettings()
        {
            try
            {
                int colIndex = VPCCore.Utils.GetSelectColumnIndex(dgv);
                int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);

                // Only a selected name column opens the dialog. Double-clicking the check box cell
                // therefore toggles Enable without editing.
                if (rowIndex >= 0 && dgv.Columns[colIndex].HeaderText.Equals(dgvConfigNameColumn.HeaderText, StringComparison.OrdinalIgnoreCase))
                {
                    if (!(dgv.Rows[rowIndex].Tag is PublishingModuleConfiguration pmc)) return;

                    // Same visibility flags as in AddPublishSettings, so both dialogs show the
                    // same tabs.
                    SettingsControl control = new SettingsControl(VPCCore, pmc, this.EntityClassId)
                    {
                        DisableViewConfigNameControl = this.DisableViewConfigNameControl,
                        DisableViewPublishingOutTab = this.DisableViewPublishingOutTab,
                        DisableViewPublishingIntoVaultTab = this.DisableViewPublishingIntoVaultTab,
                        DisableViewPublishingFileNameTab = this.DisableViewPublishingFileNameTab,
                        DisableViewCategoryRulesTab = this.DisableViewCategoryRulesTab,
                        DisableViewCustomProcessesTab = this.DisableViewCustomProcessesTab,
                        DisableViewConditionRulesTab = this.DisableViewConditionRulesTab,
                        DisableViewAdditionalSettingsTab = this.DisableViewAdditionalSettingsTab
                    };

                    // show dialog
                    using (StandardForm form = new StandardForm(VPCCore, control, true) { FormIcon = IconManager.Configuration } )
                    {
                        if (form.ShowDialog() != DialogResult.OK) return;

                        PublishingModuleConfiguration newCofig = control.GetValues() as PublishingModuleConfiguration;
                       
                        if (newCofig != null)
                        {
                            // Enable belongs to the grid's check box, not to the dialog, so the
                            // current state is carried over. The Id must also stay the same,
                            // because UpdatePublishingSettings finds the list entry by Id.
                            newCofig.Enable = pmc.Enable; //grep value from current value
                            newCofig.Id = pmc.Id; // grab id from current value

                            //update datagrid
                            this.UpdateDataGridRow(dgv, newCofig, rowIndex);

                            //update setting list
                            this.UpdatePublishingSettings(newCofig);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingSettingControl_UnableEditConfigurationSetting, this.GetType().Name,
                                                               System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                               ex.Message));
            }
        }

        /// <summary>
        /// Updates the data grid row.
        /// </summary>
        /// <param name="dgvUpdate">The DataGridView.</param>
        /// <param name="pmc">The PublishingModuleConfiguration.</param>
        /// <param name="index">The index of the row to update.</param>
        /// <exception cref="Exception"></exception>
        private void UpdateDataGridRow(DataGridView dgvUpdate, PublishingModuleConfiguration pmc, int index)
        {
            try
            {
                dgvUpdate.Rows[index].Tag = pmc;
                dgvUpdate.Rows[index].Cells[dgvCheckColumn.Index].Value = pmc.Enable;
                dgvUpdate.Rows[index].Cells[dgvConfigNameColumn.Index].Value = pmc.DisplayName;

                SetGridRowColors(dgvUpdate.Rows[index], pmc);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingSettingControl_ErrorDuringUpdateDatagridRow,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    index,
                    ex.Message));
            }
        }

        /// <summary>
        /// Sets the color of the row.
        /// </summary>
        /// <param name="row">The data grid view row.</param>
        /// <param name="pmc">The publishing module configuration.</param>
        private void SetGridRowColors(DataGridViewRow row, PublishingModuleConfiguration pmc)
        {
            // Any Enable value other than true gets the grid background.
            row.DefaultCellStyle.BackColor = pmc.Enable == true ? VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
            // Rows whose target uses parameter-based file names are flagged with the error fore
            // color and with error text on the name cell. TargetPublicationConfig must not be null
            // here.
            if (pmc.TargetPublicationConfig.UseParameterTargetFileName)
            {
                row.DefaultCellStyle.ForeColor = VPCCore.Utils.DataGridViewRowErrorForeColor;
                row.Cells[dgvConfigNameColumn.Index].ErrorText = "The configuration does not match the standard publishing settings.";
            }
            else
            {
                row.DefaultCellStyle.ForeColor = dgv.ForeColor;
                // Clearing matters when an edit turns a flagged configuration back into a standard
                // one.
                row.Cells[dgvConfigNameColumn.Index].ErrorText = string.Empty;
            }
        }

        /// <summary>
        /// Updates the publishing settings.
        /// </summary>
        /// <param name="pmcNew">The PublishingModuleConfiguration object.</param>
        /// <exception cref="System.Exception"></exception>
        private void UpdatePublishingSettings(PublishingModuleConfiguration pmcNew)
        {
            try
            {
                // Ids must be unique within Config, since FindIndex returns the first match. When
                // no entry has this Id it returns -1, the indexer below throws, and the error is
                // rethrown with this method's message.
                int index = this.Config.FindIndex(t => t.Id.Equals(pmcNew.Id));

                this.Config[index] = pmcNew;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingSettingControl_ErrorDuringUpdateListOfConfigurationSettings,
                        this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Copies the publish settings.
        /// </summary>
        private void CopyPublishSettings()
        {
            try
            {
                int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);

                if (rowIndex >= 0)
                {
                    if (!(dgv.Rows[rowIndex].Tag is PublishingModuleConfiguration pmc)) return;

                    // The copy gets a fresh id and a name formatted with the CopyOf resource. It
                    // is added without opening the dialog and is appended to the end of both the
                    // list and the grid.
                    PublishingModuleConfiguration copyPmc = (PublishingModuleConfiguration)pmc.Clone();
                    copyPmc.Id = VPCCore.Utils.GetConfigId(this.Config);
                    copyPmc.DisplayName = string.Format(Resources.CopyOf, pmc.DisplayName);

                    // add to list
                    this.Config.Add(copyPmc);

                    // add to gridview
                    this.AddRow(copyPmc);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CopyPublishingConfigurationError,
                    this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Removes the publish settings.
        /// </summary>
        private void RemovePublishSettings()
        {
            try
            {
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.Selected)
                    {
                        // Removal is by reference, so a row's Tag must be the same instance the
                        // list holds. AddRow, CopyPublishSettings and EditPublishSettings keep
                        // them paired (edit puts newCofig into both). A row whose Tag is not a
                        // configuration yields null, and List.Remove(null) removes nothing unless
                        // the list holds a null.
                        PublishingModuleConfiguration pmc = dgv.Rows[cell.RowIndex].Tag as PublishingModuleConfiguration;

                        // remove pmc from list                        
                        this.Config.Remove(pmc);
                        // remove gridview row
                        dgv.Rows.RemoveAt(cell.RowIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingSettingControl_UnableRemoveConfigurationSetting,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Sets the text value in control.
        /// </summary>
        private void SetTextInControl()
        {
            // not necessary here
        }

        /// <summary>
        /// Enables/Disables the buttons controls.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void SetControls(bool enable)
        {
            try
            {
                // Add is never disabled here; only the actions that need a selected row are.
                btnEdit.Enabled = enable;
                btnRemove.Enabled = enable;
                btnCopy.Enabled = enable;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControl_UnableEnableOrDisableControls,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this.DisplayName,
                    ex.Message));
            }
        }

        /// <summary>
        /// Gets the new base publishing module configuration.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        private PublishingModuleConfiguration GetNewBasePublishingModuleConfig()
        {
            PublishingModuleConfiguration retval = null;

            try
            {
                // check publish module
                switch (this.PublishModule)
                {
                    case PublishModuleTypes.AutoCadPdf:
                        retval = new AutoCadPdfConfiguration();
                        break;
                    case PublishModuleTypes.AutoCadDwg:
                        retval = new AutoCadDwgConfiguration();
                        break;
                    case PublishModuleTypes.AutoCadRaster:
                        retval = new AutoCadRasterConfiguration();
                        break;

                    case PublishModuleTypes.InventorPdf:
                        retval = new InventorPdfConfiguration();
                        break;
                    case PublishModuleTypes.InventorDxf:
                        retval = new InventorDxfConfiguration();
                        break;
                    case PublishModuleTypes.OfficePdf:
                        retval = new OfficePdfConfiguration();
                        break;
                    case PublishModuleTypes.InventorStep:
                        retval = new InventorStepConfiguration();
                        break;
                    case PublishModuleTypes.InventorSat:
                        retval = new InventorSatConfiguration();
                        break;
                    case PublishModuleTypes.InventorDrawingToAutoCad:
                        retval = new InventorDrawingToAutoCadConfiguration();
                        break;
                    case PublishModuleTypes.InventorGeo:
                        retval = new InventorGeoConfiguration();
                        break;
                    case PublishModuleTypes.InventorStl:
                        retval = new InventorStlConfiguration();
                        break;
                    case PublishModuleTypes.InventorJt:
                        retval = new InventorJtConfiguration();
                        break;
                    case PublishModuleTypes.InventorBom:
                        retval= new InventorBomConfiguration();
                        break;

                    case PublishModuleTypes.Inventor3dPdf:
                        retval = new Inventor3dPdfConfiguration();
                        break;

                    case PublishModuleTypes.InventorRaster:
                        retval = new InventorRasterConfiguration();
                        break;

                    case PublishModuleTypes.CopyNativeFiles:
                        retval = new CopyNativeFilesConfiguration();
                        break;
                    
                    case PublishModuleTypes.Eplan:
                        retval = new EplanConfiguration();
                        break;

                    case PublishModuleTypes.UpdateVisualization:
                        retval = new UpdateVisualizationConfiguration();
                        break;

                    case PublishModuleTypes.PublishingThumbnail:
                        retval = new ThumbnailConfiguration();
                        break;
                    
                    case PublishModuleTypes.PublishingVisualization:
                        retval = new PublishingVisualizationConfiguration();
                        break;

                    case PublishModuleTypes.NA:
                    default: throw new ArgumentException(Resources.PublishingSettingControl_IsNotDefinitionPublishModuleForGettingNewConfiguration);
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingSettingControl_ErrorWhileObtainingNewConfiguration,
                    this.GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod().Name,
                    this.PublishModule,
                    ex.Message));
            }
        }
        #endregion

        /// <summary>
        /// Gets the configuration id.
        /// </summary>
        /// <returns></returns>
        private int GetConfigId()
        {
            // The next id is one more than the highest id in Config, not a count. Ids 3, 7 and 5
            // give 8, and an empty or null list gives 1. After the entry with the highest id is
            // removed, that id can be handed out again.
            int retval = 0;

            this.Config?.ForEach(i =>
              {
                  if (i.Id > retval)
                  {
                      retval = i.Id;
                  }
              });

            return ++retval;
        }

        #region properties

        /// <summary>
        /// Gets the config.
        /// </summary>
        /// <value>
        /// The config.
        /// </value>
        internal List<PublishingModuleConfiguration> Config { get; }

        /// <summary>
        /// Gets or sets the selected publishing setting configuration.
        /// </summary>
        /// <value>
        /// The selected publishing setting configuration.
        /// </value>
        private PublishingModuleConfiguration SelectedPublishingSettingConfig { get; set; }

        /// <summary>
        /// Gets the publish module.
        /// </summary>
        /// <value>
        /// The publish module.
        /// </value>
        internal PublishModuleTypes PublishModule { get; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view configuration name control].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view configuration name control]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewConfigNameControl { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view publishing out tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view publishing out tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewPublishingOutTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view publishing into vault tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view publishing into vault tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewPublishingIntoVaultTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view publishing file name tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view publishing file name tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewPublishingFileNameTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view category rules tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view category rules tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewCategoryRulesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view custom processes tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view custom processes tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewCustomProcessesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view condition rules tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view condition rules tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewConditionRulesTab { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [disable view additional settings tab].
        /// </summary>
        /// <value>
        /// <c>true</c> if [disable view additional settings tab]; otherwise, <c>false</c>.
        /// </value>
        internal bool DisableViewAdditionalSettingsTab { get; set; }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishingSettingControl));
            gbPublishSettings = new GroupBox();
            btnRemove = new Button();
            btnCopy = new Button();
            btnEdit = new Button();
            dgv = new DataGridView();
            dgvCheckColumn = new DataGridViewCheckBoxColumn();
            dgvConfigNameColumn = new DataGridViewTextBoxColumn();
            btnAdd = new Button();
            gbPublishSettings.SuspendLayout();
            ((ISupportInitialize)dgv).BeginInit();
            SuspendLayout();
            // 
            // gbPublishSettings
            // 
            resources.ApplyResources(gbPublishSettings, "gbPublishSettings");
            gbPublishSettings.Controls.Add(btnRemove);
            gbPublishSettings.Controls.Add(btnCopy);
            gbPublishSettings.Controls.Add(btnEdit);
            gbPublishSettings.Controls.Add(dgv);
            gbPublishSettings.Controls.Add(btnAdd);
            gbPublishSettings.Name = "gbPublishSettings";
            gbPublishSettings.TabStop = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(btnRemove, "btnRemove");
            btnRemove.Name = "btnRemove";
            btnRemove.UseVisualStyleBackColor = true;
            btnRemove.Click += ButtonRemove_Click;
            // 
            // btnCopy
            // 
            resources.ApplyResources(btnCopy, "btnCopy");
            btnCopy.Name = "btnCopy";
            btnCopy.UseVisualStyleBackColor = true;
            btnCopy.Click += ButtonCopy_Click;
            // 
            // btnEdit
            // 
            resources.ApplyResources(btnEdit, "btnEdit");
            btnEdit.Name = "btnEdit";
            btnEdit.UseVisualStyleBackColor = true;
            btnEdit.Click += ButtonEdit_Click;
            // 
            // dgv
            // 
            resources.ApplyResources(dgv, "dgv");
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgv.BackgroundColor = Color.White;
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.Columns.AddRange(new DataGridViewColumn[] { dgvCheckColumn, dgvConfigNameColumn });
            dgv.MultiSelect = false;
            dgv.Name = "dgv";
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.ShowEditingIcon = false;
            dgv.ShowRowErrors = false;
            dgv.CellContentClick += DataGridView_CellContentClick;
            dgv.CellContentDoubleClick += DataGridView_PublishingSettings_CellContentDoubleClick;
            dgv.RowsAdded += DataGridView_RowsAdded;
            dgv.RowsRemoved += DataGridView_RowsRemoved;
            dgv.SelectionChanged += DataGridView_SelectionChanged;
            dgv.MouseDown += DataGridView_MouseDown; ;
            // 
            // dgvCheckColumn
            // 
            dgvCheckColumn.FillWeight = 15F;
            resources.ApplyResources(dgvCheckColumn, "dgvCheckColumn");
            dgvCheckColumn.Name = "dgvCheckColumn";
            dgvCheckColumn.Resizable = DataGridViewTriState.True;
            dgvCheckColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // dgvConfigNameColumn
            // 
            dgvConfigNameColumn.FillWeight = 90.01644F;
            resources.ApplyResources(dgvConfigNameColumn, "dgvConfigNameColumn");
            dgvConfigNameColumn.Name = "dgvConfigNameColumn";
            dgvConfigNameColumn.ReadOnly = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(btnAdd, "btnAdd");
            btnAdd.Name = "btnAdd";
            btnAdd.UseVisualStyleBackColor = true;
            btnAdd.Click += ButtonPublishPathAndName_Click;
            // 
            // PublishingSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gbPublishSettings);
            Name = "PublishingSettingControl";
            Load += LoadControl;
            gbPublishSettings.ResumeLayout(false);
            ((ISupportInitialize)dgv).EndInit();
            ResumeLayout(false);

        }

        #endregion
    }
}
