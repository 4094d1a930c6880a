/*
 * Edits the ordered list of naming items in ConfigName.Name that together build a publish file
 * name, and mirrors that list in a grid whose row i has the list's item i in its Tag. The combo
 * box picks a naming method, and the matching INamingExtension editor is docked into the layout.
 * Add and Replace build a new NamingItem by cloning that editor's values, while Remove, Up and
 * Down change the grid and the list together so their indexes stay matched. After each change the
 * example label is refreshed from ConfigName.ExampleName. Event handlers show errors in message
 * boxes, and the helpers they call rethrow wrapped exceptions.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class NamingControl : BaseConfigControl
    {
        #region Properties

        /// <summary>
        /// Context entity handed to the property and entity-name editors; it is null when the
        /// caller passes none.
        /// </summary>
        private EntityItem EntityItem { get; }

        /// <summary>
        /// Naming method picked in the combo box; GetNewNameItemByControls uses it to decide which
        /// NamingItem field to fill.
        /// </summary>
        private NamingTypes SelectedProjectNameType { get; set; }
        /// <summary>
        /// Editor currently docked in cell (0,2) of tlpProjectName; it is removed before a
        /// different editor is docked there.
        /// </summary>
        private INamingExtension SelectedProjectNameTypeControl { get; set; }


        /// <summary>
        /// The editors are created once in InitializeComponents and reused, so switching methods in
        /// the combo box keeps the values already typed into each editor.
        /// </summary>
        private INamingExtension CustomNameCtrl { get; set; }
        private INamingExtension NumberingSchemeCtrl { get; set; }
        private INamingExtension PropertiesCtrl { get; set; }
        private INamingExtension EntityNameCtrl { get; set; }
        private INamingExtension InventorRasterCtrl { get; set; }
        private INamingExtension InventorDrawingSheetCtrl { get; set; }
        private INamingExtension EplanNameCtrl { get; set; }
        /// <summary>
        /// Naming configuration being edited; GetValues returns this same object, and the order of
        /// its Name list is the row order of the grid.
        /// </summary>
        internal Namings ConfigName { get; set; }

        /// <summary>
        /// Index of the selected grid row, or a negative value when no row is selected; Replace and
        /// Remove do nothing while it is negative.
        /// </summary>
        private int SelectedDataGridIndex { get; set; }

        /// <summary>
        /// Publish module this naming is for; it decides the extra combo entries and whether the
        /// rename checkbox is shown.
        /// </summary>
        private PublishModuleTypes PublishModule { get; }

        #endregion Properties

        /// <summary>
        /// Assigns the fields before InitializeComponents because that method reads PublishModule,
        /// EntityItem and EntityClassId to build the editors and the combo list.
        /// </summary>
        public NamingControl(
            PublisherConfigurationCore vpcCore,
            Namings configName,
            EntityClassIds entityClassId = EntityClassIds.NA,
            PublishModuleTypes publishModule = PublishModuleTypes.NA,
            EntityItem entityItem = null)
            : base(vpcCore)
        {
            ConfigName = configName;
            PublishModule = publishModule;
            EntityClassId = entityClassId;
            EntityItem = entityItem;

            // Builds the UI while the grid is still empty, so the buttons start disabled and no
            // example is shown.
            InitializeComponents();

            // Fills the grid from the saved configuration; this has to happen after the UI exists
            // because it writes to dgv and the checkbox.
            UpdateValuesBySaveConfig();

            // Runs last because it only formats rows that UpdateValuesBySaveConfig has already
            // added.
            SetHeiglightDatagridCells();
        }

        #region Initial

        /// <summary>
        /// Any failure is shown in a message box instead of being thrown, so the constructor still
        /// finishes, with a partly built control.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = Properties.Resources.PublishingFilesNameSettings;
                BaseControl = this;

                // A null configuration is replaced with a new Namings, so the later calls that
                // read ConfigName have an object to work on.
                if (ConfigName == null)
                {
                    ConfigName = new Namings();
                }
                CustomNameCtrl = new CustomNameControl(null, false);
                PropertiesCtrl = new PropertiesControl(VPCCore, EntityItem, EntityClassId);
                EntityNameCtrl = new EntityNameControl(VPCCore, EntityItem);
                InventorRasterCtrl = new InventorRasterNamingExtensionControl(VPCCore);
                InventorDrawingSheetCtrl = new InventorDrawingSheetNamingExtensionControl(VPCCore);
                EplanNameCtrl = new EplanNameControl(VPCCore);
                // Nothing is selected yet; the negative value keeps Replace and Remove from
                // acting.
                SelectedDataGridIndex = -1;
                chbRenamePublishFile.Visible = VisibleControlCheckboxRenamePublishFile();

                // The combo must be filled before the next line, because selecting an index raises
                // SelectedIndexChanged.
                SetNameMethodControls();

                // Index 0 is always the custom-naming entry, so the SelectedIndexChanged handler
                // docks the custom name editor as the starting one.
                cbVaultEntitiesItems.SelectedIndex = 0;

                SetTextInForm();

                lbExampleName2.Font = new Font(Font, FontStyle.Bold);
                // At this point the grid has no rows, so this disables Replace, Remove, Up and
                // Down.
                SetControls(dgv.RowCount > 0);
                SetExampleControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox
                              (string.Format(
                                  Properties.Resources.DialogInitializationErrorForNamingaNewProject,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Returns true only for the listed AutoCAD, Inventor and Office PDF modules. For example,
        /// PublishModuleTypes.Eplan or NA falls to the default branch and hides the checkbox.
        /// </summary>
        private bool VisibleControlCheckboxRenamePublishFile()
        {
            switch (PublishModule)
            {
                case PublishModuleTypes.AutoCadDwg:
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.AutoCadRaster:
                case PublishModuleTypes.InventorDrawingToAutoCad:
                case PublishModuleTypes.InventorDxf:
                case PublishModuleTypes.InventorPdf:
                case PublishModuleTypes.InventorRaster:
                case PublishModuleTypes.InventorSat:
                case PublishModuleTypes.InventorStep:
                case PublishModuleTypes.InventorGeo:
                case PublishModuleTypes.Inventor3dPdf:
                case PublishModuleTypes.OfficePdf:
                case PublishModuleTypes.InventorStl:
                case PublishModuleTypes.InventorJt:
                case PublishModuleTypes.InventorBom:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Appends one row per saved item to whatever rows the grid already holds, then updates the
        /// buttons, the example and the checkbox. It returns early when there is no configuration.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (ConfigName == null)
                {
                    return;
                }

                // Adding the rows in list order gives grid row i the list's item i, which Replace,
                // Remove and the move methods depend on.
                ConfigName.Name.ForEach(AddRow);

                SetControls(dgv.RowCount > 0);

                SetExampleControl();

                // If this changes the box, the CheckedChanged handler writes the same value back
                // into ConfigName, so the configuration keeps its saved value.
                chbRenamePublishFile.Checked = ConfigName.RenameBeforePublishing;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.ErrorRetrievingValuesFromSavedConfiguration,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Custom naming and Vault property are always offered, in that order. InventorRaster adds
        /// raster and drawing-sheet naming, InventorDrawingToAutoCad adds drawing-sheet naming, and
        /// Eplan adds Eplan naming. For example, InventorRaster ends up with four entries.
        /// </summary>
        private void SetNameMethodControls()
        {
            try
            {
                // The entries are description strings; the SelectedIndexChanged handler maps them
                // back with ToNamingTypesEnum, so each description has to convert back to its enum
                // value.
                cbVaultEntitiesItems.Items.Add(NamingTypes.ByCustomNaming.GetDescription());
                cbVaultEntitiesItems.Items.Add(NamingTypes.ByVaultProperty.GetDescription());

                if (PublishModule.Equals(PublishModuleTypes.InventorRaster))
                {
                    cbVaultEntitiesItems.Items.Add(NamingTypes.ByInventorRaster.GetDescription());
                }

                if (PublishModule.Equals(PublishModuleTypes.InventorDrawingToAutoCad) || PublishModule.Equals(PublishModuleTypes.InventorRaster))
                {
                    cbVaultEntitiesItems.Items.Add(NamingTypes.ByInventorDrawingSheet.GetDescription());
                }
                else if (PublishModule.Equals(PublishModuleTypes.Eplan))
                {
                    cbVaultEntitiesItems.Items.Add(NamingTypes.ByEplan.GetDescription());
                }
            }
            catch (Exception ex)
            {
                // Rethrows with this control's type and method name in the message;
                // InitializeComponents catches it and shows it.
                throw new Exception(
                    string.Format(Properties.Resources.ErrorDuringChangeNamingMethod,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message));
            }
        }

        /// <summary>
        /// Runs when the control loads. It clears any row selection the grid made on display and
        /// then turns the row buttons off, whatever the row count is.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                dgv.ClearSelection();
                SetControls(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(
                                                 Properties.Resources.ErrorDuringLoadControl,
                                                 GetType().Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 DisplayName,
                                                 ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion Initial

        #region Set Event

        /// <summary>
        /// Swaps the docked editor to match the chosen naming method. Only one editor occupies the
        /// cell at a time.
        /// </summary>
        private void ComboBoxVaultEntitiesItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A negative index means nothing is selected, so the current editor stays in
                // place.
                if (cbVaultEntitiesItems.SelectedIndex < 0)
                {
                    return;
                }

                if (SelectedProjectNameTypeControl != null)
                {
                    tlpProjectName.Controls.Remove(SelectedProjectNameTypeControl as Control);
                }

                // Converts the displayed description back into the NamingTypes value that the
                // editor lookup and item creation switch on.
                SelectedProjectNameType = cbVaultEntitiesItems.SelectedItem.ToString().ToNamingTypesEnum();
                SelectedProjectNameTypeControl = GetProjectNameControlByProjectNameMethod(SelectedProjectNameType);

                // The lookup returns null for a type with no matching case or an unset editor
                // field; then the editor cell stays empty.
                if (SelectedProjectNameTypeControl != null)
                {
                    Control controlToAdd = SelectedProjectNameTypeControl as Control;
                    controlToAdd.Dock = DockStyle.Fill;
                    // Row 2 lies between the combo box in row 1 and the button bar in row 3 of the
                    // designer layout.
                    tlpProjectName.Controls.Add(controlToAdd, 0, 2);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.UnableToSetTheNamingMethod,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Adds an item built from the current editor to both the list and the grid; any error is
        /// shown, not thrown.
        /// </summary>
        private void ButtonAdd_Click(object sender, EventArgs e)
        {
            try
            {
                AddNameItemRow();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.UnableToAddANamingMethodDueToAnError,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The order matters. ReplaceNamingItemRow first puts a new item in the selected row's Tag,
        /// and ReplaceNamingItem then copies that Tag into the list at the same index. Swapping the
        /// two calls would store the old item in the list.
        /// </summary>
        private void ButtonReplace_Click(object sender, EventArgs e)
        {
            try
            {
                ReplaceNamingItemRow();

                ReplaceNamingItem();

                SetExampleControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.CanNotReplaceNamingMethodDueToError,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The list removal reads the item from the row's Tag, so it has to run before the row is
        /// deleted. The button state and the example are then recomputed for the smaller list.
        /// </summary>
        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            try
            {
                RemoveProjecNameItem();
                RemoveNameItemRow();
                SetControls(dgv.RowCount > 0);
                SetExampleControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.UnableToRemoveTheNamingMethodDueToAnError,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The helper already wraps errors with context, so only its message is shown.
        /// </summary>
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                DgvRowUp();
                SetExampleControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    ex.Message, "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The helper already wraps errors with context, so only its message is shown.
        /// </summary>
        private void ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                DgvRowDown();
                SetExampleControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    ex.Message, "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Replace, Remove, Up and Down are enabled only while the grid utility reports a selected
        /// row index of zero or more.
        /// </summary>
        private void DataGridName_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                bool enable = false;
                SelectedDataGridIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
                if (SelectedDataGridIndex >= 0)
                {
                    enable = true;
                }

                SetControls(enable);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.ErrorDuringSelectRow,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Reacts only to clicks on the replace-button column. It opens a dialog for the row's
        /// replace items and stores the result only when the dialog ends with OK.
        /// </summary>
        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex != dgvReplaceButton.Index)
                {
                    return;
                }
                // The Tag holds the same NamingItem instance as ConfigName.Name, so setting
                // ReplaceItems on it also updates the configuration.
                NamingItem mapEntityProp = dgv.Rows[e.RowIndex].Tag as NamingItem;
                if (mapEntityProp == null)
                {
                    return;
                }
                ReplaceControl control = new ReplaceControl(VPCCore, mapEntityProp.ReplaceItems);

                StandardForm form = new StandardForm(VPCCore, control, true)
                {
                    FormIcon = IconManager.Configuration
                };
                // The using block disposes the form once the modal dialog has closed.
                using (form)
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        mapEntityProp.ReplaceItems = control.GetValues() as List<ReplaceItem>;
                        dgv.Rows[e.RowIndex].Tag = mapEntityProp;
                        // Column 4 is the date-format column, based on the AddRange order: type 0,
                        // value 1, entity 2, data type 3, date format 4, button 5. It is shown in
                        // bold when the item has any replace items.
                        SetHeiglightDatagridCell(mapEntityProp, e.RowIndex, 4);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.ReplacingError,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// A press on a header or on empty grid space clears the selection, which in turn disables
        /// the row buttons through SelectionChanged.
        /// </summary>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                DataGridView.HitTestInfo hit = dgv.HitTest(e.X, e.Y);
                if (hit.Type != DataGridViewHitTestType.Cell)
                {
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(
                                                 Properties.Resources.ErrorDuringUnselectRows,
                                                 GetType().Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        private void chbRenamePublishFile_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox state straight into the configuration, so GetValues reflects it
            // without an extra save step.
            ConfigName.RenameBeforePublishing = chbRenamePublishFile.Checked;
        }

        #endregion Set Event

        #region Dgv Manager

        /// <summary>
        /// Get the control associated with the specified naming method
        /// </summary>
        /// <param name="selectedProjectNameMethod"></param>
        /// <returns></returns>
        private INamingExtension GetProjectNameControlByProjectNameMethod(NamingTypes selectedProjectNameMethod)
        {
            // Stays null when no case matches, for example a NamingTypes value without an editor;
            // the caller then docks nothing.
            INamingExtension control = null;
            try
            {
                // Each case returns the shared editor instance created in InitializeComponents,
                // not a new one.
                switch (selectedProjectNameMethod)
                {
                    case NamingTypes.ByCustomNaming:
                        control = CustomNameCtrl;
                        break;

                    case NamingTypes.ByNumberingScheme:
                        control = NumberingSchemeCtrl;
                        break;

                    case NamingTypes.ByVaultProperty:
                        control = PropertiesCtrl;
                        break;

                    case NamingTypes.ByEntityPropInstance:
                        control = EntityNameCtrl;
                        break;

                    case NamingTypes.ByInventorRaster:
                        control = InventorRasterCtrl;
                        break;

                    case NamingTypes.ByInventorDrawingSheet:
                        control = InventorDrawingSheetCtrl;
                        break;
                    case NamingTypes.ByEplan:
                        control = EplanNameCtrl;
                        break;
                }
                return control;
            }
            catch (Exception ex)
            {
                throw new Exception(
                        string.Format("{0}/{1}:\r\n{2}",
                                      GetType().Name,
                                      MethodBase.GetCurrentMethod().Name,
                                      ex.Message));
            }
        }

        /// <summary>
        /// Add new naming method and dgv row
        /// </summary>
        private void AddNameItemRow()
        {
            // Both the list and the grid append at the end, so the new item gets the same index in
            // each.
            NamingItem item = GetNewNameItemByControls();
            ConfigName.Name.Add(item);
            AddRow(item);
            SetControls(dgv.RowCount > 0);
            SetExampleControl();
        }

        /// <summary>
        /// Add row to the dgv
        /// </summary>
        /// <param name="pni"></param>
        private void AddRow(NamingItem pni)
        {
            // Builds a row from a NamingItem and appends it to the grid. The Tag keeps the item
            // itself so later edits can find it. Errors are rethrown wrapped.
            try
            {
                DataGridViewRow newRow = new DataGridViewRow
                {
                    Height = VPCCore.Utils.DataGridRowHeight,
                };

                // Add cells to the row
                newRow.Cells.Add(new DataGridViewTextBoxCell());
                // Five text cells are added, one for each text column, in column order.
                newRow.Cells.Add(new DataGridViewTextBoxCell());
                newRow.Cells.Add(new DataGridViewTextBoxCell());
                newRow.Cells.Add(new DataGridViewTextBoxCell());
                newRow.Cells.Add(new DataGridViewTextBoxCell());

                newRow.Tag = pni;
                // Set cell values
                newRow.Cells[dgvTypeColumn.Index].Value = pni.NamingType.GetDescription();
                // For example, a Vault property of Date type fills value with the property's
                // ToString(), entity with the class description, data type with the Date
                // description and date format with DateFormat. Non-date properties leave the date
                // format empty.
                switch (pni.NamingType)
                {
                    case NamingTypes.ByCustomNaming:
                        UpdateRow(ref newRow, pni.CustomProjectName.Value, "", "", "");

                        break;

                    case NamingTypes.ByNumberingScheme:
                        UpdateRow(
                            ref newRow,
                            pni.NumberingScheme.GetNamingInString,
                            pni.NumberingScheme.EntityClassId.GetDescription(),
                            "",
                            "");
                        break;

                    case NamingTypes.ByVaultProperty:
                        // When no property is set, the row is still added, but only the type
                        // column is filled.
                        if (pni.PropertyProjectName.Property != null)
                        {
                            UpdateRow(
                                ref newRow,
                                pni.PropertyProjectName.Property.ToString(),
                                pni.PropertyProjectName.EntityClassId.GetDescription(),
                                pni.PropertyProjectName.Property.DataType.GetDescription(),
                                (pni.PropertyProjectName.Property.DataType == PropertyTypes.Date ? pni.PropertyProjectName.DateFormat.ToString() : ""));
                        }
                        break;

                    case NamingTypes.ByEntityPropInstance:
                        // A null property value is shown as an empty string; the entity class
                        // comes from the EntityItem held by the naming item.
                        UpdateRow(
                            ref newRow,
                            pni.EntityName.PropertyValue == null ? "" : pni.EntityName.PropertyValue.ToString(),
                            pni.EntityName.EntityItem.EntityClassId.GetDescription(),
                            pni.EntityName.Property.DataType.GetDescription(),
                            (pni.EntityName.Property.DataType == PropertyTypes.Date ? pni.EntityName.DateFormat.ToString() : ""));

                        break;

                    case NamingTypes.ByInventorRaster:
                        UpdateRow(
                            ref newRow,
                            pni.InventorRasterName.ToString(),
                            "",
                            "",
                            "");

                        break;

                    case NamingTypes.ByInventorDrawingSheet:
                        UpdateRow(
                            ref newRow,
                            pni.InventorDrawingSheetName.ToString(),
                            "",
                            "",
                            "");
                        break;

                    case NamingTypes.ByEplan:
                        UpdateRow(
                            ref newRow,
                            pni.EplanName.ToString(),
                            "",
                            "",
                            "");
                        break;
                }

                dgv.Rows.Add(newRow);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.ErrorDuringAddOfNewNamingRow,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Writes the four value columns, looked up by column index, in one place; AddRow uses it
        /// for every naming type.
        /// </summary>
        private void UpdateRow(ref DataGridViewRow row, string value, string forEntity, string propertyDataType, string dateFormat)
        {
            row.Cells[dgvValueColumn.Index].Value = value;
            row.Cells[dgvForEntityColumn.Index].Value = forEntity;
            row.Cells[dgvPropertyDataTypeColumn.Index].Value = propertyDataType;
            row.Cells[dgvDateFormatColumn.Index].Value = dateFormat;
        }

        /// <summary>
        /// Copies the selected row's Tag into the list at the same index. This relies on grid row i
        /// matching list entry i.
        /// </summary>
        private void ReplaceNamingItem()
        {
            try
            {
                if (SelectedDataGridIndex < 0)
                {
                    return;
                }

                var item = dgv.Rows[SelectedDataGridIndex].Tag as NamingItem;

                ConfigName.Name[SelectedDataGridIndex] = item;
            }
            catch (Exception ex)
            {
                string.Format(
                    Properties.Resources.ErrorDuringReplaceTheNamingRowFromTheList,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message);

                throw new Exception();
            }
        }

        /// <summary>
        /// ReplaceNamingItem row in the dgv, but without change in main list
        /// </summary>
        private void ReplaceNamingItemRow()
        {
            NamingItem item = null;
            try
            {
                if (SelectedDataGridIndex < 0)
                {
                    return;
                }

                // The new item replaces whatever the row held; the old item is not reused.
                NamingItem newItem = GetNewNameItemByControls();
                item = dgv.Rows[SelectedDataGridIndex].Tag as NamingItem;
                item = newItem;

                dgv.Rows[SelectedDataGridIndex].Tag = item;
                dgv.Rows[SelectedDataGridIndex].Cells[0].Value = item.NamingType.GetDescription();
                // Unlike AddRow, the Vault property and entity cases here write the date format
                // for every property type. A missing Vault property shows as empty text.
                switch (item.NamingType)
                {
                    case NamingTypes.ByCustomNaming:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.CustomProjectName.Value;
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = "";
                        break;

                    case NamingTypes.ByNumberingScheme:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.NumberingScheme.GetNamingInString;
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = item.NumberingScheme.EntityClassId.GetDescription();
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = "";
                        break;

                    case NamingTypes.ByVaultProperty:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.PropertyProjectName.Property?.ToString() ?? "";
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = item.PropertyProjectName.EntityClassId.GetDescription();
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = item.PropertyProjectName.Property?.DataType.GetDescription() ?? "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = item.PropertyProjectName.DateFormat.ToString();
                        break;

                    case NamingTypes.ByEntityPropInstance:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.EntityName.PropertyValue;
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = item.EntityName.EntityItem.EntityClassId.GetDescription();
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = item.EntityName.Property.DataType.GetDescription();
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = item.EntityName.DateFormat.ToString();
                        break;

                    case NamingTypes.ByInventorRaster:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.InventorRasterName.ToString();
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = "";
                        break;

                    case NamingTypes.ByInventorDrawingSheet:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.InventorDrawingSheetName.ToString();
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = "";
                        break;

                    case NamingTypes.ByEplan:
                        dgv.Rows[SelectedDataGridIndex].Cells[1].Value = item.EplanName.ToString();
                        dgv.Rows[SelectedDataGridIndex].Cells[2].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[3].Value = "";
                        dgv.Rows[SelectedDataGridIndex].Cells[4].Value = "";
                        break;
                }
                // Repaints the grid so the rewritten cell values show at once.
                dgv.Refresh();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.ErrorDuringReplaceTheNamingRow,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// RemoveProjecNameItem method from list
        /// </summary>
        private void RemoveProjecNameItem()
        {
            // Removes the selected row's item from the list. List.Remove deletes the first entry
            // equal to the row's item and does nothing if none matches.
            try
            {
                if (SelectedDataGridIndex < 0)
                {
                    return;
                }

                var item = dgv.Rows[SelectedDataGridIndex].Tag as NamingItem;

                ConfigName.Name.Remove(item);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(Properties.Resources.ErrorDuringRemoveTheNamingRowFromTheList,
                                        GetType().Name,
                                        MethodBase.GetCurrentMethod().Name,
                                        ex.Message));
            }
        }

        /// <summary>
        /// Deletes the grid row at the same index. The grid then raises SelectionChanged, which
        /// updates SelectedDataGridIndex and the button state.
        /// </summary>
        private void RemoveNameItemRow()
        {
            try
            {
                if (SelectedDataGridIndex < 0)
                {
                    return;
                }

                dgv.Rows.RemoveAt(SelectedDataGridIndex);
                dgv.Refresh();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.ErrorDuringRemoveTheNamingRow,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Moves the selected item up one place in both the grid and the list. SelectedCells[0]
        /// requires a selection; the Up button is enabled only while a row is selected. For
        /// example, rows A,B,C with B selected become A,C after removal and B,A,C after insertion
        /// at index 0.
        /// </summary>
        internal void DgvRowUp()
        {
            try
            {
                int rowCount = dgv.Rows.Count; // number of rows in datagrid
                int selectedRowIndex = dgv.SelectedCells[0].OwningRow.Index; // selected row index

                // The top row cannot move up, so nothing changes.
                if (selectedRowIndex == 0)
                {
                    return;
                }

                int selectedCellIndex = dgv.SelectedCells[0].OwningColumn.Index; // selected cell index
                DataGridViewRowCollection rows = dgv.Rows;
                DataGridViewRow row = rows[selectedRowIndex];
                NamingItem mapEntityProp = row.Tag as NamingItem;

                // The row is taken out first, so the index selectedRowIndex - 1 refers to the
                // collection without it, and the same happens for the list.
                rows.Remove(row);

                ConfigName.Name.Remove(mapEntityProp);

                rows.Insert(selectedRowIndex - 1, row);
                ConfigName.Name.Insert(selectedRowIndex - 1, mapEntityProp);

                dgv.ClearSelection();
                // Re-selects the same column in the moved row so it stays selected and the next
                // click keeps moving it.
                dgv.Rows[selectedRowIndex - 1].Cells[selectedCellIndex].Selected = true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.UnableToMoveTheNamingMethodUpwardsDueToAnError,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Moves the selected item down one place in both the grid and the list. For example, rows
        /// A,B,C with B selected become A,C after removal and A,C,B after insertion at index 2.
        /// </summary>
        internal void DgvRowDown()
        {
            try
            {
                int rowCount = dgv.Rows.Count; // number of rows in datagrid
                int selectedRowIndex = dgv.SelectedCells[0].OwningRow.Index; // selected row index

                // The last row cannot move down, so nothing changes.
                if (selectedRowIndex == rowCount - 1)
                {
                    return;
                }
                int selectedCellIndex = dgv.SelectedCells[0].OwningColumn.Index; // selected cell index
                DataGridViewRowCollection rows = dgv.Rows;
                DataGridViewRow row = rows[selectedRowIndex];
                NamingItem mapEntityProp = row.Tag as NamingItem;

                rows.Remove(row);

                ConfigName.Name.Remove(mapEntityProp);

                rows.Insert(selectedRowIndex + 1, row);
                ConfigName.Name.Insert(selectedRowIndex + 1, mapEntityProp);

                dgv.ClearSelection();
                dgv.Rows[selectedRowIndex + 1].Cells[selectedCellIndex].Selected = true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.UnableToMoveTheNamingMethodDownDueToAnError,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Applies the date-format cell font to every row after the saved rows are loaded; a
        /// failure is shown, not thrown.
        /// </summary>
        private void SetHeiglightDatagridCells()
        {
            try
            {
                for (int rowIndex = 0; rowIndex < dgv.Rows.Count; rowIndex++)
                {
                    var item = dgv.Rows[rowIndex].Tag as NamingItem;
                    SetHeiglightDatagridCell(item, rowIndex, 4);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.ErrorDuringHighlightingsCells,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Uses the default font when the item has no replace items and a bold copy of the control
        /// font when it has some. This also clears the bold when a replace list is emptied.
        /// </summary>
        private void SetHeiglightDatagridCell(NamingItem mapEntityProp, int rowIndex, int columnIndex)
        {
            Font cellFont = DefaultFont;

            try
            {
                if (mapEntityProp.ReplaceItems.Any())
                {
                    cellFont = new Font(Font.Name, Font.Size, FontStyle.Bold);
                }
                dgv.Rows[rowIndex].Cells[columnIndex].Style.Font = cellFont;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringFontChangeWhenCellIsHeightened,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  ex.Message));
            }
        }

        #endregion Dgv Manager

        #region Set Properties

        #region Interface BaseConfigControl

        /// <summary>
        /// Returns the live configuration object; its list, order and rename flag already hold
        /// every edit made in this control.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                return ConfigName;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(Properties.Resources.CommonControls_UnableGetValues,
                                  DisplayName,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message));
            }
        }

        private void UpdateProjectNameValue()
        {
        }

        public sealed override bool ValidateValues()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableValidateValues,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  DisplayName,
                                                  ex.Message));
            }
        }

        public sealed override Size GetControlSize()
        {
            // Fixed size that the host uses for this page.
            return new Size(600, 450);
        }

        #endregion Interface BaseConfigControl

        /// <summary>
        /// Sets tooltips and button images, with left-aligned images and arrow icons for the move
        /// buttons. The example text starts empty and is filled later by SetExampleControl.
        /// </summary>
        private void SetTextInForm()
        {
            try
            {
                VPCCore.ToolTips.SetToolTip(this.cbVaultEntitiesItems, Properties.Resources.ChooseTheNamingsMethod);

                btnAdd.Image = Properties.Resources.AddNamingRowImage;
                btnAdd.ImageAlign = ContentAlignment.MiddleLeft;
                VPCCore.ToolTips.SetToolTip(btnAdd, Properties.Resources.AddANamingItem);

                btnReplace.Image = Properties.Resources.ReplaceNamingRowImage;
                btnReplace.ImageAlign = ContentAlignment.MiddleLeft;
                VPCCore.ToolTips.SetToolTip(btnReplace, Properties.Resources.ReplaceTheSelectedNamingItem);

                btnRemove.Image = Properties.Resources.RemoveNamingRowImage;
                btnRemove.ImageAlign = ContentAlignment.MiddleLeft;
                VPCCore.ToolTips.SetToolTip(btnRemove, Properties.Resources.RemoveTheSelectedNamingItem);

                btnDown.Image = IconManager.ArrowDownImage;
                btnDown.ImageAlign = ContentAlignment.MiddleLeft;
                VPCCore.ToolTips.SetToolTip(btnDown, Properties.Resources.MoveTheSelectedNamingItemDown);

                btnUp.Image = IconManager.ArrowUpImage;
                btnUp.ImageAlign = ContentAlignment.MiddleLeft;
                VPCCore.ToolTips.SetToolTip(btnUp, Properties.Resources.MoveTheSelectedNamingItemUp);

                lbExampleName1.Text = Properties.Resources.NamingExample;
                lbExampleName2.Text = "";
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.ErrorWhileSettingTextsInThe,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message));
            }
        }

        /// <summary>
        /// Disable or Enable the buttons depending on the number of Naming type
        /// </summary>
        /// <param name="enable">true value for enable the button; otherwise it will disable them</param>
        private void SetControls(bool enable)
        {
            // The Add button is never disabled here; only the buttons that act on a selected row
            // follow the flag.
            try
            {
                btnReplace.Enabled = enable;
                btnRemove.Enabled = enable;
                btnUp.Enabled = enable;
                btnDown.Enabled = enable;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.ErrorTurningOnOffControlsDependingOnNumberOfNamingItems,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        /// <summary>
        /// Update the Naming example Control
        /// </summary>
        private void SetExampleControl()
        {
            // Shows ConfigName.ExampleName only when the list has items. The "example" caption is
            // shown only when there is example text, so an empty list shows neither label.
            try
            {
                lbExampleName2.Text = string.Empty;
                if (ConfigName != null && ConfigName.Name.Any())
                {
                    lbExampleName2.Text = ConfigName.ExampleName;
                }
                lbExampleName1.Visible = !string.IsNullOrEmpty(lbExampleName2.Text);
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format(
                        Properties.Resources.ErrorDuringUpdatingProjectNamingPreviewExample,
                                  GetType().Name,
                                  MethodBase.GetCurrentMethod().Name,
                                  ex.Message));
            }
        }

        /// <summary>
        /// Builds a new NamingItem of the selected method from the docked editor's values. Each
        /// case stores the Clone() of the editor's object in the field for that method; the other
        /// fields stay as NamingItem's constructor leaves them.
        /// </summary>
        private NamingItem GetNewNameItemByControls()
        {
            NamingItem mapEntityProp = new NamingItem();
            try
            {
                mapEntityProp.NamingType = SelectedProjectNameType;
                // If the editor's values are not of the type the case expects, the cast gives
                // null, Clone throws, and the catch below rethrows it wrapped.
                switch (SelectedProjectNameType)
                {
                    case NamingTypes.ByCustomNaming:
                        CustomNamingItem customNaming = SelectedProjectNameTypeControl.GetValues as CustomNamingItem;
                        mapEntityProp.CustomProjectName = customNaming.Clone() as CustomNamingItem;
                        break;

                    case NamingTypes.ByNumberingScheme:
                        NumberingSchemeNamingItem numberingScheme = SelectedProjectNameTypeControl.GetValues as NumberingSchemeNamingItem;
                        mapEntityProp.NumberingScheme = numberingScheme.Clone() as NumberingSchemeNamingItem;
                        break;

                    case NamingTypes.ByVaultProperty:
                        PropertyNamingItem vaultProperty = SelectedProjectNameTypeControl.GetValues as PropertyNamingItem;
                        mapEntityProp.PropertyProjectName = vaultProperty.Clone() as PropertyNamingItem;
                        break;

                    case NamingTypes.ByEntityPropInstance:
                        EntityNamingItem entityNaming = SelectedProjectNameTypeControl.GetValues as EntityNamingItem;
                        mapEntityProp.EntityName = entityNaming.Clone() as EntityNamingItem;
                        break;

                    case NamingTypes.ByInventorRaster:
                        InventorRasterNamingItem rasterNaming = SelectedProjectNameTypeControl.GetValues as InventorRasterNamingItem;
                        mapEntityProp.InventorRasterName = rasterNaming.Clone() as InventorRasterNamingItem;
                        break;

                    case NamingTypes.ByInventorDrawingSheet:
                        InventorDrawingSheetNamingItem sheetNaming = SelectedProjectNameTypeControl.GetValues as InventorDrawingSheetNamingItem;
                        mapEntityProp.InventorDrawingSheetName = sheetNaming.Clone() as InventorDrawingSheetNamingItem;
                        break;
                    case NamingTypes.ByEplan:
                        EplanNamingItem eplanNaming = SelectedProjectNameTypeControl.GetValues as EplanNamingItem;
                        mapEntityProp.EplanName = eplanNaming.Clone() as EplanNamingItem;
                        break;
                }
                return mapEntityProp;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Properties.Resources.CanNotGetTheValueOfTheDettingFromTheControl,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message));
            }
        }

        #endregion Set Properties
    }
}
