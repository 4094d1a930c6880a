namespace Ixsato.PackAndGo.ConfigControls
{
    using Ixsato.PackAndGo.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Drawing;
    using Ixsato.VaultPublisherConfiguration;
    using Ixsato.VaultPublisherConfiguration.CentralConfig;
    using Ixsato.VaultPublisherConfiguration.ConfigControls;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Forms;
    using Ixsato.VaultPublisherConfiguration.Interfaces;
    using Ixsato.VaultPublisherConfiguration.LocalConfig;
    using Ixsato.VaultPublisherConfiguration.Services;
    using VDF = Autodesk.DataManagement.Client.Framework.Vault;

    /// <summary>
    /// Clas PackAndGoControl.
    /// </summary>
    internal class PackAndGoControl : BaseConfigControl
    {
        #region const & fields

        /// <summary>
        /// Kontejner pro vizuální komponenty používané frmPublishing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;

        private TableLayoutPanel tlpPublishingModules;
        private MenuStrip msMain;
        private ToolStripMenuItem tsmFile;
        private ToolStrip tsPublishing;
        private System.Windows.Forms.ToolStripButton tsBtnOpenSearching;
        private System.Windows.Forms.ToolStripButton tsBtnSaveSearching;
        private System.Windows.Forms.ToolStripButton tsBtnSearch;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.ToolStripButton tsBtnCreateJobs;
        private System.Windows.Forms.ToolStripButton tsBtnPublishing;
        private System.Windows.Forms.ToolStripMenuItem tsmEdit;
        private System.Windows.Forms.ToolStripMenuItem tsmActions;
        private ToolStripMenuItem tsmSelectAllEntities;
        private ToolStripMenuItem tsmSearch;
        private ToolStripMenuItem tsmCreateJobs;
        private ToolStripMenuItem tsmPublishing;
        private ToolStripMenuItem tsmOpenSearching;
        private ToolStripMenuItem tsmSaveSearching;
        private ToolStripMenuItem tsmExit;
        private ToolStripMenuItem tsmCheckSelectedEntities;
        private ToolStripMenuItem tsmUncheckSelectedEntities;
        private ToolStripMenuItem tsmAddGeneralEntities;
        private ToolStripSeparator tsmActionsSeparator1;
        private ToolStripSeparator tsPublishingSeparator1;
        private ToolStripSeparator tsPublishingSeparator2;
        private SplitContainer splitContainer;
        private Label lbPublishingModules;
        private ContextMenuStrip cmsDgvRow;
        private ToolStripMenuItem cmsSelectAllEntities;
        private ToolStripMenuItem cmsCheckSelectedEntities;
        private ToolStripMenuItem cmsUncheckSelectedEntities;
        private DataGridViewTextBoxColumn dgvCheckColumn;
        private DataGridViewImageColumn dgvIconColumn;
        private DataGridViewTextBoxColumn dgvEntityNameColumn;
        private DataGridViewTextBoxColumn dgvSourceCategoryNameColumn;
        private DataGridViewTextBoxColumn dgvAssociationsColumn;
        private DataGridViewTextBoxColumn dgvPublishedFilesColumn;
        private DataGridViewImageColumn dgvResultColumn;
        private ToolStripMenuItem cmsRemoveSelectedEntities;
        private ToolStripMenuItem tsmRemoveSelectedEntities;
        private ToolStripSeparator tsmEditSeparator1;
        private ToolStripMenuItem tsmOptions;
        private ToolStrip tsEdit;
        private ToolStripButton tsBtnSelectAllEntities;
        private ToolStripButton tsBtnCheckSelectedEntities;
        private ToolStripButton tsBtnUncheckSelectedEntities;
        private ToolStripButton tsBtnRemoveSelectedEntities;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem cmsAddGeneralEntities;
        private ToolStripMenuItem cmsAddChildEntityOneLevel;
        private ToolStripMenuItem cmsAddAttachments;
        private ToolStripMenuItem tsmAddChildEntityOneLevel;
        private ToolStripMenuItem tsmAddAttachments;
        private ToolStripMenuItem tsmAddParentEntityOneLevel;
        private ToolStripMenuItem cmsAddParentEntityOneLevel;
        private ToolStripSplitButton tsBtnAddEntities;
        private ToolStripMenuItem tsBtnAddGeneralEntities;
        private ToolStripMenuItem tsBtnAddParentEntityOneLevel;
        private ToolStripMenuItem tsBtnAddChildEntityOneLevel;
        private ToolStripMenuItem tsBtnAddAttachments;
        private ToolStripMenuItem tsmAddEntities;
        private ToolStripMenuItem tsBtnAddParentEntitiesAllLevels;
        private ToolStripMenuItem tsBtnAddChildEntitiesAllLevels;
        private ToolStripMenuItem tsmAddParentEntitiesAllLevels;
        private ToolStripMenuItem tsmAddChildEntitiesAllLevels;
        private ToolStripMenuItem cmsAddParentEntitiesAllLevels;
        private ToolStripMenuItem cmsAddChildEntitiesAllLevels;
        private ToolStripMenuItem cmsCheckAllEntities;
        private ToolStripMenuItem cmsUncheckAllEntities;
        private ToolStripMenuItem tsmCheckAllEntities;
        private ToolStripMenuItem tsmUncheckAllEntities;
        private ToolStripButton tsBtnCheckAllEntities;
        private ToolStripButton tsBtnUncheckAllEntities;

        #endregion const & fields

        #region constructor  

        /// <summary>
        /// Initializes a new instance of the <see cref="PackAndGoControl"/> class.
        /// </summary>
        /// <param name="pagCore">The application core.</param>
        public PackAndGoControl(PackAndGoCore pagCore)
            : base(pagCore.VPCCore)
        {
            this.PAGCore = pagCore;
            this.InitializeComponents();
        }

        #endregion constructor

        #region private and protected methods   

        /// <summary>
        /// Metrhod InitializeComponents.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                DisplayName = PAGCore.ModuleName;
                BaseControl = this;
                dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                dgvAssociationsColumn.Visible = this.PAGCore.SourceEntityClassId == EntityClassIds.Items;
                dgvResultColumn.Visible = false;
                InitializePublishingModuleControls();
                this.AddRows();
                this.Searched = false;
                this.SetControlsByRunSearching();
                this.SetTextAndIconsInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.InitializeErrorIn, this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message),
                    DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metrhod InitializePublishingModuleControls.
        /// </summary>
        private void InitializePublishingModuleControls()
        {
            try
            {
                int row = 1;
                int newHeightSize = 0;
                int newWidthSize = 25;
                PAGCore.PublishingModuleControls?.ForEach(pmc =>
                {
                    newHeightSize += pmc.Height + 2;
                    newWidthSize = pmc.Size.Width > newWidthSize ? pmc.Size.Width : newWidthSize;
                    pmc.Dock = DockStyle.Fill;
                    tlpPublishingModules.Controls.Add(pmc, 0, row);
                    tlpPublishingModules.RowCount++;
                    tlpPublishingModules.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    pmc.ConfigChanged += this.PublishingModuleControl_ConfigChanged;
                    row++;
                });

                splitContainer.Panel2.Size = new Size(newWidthSize, splitContainer.Panel2.Size.Height);
                splitContainer.SplitterDistance = splitContainer.Width - (SystemInformation.VerticalScrollBarWidth + 25 + newWidthSize);
                splitContainer.Panel2.AutoScrollMinSize = new Size(newWidthSize, newHeightSize);
                splitContainer.FixedPanel = FixedPanel.Panel2;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringInitializePublishingModuleControls,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Metoda UpdateValuesBySaveConfig.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
        }

        /// <summary>
        /// Metoda GetValues.
        /// </summary>
        /// <returns>Object.</returns>
        public sealed override object GetValues()
        {
            return null;
        }

        /// <summary>
        /// Metoda AddRows.
        /// </summary>
        [SuppressMessage("Style", "IDE0028:Zjednodušte inicializaci kolekce", Justification = "<Pending>")]
        private void AddRows()
        {
            try
            {
                List<DataGridViewRow> rows = new List<DataGridViewRow>();
                PAGCore.PackAndGoEntities?.ForEach(pag => rows.Add(this.AddRow(pag)));
                dgv.Rows.AddRange(rows.ToArray());
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUpdateValuesBySaveConfiguration,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message),
                    DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda AddRow.
        /// </summary>
        /// <param name="pe">The PackAndGo entity.</param>
        /// <returns>A new data grid view row.</returns>
        private DataGridViewRow AddRow(PackAndGoEntity pe)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow
                {
                    Height = PAGCore.VPCCore.Utils.DataGridRowHeight,
                    Tag = pe,
                    ContextMenuStrip = this.cmsDgvRow,
                };
                row.Cells.Add(new DataGridViewCheckBoxCell());
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());

                row.Cells[dgvCheckColumn.Index].Value = pe.Checked;
                row.Cells[dgvCheckColumn.Index].ToolTipText = string.Format(Resources.TheEntityWillBeProcessed, pe.SourceEntity,
                    pe.Checked ? " " : Resources.Not);
                row.Cells[dgvIconColumn.Index].Value = pe.EntityIcon?.ToBitmap();
                row.Cells[dgvIconColumn.Index].ToolTipText = PAGCore.VPCCore.PublishingEntityServices.GetToolTipExtension(pe.SourceEntity);
                row.Cells[dgvEntityNameColumn.Index].Value = pe.SourceEntity.ToString();
                row.Cells[dgvSourceCategoryNameColumn.Index].Value = pe.SourceEntity.CategoryName;
                row.Cells[dgvAssociationsColumn.Index].Value = this.PAGCore.GetAssociationsFileNamesForpublishing(pe);
                row.DefaultCellStyle.BackColor = pe.Checked ? PAGCore.VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
                return row;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.AddNewRowError,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Metoda AddPublishedFileToDataGrid.
        /// </summary>
        /// <param name="sourceEntity">rhe source entity.</param>
        /// <param name="publishedFile">The published file.</param>
        private void AddPublishedFileToDataGrid(EntityItem sourceEntity, PublishFile publishedFile)
        {
            try
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    if (row.Tag is PackAndGoEntity pagEntity && pagEntity.SourceEntity.ToString().Equals(sourceEntity.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        string su = row.Cells[dgvPublishedFilesColumn.Index].Value?.ToString();
                        su += string.Format("\r{0}", publishedFile.FullFileName);
                        row.Cells[dgvPublishedFilesColumn.Index].Value = su.TrimStart().TrimEnd();

                        if (publishedFile.ResultItm.Result > Results.Info)
                        {
                            string sr = row.Cells[dgvPublishedFilesColumn.Index].ErrorText;
                            sr += string.Format("\r{0}", publishedFile.ResultItm.Message);
                            row.Cells[dgvPublishedFilesColumn.Index].ErrorText = sr.TrimStart().TrimEnd();
                            row.Cells[dgvPublishedFilesColumn.Index].Style.ForeColor = PAGCore.VPCCore.Utils.DataGridViewRowErrorForeColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorWhileAddingPublishedFileForEntityToRow, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, sourceEntity, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda LoadControl.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                if (this.ParentForm != null)
                {
                    this.ParentForm.FormClosing += this.ParentForm_FormClosing;
                }
                this.dgv.ClearSelection();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl,
                    DisplayName, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda PublishingModuleControl_ConfigChanged.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void PublishingModuleControl_ConfigChanged(object sender, EventArgs e)
        {
            try
            {
                if (sender is PublishingModuleControl pmc)
                {
                    PAGCore.PublishingModuleControls.Find(p => p.PubModule.PublishModuleType.Equals(pmc.PubModule.PublishModuleType));
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda DataGridView_CellMouseDoubleClick.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void DataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0 || e.ColumnIndex <= 0 || e.Button != MouseButtons.Left)
                {
                    return;
                }
                this.ChangeCheckedDataGridRow(e.RowIndex, e.ColumnIndex, 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method DataGridView_CellContentClick.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void DataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0) // Check, if is column index = 0, checkbox in cell.
                {
                    this.ChangeCheckedDataGridRow(e.RowIndex, e.ColumnIndex, 0);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda DataGridView_MouseDown.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                {
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringUnselectRows,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method DataGridView_SelectionChanged.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                var selectedIndex = PAGCore.VPCCore.Utils.GetSelectRowIndex(dgv);
                this.SetControlsByChangeSelectionInDataGridView(selectedIndex >= 0);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSelectRow,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripExit_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripExit_Click(object sender, EventArgs e)
        {
            try
            {
                this.ParentForm?.Close();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda ParentForm_FormClosing.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ParentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.OnHandleDestroyed(new EventArgs());
                this.PAGCore.VPCCore.SaveLocalConfiguration();
                FolderLibrary.ClearTemp();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringCloseDialog,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripSelect_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                this.SelectAllEntities();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripCheckAll_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">TThe event arguments.</param>
        private void ToolStripCheckAllEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckUncheckAllEntities(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripCheckSelectedEntities_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">TThe event arguments.</param>
        private void ToolStripCheckSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckUncheckSelectedEntities(true);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripUncheckAll_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">TThe event arguments.</param>
        private void ToolStripUncheckAllEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckUncheckAllEntities(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripUncheckSelectedEntities_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">TThe event arguments.</param>
        private void ToolStripUncheckSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.CheckUncheckSelectedEntities(false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripRemoveSelectedEntities_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">TThe event arguments.</param>
        private void ToolStripRemoveSelectedEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.RemoveSelectedEntities();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripOpenSearching_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripOpenSearching_Click(object sender, EventArgs e)
        {
            try
            {
                this.OpenSearching();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripSaveSearching_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripSaveSearching_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveSearching();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripSearch_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripSearch_Click(object sender, EventArgs e)
        {
            try
            {
                this.SearchPublishedFiles();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripCreateJobs_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripCreateJobs_Click(object sender, EventArgs e)
        {
            try
            {
                this.CreateJobs();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda ToolStripPublishing_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripPublishing_Click(object sender, EventArgs e)
        {
            try
            {
                this.PackAndGoPublishing();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Metoda ToolStripAddGeneralEntities_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddGeneralEntities_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddGeneralEntities();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method tsmOptions_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripOptions_Click(object sender, EventArgs e)
        {
            try
            {
                this.ShowOptionsDialog();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripAddOneLevelOfParentEntity_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddOneLevelOfParentEntity_Click(object sender, EventArgs e)
        {
            try
            {
                EntityAssociationsLevelsConfig eac1 = new EntityAssociationsLevelsConfig(EntityClassIds.FileEntity, false)
                {
                    ChildAssociationLevel = AssociationLevels.NoAssociations,
                    PerentAssociationLevel = AssociationLevels.OneLevel,
                };
                EntityAssociationsLevelsConfig eac2 = new EntityAssociationsLevelsConfig(EntityClassIds.Items, false)
                {
                    ChildAssociationLevel = AssociationLevels.NoAssociations,
                    PerentAssociationLevel = AssociationLevels.OneLevel,
                };
                List<EntityAssociationsLevelsConfig> associationLevels = new List<EntityAssociationsLevelsConfig>() { eac1, eac2 };
                this.AddEntitiesByAssociationsLevelsConfig(associationLevels);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripAddParentEntitiesAllLevels_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddParentEntitiesAllLevels_Click(object sender, EventArgs e)
        {
            try
            {
                EntityAssociationsLevelsConfig eac3 = new EntityAssociationsLevelsConfig(EntityClassIds.FileEntity, false)
                {
                    ChildAssociationLevel = AssociationLevels.NoAssociations,
                    PerentAssociationLevel = AssociationLevels.AllLevels,
                };
                EntityAssociationsLevelsConfig eac4 = new EntityAssociationsLevelsConfig(EntityClassIds.Items, false)
                {
                    ChildAssociationLevel = AssociationLevels.NoAssociations,
                    PerentAssociationLevel = AssociationLevels.AllLevels,
                };
                List<EntityAssociationsLevelsConfig> associationLevels = new List<EntityAssociationsLevelsConfig>() { eac3, eac4 };
                this.AddEntitiesByAssociationsLevelsConfig(associationLevels);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripAddOneLevelOfChildEntity_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddOneLevelOfChildEntity_Click(object sender, EventArgs e)
        {
            try
            {
                EntityAssociationsLevelsConfig eac1 = new EntityAssociationsLevelsConfig(EntityClassIds.FileEntity, false)
                {
                    ChildAssociationLevel = AssociationLevels.OneLevel,
                    PerentAssociationLevel = AssociationLevels.NoAssociations
                };
                EntityAssociationsLevelsConfig eac2 = new EntityAssociationsLevelsConfig(EntityClassIds.Items, false)
                {
                    ChildAssociationLevel = AssociationLevels.OneLevel,
                    PerentAssociationLevel = AssociationLevels.NoAssociations,
                };
                List<EntityAssociationsLevelsConfig> associationLevels = new List<EntityAssociationsLevelsConfig>() { eac1, eac2 };
                this.AddEntitiesByAssociationsLevelsConfig(associationLevels);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripAddChildEntitiesAllLevels_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddChildEntitiesAllLevels_Click(object sender, EventArgs e)
        {
            try
            {
                EntityAssociationsLevelsConfig eac1 = new EntityAssociationsLevelsConfig(EntityClassIds.FileEntity, false)
                {
                    ChildAssociationLevel = AssociationLevels.AllLevels,
                    PerentAssociationLevel = AssociationLevels.NoAssociations
                };
                EntityAssociationsLevelsConfig eac2 = new EntityAssociationsLevelsConfig(EntityClassIds.Items, false)
                {
                    ChildAssociationLevel = AssociationLevels.AllLevels,
                    PerentAssociationLevel = AssociationLevels.NoAssociations,
                };
                List<EntityAssociationsLevelsConfig> associationLevels = new List<EntityAssociationsLevelsConfig>() { eac1, eac2 };
                this.AddEntitiesByAssociationsLevelsConfig(associationLevels);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ToolStripAddAttachments_Click.
        /// </summary>
        /// <param name="sender">The event sender .</param>
        /// <param name="e">The event arguments.</param>
        private void ToolStripAddAttachments_Click(object sender, EventArgs e)
        {
            try
            {
                this.AddAttachmentEntities();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method OpenSearching.
        /// </summary>
        private void OpenSearching()
        {
        }

        /// <summary>
        /// Method SaveSearching.
        /// </summary>
        private void SaveSearching()
        {
        }

        /// <summary>
        /// Metoda AddGeneralEntities.
        /// </summary>
        private void AddGeneralEntities()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<EntityItem> entities = this.GetEntitiesFromSelectedRows();
                AddEntitiesControl ucAdd = new AddEntitiesControl(PAGCore, entities, AddingEntitiesTypes.AddEntities);
                StandardForm frmAddGeneralEntities = new StandardForm(PAGCore.VPCCore, ucAdd, false)
                {
                    FormTitle = string.IsNullOrWhiteSpace(ucAdd.DisplayName) ? PAGCore.ModuleName : ucAdd.DisplayName,
                    FormIcon = IconManager.AddGeneralEntitiesIcon,
                    ButtonOkText = Resources.AddEntities,
                    ButtonOkToolTipText = string.Format(Resources.AddEntitiesToTheList, PAGCore.ModuleName),
                };
                using (frmAddGeneralEntities)
                {
                    if (frmAddGeneralEntities.ShowDialog() == DialogResult.OK)
                    {
                        List<EntityItem> entitiesForAdd = ucAdd.GetValues() as List<EntityItem>;
                        PAGCore.GetPackAndGoEntities(entitiesForAdd, default, PackAndGoEntityTypes.General)
                               ?.ForEach(pagEntity =>
                               {
                                   if (!PAGCore.PackAndGoEntities.Exists(p => p.SourceEntity.VdfEntity.EntityIterationId.Equals(pagEntity.SourceEntity.VdfEntity.EntityIterationId)))
                                   {
                                       PAGCore?.PackAndGoEntities.Add(pagEntity);
                                       dgv.Rows.Add(this.AddRow(pagEntity));
                                       this.SearchPublishedFiles();
                                   }
                               });
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1}: {2} .\r\n{3}", this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method AddEntitiesByAssociationsLevelsConfig.
        /// </summary>
        /// <param name="associationLevels">The association levels.</param>
        private void AddEntitiesByAssociationsLevelsConfig(List<EntityAssociationsLevelsConfig> associationLevels)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<EntityItem> entities = this.GetEntitiesFromSelectedRows();
                PAGCore.GetPackAndGoEntities(entities, associationLevels, PackAndGoEntityTypes.General)
                       ?.ForEach(pagEntity =>
                       {
                           if (!PAGCore.PackAndGoEntities.Exists(p => p.SourceEntity.VdfEntity.EntityIterationId.Equals(pagEntity.SourceEntity.VdfEntity.EntityIterationId)))
                           {
                               PAGCore?.PackAndGoEntities.Add(pagEntity);
                               dgv.Rows.Add(this.AddRow(pagEntity));
                               this.SearchPublishedFiles();
                           }
                       });
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1}: {2} .\r\n{3}", this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Metoda AddAttachmentEntities.
        /// </summary>
        private void AddAttachmentEntities()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<EntityItem> attachmentsEntities = new List<EntityItem>();
                List<EntityItem> entities = this.GetEntitiesFromSelectedRows();
                foreach (var clsId in entities.Select(s => s.EntityClassId).Distinct())
                {
                    var ents = entities.Where(w => w.EntityClassId == clsId).ToList();
                    var olc = PAGCore.VPCCore.VPLocalConfig.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs.FirstOrDefault(w => w.EntitClassId == clsId);
                    var attachments = base.VPCCore.EntityService.GetEntitiesAttachments(ents);
                    if (olc?.OnlyNotPublisherAttachments == true)
                    {
                        attachments?.ForEach(itm =>
                        {
                            if (!itm.Comment.Contains("Vault Publisher"))
                            {
                                attachmentsEntities.Add(itm);
                            }
                        });
                    }
                    else
                    {
                        attachmentsEntities.AddRange(attachments);
                    }
                    PAGCore.GetPackAndGoEntities(attachmentsEntities, default, PackAndGoEntityTypes.Attachments)
                           ?.ForEach(pagEntity =>
                           {
                               if (!PAGCore.PackAndGoEntities.Exists(p => p.SourceEntity.VdfEntity.EntityIterationId.Equals(pagEntity.SourceEntity.VdfEntity.EntityIterationId)))
                               {
                                   PAGCore?.PackAndGoEntities.Add(pagEntity);
                                   dgv.Rows.Add(this.AddRow(pagEntity));
                                   this.SearchPublishedFiles();
                               }
                           });
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1}: {2} .\r\n{3}", this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method GetEntitiesFromSelectedRows.
        /// </summary>
        /// <returns>Entities.</returns>
        [SuppressMessage("Style", "IDE0028:Zjednodušte inicializaci kolekce", Justification = "<Pending>")]
        private List<EntityItem> GetEntitiesFromSelectedRows()
        {
            List<EntityItem> ents = new List<EntityItem>();
            foreach (DataGridViewRow row in dgv.SelectedRows)
            {
                if (row != null)
                {
                    if (row.Tag is PackAndGoEntity pagEntity)
                    {
                        ents.Add(pagEntity?.SourceEntity);
                    }
                }
            }
            return ents;
        }

        /// <summary>
        /// Method SearchPublishedFiles.
        /// </summary>
        private void SearchPublishedFiles()
        {
            this.Cursor = Cursors.WaitCursor;
            this.Searched = false;
            this.SetControlsByRunSearching();
            try
            {
                ClearPublishedFilesValues();

                if (!this.CheckPublishingSettings())
                {
                    PAGCore.Result.ClearResultItems();
                    PAGCore.Result.AddItems(base.ResultItems);
                    return;
                }

                PAGCore.PackAndGoEntities.ForEach(pagEntity =>
                {
                    switch (pagEntity.PackAndGoEntityType)
                    {
                        case PackAndGoEntityTypes.General:
                            PAGCore.PublishingModuleControls.Where(p => p.EnablePublishingModule).ToList().ForEach(pmc =>
                            {
                                pmc.PubModule.PublishingModuleSettings.ForEach(pms =>
                                {
                                    if (pms.EnableForPublishing && pms.IsPublishingDirectionFromVault(pmc.SelectedPublishingDirectionType))
                                    {
                                        pagEntity.SourcePublishedFiles.ForEach(pf =>
                                        {
                                            if (pf.PublishModuleType == pmc.PubModule.PublishModuleType &&
                                                pf.TargetType == pmc.SelectedPublishingDirectionType &&
                                                pf.PublishingSettingConfig.ToString().Equals(pms.ToString(), StringComparison.OrdinalIgnoreCase))
                                            {
                                                pagEntity.FoundedPublishingFiles.Add(pf);
                                                if (pagEntity.Checked)
                                                {
                                                    this.AddPublishedFileToDataGrid(pagEntity.SourceEntity, pf);
                                                }
                                            }
                                        });
                                    }
                                });
                            });
                            break;

                        case PackAndGoEntityTypes.Source:
                        case PackAndGoEntityTypes.Attachments:
                            var pubFile = PAGCore.GetPackAndGoPublishingFile(pagEntity.SourceEntity);
                            pagEntity.FoundedPublishingFiles.Add(pubFile);
                            this.AddPublishedFileToDataGrid(pagEntity.SourceEntity, pubFile);
                            break;

                        default:
                            break;
                    }
                });
                this.Searched = true;
                this.SetControlsByRunSearching();
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.SearchPublishedFilesError,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Metoda CheckPublishingSettings.
        /// </summary>
        /// <returns>True if no result item above the lowest level was added.</returns>
        private bool CheckPublishingSettings()
        {
            try
            {
                base.ResultItems.Clear();
                if (!PAGCore.PackAndGoEntities.Exists(p => p.Checked))
                {
                    base.ResultItems.Add(new ResultItem(DisplayName, Resources.HaveNotBeenCheckedAnyEntitiesForProcessing, Results.Critical, null));
                }
                else if (!PAGCore.PublishingModuleControls.Exists(p => p.PubModule.PublishingModuleSettings.Exists(s => s.EnableForPublishing)))
                {
                    base.ResultItems.Add(new ResultItem(DisplayName, Resources.HaveNotBeenCheckedAnyPublishingConfigurationInModule, Results.Critical, null));
                }
                return !base.ResultItems.Exists(ri => ri.Result > default(Result));
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileCheckingPublishingSettings,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Method CreateJobs.
        /// </summary>
        private void CreateJobs()
        {
            string resultMessage;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                List<PackAndGoJobRequest> jobRequest = PAGCore.GetPublishingJobItems(PAGCore.PackAndGoEntities);
                if (!jobRequest.Any())
                {
                    Messages.ShowInfoMessageBox(Resources.AllEntitiesHaveAPublishedFilesThereAreNeedNotToCreatePublishingJobs,
                        string.Format("{0} - Create jobs", DisplayName), MessageBoxButtons.OK);
                    return;
                }
                PublishingJobsControl pjc = new PublishingJobsControl(PAGCore, jobRequest);
                StandardForm frmCreatePublishingJobs = new StandardForm(PAGCore.VPCCore, pjc, false)
                {
                    FormTitle = pjc.DisplayName,
                    FormIcon = new Icon(IconManager.PublishersJobsLightUI, new Size(16, 16)),
                    ButtonOkText = Resources.CreateJobs,
                    ButtonOkToolTipText = Resources.CreatePublishingJobs,
                };
                using (frmCreatePublishingJobs)
                {
                    if (frmCreatePublishingJobs.ShowDialog() == DialogResult.OK)
                    {
                        resultMessage = string.Empty;
                        jobRequest.ForEach(jr =>
                        {
                            if (jr.Checked)
                            {
                                PAGCore.VPCCore.JobServices.CreateJob(jr.PublisherJob);
                                resultMessage += string.Format(Resources.EntityJobWasSuccessfulAdded, jr.PublisherJob.PublishEntity.SourceEntity, jr.PublisherJob.JobType);
                            }
                        });

                        if (!string.IsNullOrWhiteSpace(resultMessage))
                        {
                            Messages.ShowInfoMessageBox(resultMessage, DisplayName, MessageBoxButtons.OK);
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CreatePublishingJobsError,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Metoda PackAndGoPublishing.
        /// </summary>
        private void PackAndGoPublishing()
        {
            try
            {
                PackAndGoPublishingControl ppc = new PackAndGoPublishingControl(PAGCore, PAGCore.PackAndGoEntities);
                StandardForm frmPublishing = new StandardForm(PAGCore.VPCCore, ppc, false)
                {
                    FormTitle = string.IsNullOrWhiteSpace(ppc.DisplayName) ? PAGCore.ModuleName : ppc.DisplayName,
                    FormIcon = new Icon(IconManager.PackAndGoIconLightUI, new Size(16, 16)),
                    ButtonOkText = Resources.Publishing,
                    ButtonOkToolTipText = string.Format(Resources.Publishing, PAGCore.ModuleName),
                };
                using (frmPublishing)
                {
                    if (frmPublishing.ShowDialog() == DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        PAGCore.CentralPackAndGoConfig = ppc.GetValues() as PackAndGoConfiguration;
                        this.CopyPublishedFiles();
                        if (Messages.ShowInfoMessageBox(string.Format(Resources.PublishingToPathWasSuccessful, PAGCore.ModuleName,
                            PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath), DisplayName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            PAGCore.VPCCore.FolderServices.OpenPathInWindowsExplorer(PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath);
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.PublishingError,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                FolderLibrary.ClearTemp();
            }
        }

        /// <summary>
        /// Method CopyPublishedFiles.
        /// </summary>
        internal void CopyPublishedFiles()
        {
            try
            {
                PAGCore.PackAndGoEntities.ForEach(this.CopyFileToTargetPath);
                if (PAGCore.CentralPackAndGoConfig.PackAndGoPackageType == PackAndGoPackageTypes.Zip)
                {
                    string zippedFile = Path.Combine(PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath, PAGCore.CentralPackAndGoConfig.ZipFileName);
                    if (!Directory.Exists(PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath))
                    {
                        Directory.CreateDirectory(PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath);
                    }
                    ZipFile.CreateFromDirectory(FolderLibrary.GetPackAndGoTemporaryFolder, zippedFile, CompressionLevel.Optimal, false);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCopyPublishingFilesToTargetPaths,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Metoda CopyFileToTargetPath.
        /// </summary>
        /// <param name="pagEntity">The PackAndGoEntity.</param>
        private void CopyFileToTargetPath(PackAndGoEntity pagEntity)
        {
            for (int index = 0; index < pagEntity.TargetPublishingFiles.Count; index++)
            {
                try
                {
                    if (pagEntity.Checked && pagEntity.FoundedPublishingFiles[index].IsFilePublished)
                    {
                        string trg = PAGCore.CentralPackAndGoConfig.PackAndGoPackageType == PackAndGoPackageTypes.Zip ?
                            this.GetZipPackAndGoPath(pagEntity.TargetPublishingFiles[index].FullFileName) : pagEntity.TargetPublishingFiles[index].FullFileName;

                        if (pagEntity.TargetPublishingFiles[index].PublishedFile != null)
                        {
                            string downloadedFileName = Path.Combine(FolderLibrary.GetRootTempFolder, Path.GetFileName(trg));
                            downloadedFileName = PAGCore.VPCCore.FileServices.DownloadFileEntity(pagEntity.TargetPublishingFiles[index].PublishedFile, downloadedFileName);
                            if (!trg.Equals(downloadedFileName))
                            {
                                PAGCore.VPCCore.FileServices.CopyFileToTargetDirectory(downloadedFileName, trg);
                            }
                        }
                        else
                        {
                            PAGCore.VPCCore.FileServices.CopyFileToTargetDirectory(pagEntity.FoundedPublishingFiles[index].FullFileName, trg);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Resources.IsNotPossibleCopyFileFromTo,
                        pagEntity.FoundedPublishingFiles[index], pagEntity.TargetPublishingFiles[index], ex.Message));
                }
            }
        }

        /// <summary>
        /// Metoda GetZipTrgPath.
        /// </summary>
        /// <param name="fullFileName">The full file name.</param>
        /// <returns>The ZIP target full path.</returns>
        private string GetZipPackAndGoPath(string fullFileName)
        {
            string result = fullFileName;
            string fileName = Path.GetFileName(fullFileName);
            string filePath = Path.GetDirectoryName(fullFileName);
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                string subDirectories = filePath?.Replace(PAGCore.CentralPackAndGoConfig.PublishingOutSetting.RootPath, string.Empty).Trim('\\', Path.DirectorySeparatorChar);
                result = string.IsNullOrWhiteSpace(subDirectories) ?
                    Path.Combine(FolderLibrary.GetPackAndGoTemporaryFolder, fileName) :
                    Path.Combine(FolderLibrary.GetPackAndGoTemporaryFolder, subDirectories, fileName);
            }

            return result;
        }

        /// <summary>
        /// Metoda SelectAllEntities.
        /// </summary>
        private void SelectAllEntities()
        {
            try
            {
                if (dgv != null && dgv.Rows.Count > 0)
                {
                    dgv.SelectAll();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringSelectedAllEntities, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Metoda CheckSelectedEntities.
        /// </summary>
        private void CheckUncheckSelectedEntities(bool check)
        {
            try
            {
                if (dgv != null && dgv.SelectedRows.Count > 0 && dgv.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in dgv.SelectedRows)
                    {
                        if (row.Tag is PackAndGoEntity pe)
                        {
                            pe.Checked = check;
                            row.Cells[dgvCheckColumn.Index].Value = check;
                            row.DefaultCellStyle.BackColor = pe.Checked ? PAGCore.VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCheckUncheckSelectedEntities, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Metoda CheckAll.
        /// </summary>
        private void CheckUncheckAllEntities(bool check)
        {
            try
            {
                if (dgv != null && dgv.Rows.Count > 0)
                {
                    foreach (DataGridViewRow row in dgv.Rows)
                    {
                        if (row.Tag is PackAndGoEntity pe)
                        {
                            pe.Checked = check;
                            row.Cells[dgvCheckColumn.Index].Value = check;
                            row.DefaultCellStyle.BackColor = pe.Checked ? base.VPCCore.Utils.SelectedDataGridViewRow : dgv.BackgroundColor;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringCheckUncheckSelectedEntities, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Method RemoveSelectedEntities.
        /// </summary>
        private void RemoveSelectedEntities()
        {
            try
            {
                foreach (DataGridViewCell cell in dgv.SelectedCells)
                {
                    if (cell.RowIndex >= 0 && cell.Selected)
                    {
                        if (dgv.Rows[cell.RowIndex].Tag is PackAndGoEntity pagEntity)
                        {
                            dgv.Rows.RemoveAt(cell.RowIndex);
                            this.PAGCore.PackAndGoEntities.Remove(pagEntity);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringRemovedSelectedEntities, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Method ShowOptionsDialog.
        /// </summary>
        private void ShowOptionsDialog()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                OptionsControl poc = new OptionsControl(PAGCore, PAGCore.VPCCore.VPLocalConfig.PackAndGoLocalConfig);
                StandardForm frmOptions = new StandardForm(PAGCore.VPCCore, poc, false)
                {
                    FormTitle = string.IsNullOrWhiteSpace(poc.DisplayName) ? PAGCore.ModuleName : poc.DisplayName,
                    FormIcon = new Icon(IconManager.PackAndGoIconLightUI, new Size(16, 16)),
                    ButtonOkText = Resources.SaveChanges,
                    ButtonOkToolTipText = Resources.SavesChangesToLocalConfiguration,
                };
                using (frmOptions)
                {
                    if (frmOptions.ShowDialog() == DialogResult.OK)
                    {
                        if (poc.GetValues() is PackAndGoLocalConfiguration cpl)
                        {
                            PAGCore.VPCCore.VPLocalConfig.PackAndGoLocalConfig = cpl;
                            PAGCore.VPCCore.VPLocalConfig.Save(PAGCore.VPCCore.Connection.Server, PAGCore.VPCCore.Connection.Vault);
                        }
                        if (poc.DirtyBySourceEntity &&
                            Messages.ShowQuestionMessageBox(string.Format("Association's configuration for entity '{0}' was changed.\r\nDo you want reload entities?",
                            this.PAGCore.SourceEntityClassId.GetDescription()), poc.DisplayName, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            dgv.Rows.Clear();
                            PAGCore.ReloadPackAndGoEntities();
                            this.AddRows();
                        }
                    }
                }
                return;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1}: {2} error.\r\n{3}",
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, PAGCore.ModuleName, ex.Message));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Method ChangeCheckedDataGridRow.
        /// </summary>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="columnIndex">The column index.</param>
        /// <param name="checkBoxCellIndex">The check box cell index.</param>
        private void ChangeCheckedDataGridRow(int rowIndex, int columnIndex, int checkBoxCellIndex)
        {
            try
            {
                if (dgv.Rows[rowIndex].Tag is not PackAndGoEntity pagEntity)
                {
                    return;
                }

                if (bool.Parse(dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].Value.ToString()))
                {
                    pagEntity.Checked = false;
                    dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].Value = false;
                    dgv.Rows[rowIndex].DefaultCellStyle.BackColor = dgv.BackgroundColor;
                }
                else
                {
                    pagEntity.Checked = true;
                    dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].Value = true;
                    dgv.Rows[rowIndex].DefaultCellStyle.BackColor = this.PAGCore.VPCCore.Utils.SelectedDataGridViewRow;
                }
                dgv.Rows[rowIndex].Cells[dgvCheckColumn.Index].ToolTipText = string.Format(Resources.TheEntityWillBeProcessed, pagEntity.SourceEntity,
                    pagEntity.Checked ? " " : Resources.Not);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format(Resources.ErrorDuringModifyCheckedValueForPublishingEntityInRowIndexColumnIndexCellIndex, this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name, rowIndex, columnIndex, checkBoxCellIndex, ex.Message),
                    DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Method ClearPublishedFilesValues.
        /// </summary>
        private void ClearPublishedFilesValues()
        {
            try
            {
                for (int index = 0; index < dgv.Rows.Count; index++)
                {
                    dgv.Rows[index].Cells[dgvPublishedFilesColumn.Index].Value = string.Empty;
                    dgv.Rows[index].Cells[dgvPublishedFilesColumn.Index].ErrorText = string.Empty;
                    dgv.Rows[index].Cells[dgvPublishedFilesColumn.Index].Style.ForeColor = dgv.ForeColor;
                    if (dgv.Rows[index].Tag is PackAndGoEntity pagEntity)
                    {
                        pagEntity.FoundedPublishingFiles.Clear();
                        pagEntity.TargetPublishingFiles.Clear();
                    }
                }
                PAGCore.PackAndGoEntities.ForEach(pagEntity =>
                {
                    pagEntity.FoundedPublishingFiles.Clear();
                    pagEntity.TargetPublishingFiles.Clear();
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileClearingColumn, this.GetType().Name, MethodBase.GetCurrentMethod().Name, dgvPublishedFilesColumn.HeaderText, ex.Message));
            }
        }

        /// <summary>
        /// Metoda SetTextInControl.
        /// </summary>
        private void SetTextAndIconsInControl()
        {
            try
            {
                tsBtnOpenSearching.ToolTipText = Resources.OpenigDialogForLoadSavedSearching;
                tsBtnOpenSearching.ImageAlign = ContentAlignment.MiddleCenter;
                tsmOpenSearching.ToolTipText = Resources.OpenigDialogForLoadSavedSearching;
                tsmOpenSearching.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnSaveSearching.ToolTipText = Resources.OpenigDialogForSaveSearching;
                tsBtnSaveSearching.ImageAlign = ContentAlignment.MiddleCenter;
                tsmSaveSearching.Text = Resources.SaveSearching;
                tsmSaveSearching.ToolTipText = Resources.OpenigDialogForSaveSearching;
                tsmSaveSearching.ImageAlign = ContentAlignment.MiddleCenter;

                tsBtnSearch.ToolTipText = Resources.SearchPublishedFiles;
                tsBtnSearch.Image = new Icon(IconManager.FindIcon, new Size(24, 24)).ToBitmap();
                tsBtnSearch.ImageAlign = ContentAlignment.MiddleCenter;
                tsmSearch.ToolTipText = Resources.SearchPublishedFiles;
                tsmSearch.Image = new Icon(IconManager.FindIcon, new Size(24, 24)).ToBitmap();
                tsmSearch.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddGeneralEntities.ToolTipText = Resources.AddsAnyEntitiesToThePackAndGoList;
                tsBtnAddGeneralEntities.Image = new Icon(IconManager.AddGeneralEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnAddGeneralEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddGeneralEntities.ToolTipText = Resources.AddsAnyEntitiesToThePackAndGoList;
                tsmAddGeneralEntities.Image = new Icon(IconManager.AddGeneralEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmAddGeneralEntities.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddGeneralEntities.ToolTipText = Resources.AddsAnyEntitiesToThePackAndGoList;
                cmsAddGeneralEntities.Image = new Icon(IconManager.AddGeneralEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsAddGeneralEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddParentEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfParentEntityFromTheSelectedEntity;
                tsBtnAddParentEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfParentEntity, new Size(24, 24)).ToBitmap();
                tsBtnAddParentEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddParentEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfParentEntityFromTheSelectedEntity;
                tsmAddParentEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfParentEntity, new Size(24, 24)).ToBitmap();
                tsmAddParentEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddParentEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfParentEntityFromTheSelectedEntity;
                cmsAddParentEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfParentEntity, new Size(24, 24)).ToBitmap();
                cmsAddParentEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddChildEntityOneLevel.Text = "Add child entity (one level)";
                tsBtnAddChildEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfChildEntityFromTheSelectedEntity;
                tsBtnAddChildEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfChildEntityIcon, new Size(24, 24)).ToBitmap();
                tsBtnAddChildEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddChildEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfChildEntityFromTheSelectedEntity;
                tsmAddChildEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfChildEntityIcon, new Size(24, 24)).ToBitmap();
                tsmAddChildEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddChildEntityOneLevel.ToolTipText = Resources.AddsOneLevelOfChildEntityFromTheSelectedEntity;
                cmsAddChildEntityOneLevel.Image = new Icon(IconManager.AddOneLevelOfChildEntityIcon, new Size(24, 24)).ToBitmap();
                cmsAddChildEntityOneLevel.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddParentEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfParentEntityFromTheSelectedEntity;
                tsBtnAddParentEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfParentEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnAddParentEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddParentEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfParentEntityFromTheSelectedEntity;
                tsmAddParentEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfParentEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmAddParentEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddParentEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfParentEntityFromTheSelectedEntity;
                cmsAddParentEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfParentEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsAddParentEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddChildEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfChildEntityFromTheSelectedEntity;
                tsBtnAddChildEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfChildEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnAddChildEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddChildEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfChildEntityFromTheSelectedEntity;
                tsmAddChildEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfChildEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmAddChildEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddChildEntitiesAllLevels.ToolTipText = Resources.AddsAllLevelsOfChildEntityFromTheSelectedEntity;
                cmsAddChildEntitiesAllLevels.Image = new Icon(IconManager.AddAllLevelsOfChildEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsAddChildEntitiesAllLevels.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnAddAttachments.ToolTipText = Resources.AddsAttachmentsFromTheSelectedEntity;
                tsBtnAddAttachments.Image = new Icon(IconManager.AddAttachmentsIcon, new Size(24, 24)).ToBitmap();
                tsBtnAddAttachments.ImageAlign = ContentAlignment.MiddleCenter;
                tsmAddAttachments.ToolTipText = Resources.AddsAttachmentsFromTheSelectedEntity;
                tsmAddAttachments.Image = new Icon(IconManager.AddAttachmentsIcon, new Size(24, 24)).ToBitmap();
                tsmAddAttachments.ImageAlign = ContentAlignment.MiddleCenter;
                cmsAddAttachments.ToolTipText = Resources.AddsAttachmentsFromTheSelectedEntity;
                cmsAddAttachments.Image = new Icon(IconManager.AddAttachmentsIcon, new Size(24, 24)).ToBitmap();
                cmsAddAttachments.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnCreateJobs.ToolTipText = Resources.CreatesJobsForPublishingFilesThatWereNotFound;
                tsBtnCreateJobs.Image = new Icon(IconManager.PublishersJobsLightUI, new Size(24, 24)).ToBitmap();
                tsBtnCreateJobs.ImageAlign = ContentAlignment.MiddleCenter;
                tsmCreateJobs.ToolTipText = Resources.CreatesJobsForPublishingFilesThatWereNotFound;
                tsmCreateJobs.Image = new Icon(IconManager.PublishersJobsLightUI, new Size(24, 24)).ToBitmap();
                tsmCreateJobs.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnPublishing.Text = string.Format("{1}...", Resources.PublishingModule, PAGCore.ModuleName);
                tsBtnPublishing.ToolTipText = string.Format(Resources.PublishingModule, PAGCore.ModuleName);
                tsBtnPublishing.Image = new Icon(IconManager.PackAndGoIconLightUI, new Size(24, 24)).ToBitmap();
                tsBtnPublishing.ImageAlign = ContentAlignment.MiddleCenter;
                tsmPublishing.Text = string.Format("{1}...", Resources.PublishingModule, PAGCore.ModuleName);
                tsmPublishing.ToolTipText = string.Format(Resources.PublishingModule, PAGCore.ModuleName);
                tsmPublishing.Image = new Icon(IconManager.PackAndGoIconLightUI, new Size(24, 24)).ToBitmap();
                tsmPublishing.ImageAlign = ContentAlignment.MiddleCenter;

                tsmSelectAllEntities.ToolTipText = Resources.SelectAllDisplayedEntities;
                tsmSelectAllEntities.Image = new Icon(IconManager.SelectAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmSelectAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                cmsSelectAllEntities.ToolTipText = Resources.SelectAllDisplayedEntities;
                cmsSelectAllEntities.Image = new Icon(IconManager.SelectAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsSelectAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnSelectAllEntities.ToolTipText = Resources.SelectAllDisplayedEntities;
                tsBtnSelectAllEntities.Image = new Icon(IconManager.SelectAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnSelectAllEntities.ImageAlign = ContentAlignment.MiddleCenter;

                cmsCheckAllEntities.ToolTipText = Resources.CheckAllEntitiesString;
                cmsCheckAllEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsCheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsmCheckAllEntities.ToolTipText = Resources.CheckAllEntitiesString;
                tsmCheckAllEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmCheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnCheckAllEntities.ToolTipText = Resources.CheckAllEntitiesString;
                tsBtnCheckAllEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnCheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;

                tsmCheckSelectedEntities.ToolTipText = Resources.CheckAllSelectedEntities;
                tsmCheckSelectedEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmCheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                cmsCheckSelectedEntities.ToolTipText = Resources.CheckAllSelectedEntities;
                cmsCheckSelectedEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsCheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnCheckSelectedEntities.ToolTipText = Resources.CheckAllSelectedEntities;
                tsBtnCheckSelectedEntities.Image = new Icon(IconManager.CheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnCheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;

                cmsUncheckAllEntities.ToolTipText = Resources.UncheckAllEntitiesString;
                cmsUncheckAllEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsUncheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsmUncheckAllEntities.ToolTipText = Resources.UncheckAllEntitiesString;
                tsmUncheckAllEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmUncheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnUncheckAllEntities.ToolTipText = Resources.UncheckAllEntitiesString;
                tsBtnUncheckAllEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnUncheckAllEntities.ImageAlign = ContentAlignment.MiddleCenter;

                tsmUncheckSelectedEntities.ToolTipText = Resources.UncheckAllSelectedEntities;
                tsmUncheckSelectedEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsmUncheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                cmsUncheckSelectedEntities.ToolTipText = Resources.UncheckAllSelectedEntities;
                cmsUncheckSelectedEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                cmsUncheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnUncheckSelectedEntities.ToolTipText = Resources.UncheckAllSelectedEntities;
                tsBtnUncheckSelectedEntities.Image = new Icon(IconManager.UncheckAllEntitiesIcon, new Size(24, 24)).ToBitmap();
                tsBtnUncheckSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;

                tsmRemoveSelectedEntities.ToolTipText = Resources.RemoveAllSelectedEntitiesInTheList;
                tsmRemoveSelectedEntities.Image = IconManager.RemoveCrossImage;
                tsmRemoveSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                cmsRemoveSelectedEntities.ToolTipText = Resources.RemoveAllSelectedEntitiesInTheList;
                cmsRemoveSelectedEntities.Image = IconManager.RemoveCrossImage;
                cmsRemoveSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;
                tsBtnRemoveSelectedEntities.ToolTipText = Resources.RemoveAllSelectedEntitiesInTheList;
                tsBtnRemoveSelectedEntities.Image = IconManager.RemoveCrossImage;
                tsBtnRemoveSelectedEntities.ImageAlign = ContentAlignment.MiddleCenter;

                tsmOptions.Text = Resources.Options + "...";
                tsmOptions.ToolTipText = string.Format(Resources.OptionsForLocalSettings, PAGCore.ModuleName);
                tsmOptions.ImageAlign = ContentAlignment.MiddleCenter;

                dgvCheckColumn.ToolTipText = Resources.CheckEntityForPublishing;
                dgvIconColumn.ToolTipText = Resources.EntityIcon;
                dgvEntityNameColumn.HeaderText = Resources.EntityName;
                dgvEntityNameColumn.ToolTipText = Resources.EntityName;
                dgvSourceCategoryNameColumn.ToolTipText = Resources.SourceEntityCategory;
                dgvAssociationsColumn.ToolTipText = Resources.SourceEntityAssociatons;
                dgvPublishedFilesColumn.ToolTipText = Resources.SearchedForPublishedFiles;
                dgvResultColumn.ToolTipText = Resources.ResultOfSearchingPublishedFiles;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTexts, this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Metoda SetControlsByRunSearching.
        /// </summary>
        private void SetControlsByRunSearching()
        {
        }

        /// <summary>
        /// Method SetControlsByChangeSelectionInDataGridView.
        /// </summary>
        /// <param name="enable">The enable flag.</param>
        private void SetControlsByChangeSelectionInDataGridView(bool enable)
        {
            try
            {
                cmsCheckSelectedEntities.Enabled = enable;
                cmsUncheckSelectedEntities.Enabled = enable;
                cmsRemoveSelectedEntities.Enabled = enable;
                cmsAddParentEntityOneLevel.Enabled = enable;
                cmsAddParentEntitiesAllLevels.Enabled = enable;
                cmsAddChildEntityOneLevel.Enabled = enable;
                cmsAddChildEntitiesAllLevels.Enabled = enable;
                cmsAddAttachments.Enabled = enable;

                tsBtnCheckSelectedEntities.Enabled = enable;
                tsBtnUncheckSelectedEntities.Enabled = enable;
                tsBtnRemoveSelectedEntities.Enabled = enable;
                tsBtnAddParentEntityOneLevel.Enabled = enable;
                tsBtnAddParentEntitiesAllLevels.Enabled = enable;
                tsBtnAddChildEntityOneLevel.Enabled = enable;
                tsBtnAddChildEntitiesAllLevels.Enabled = enable;
                tsBtnAddAttachments.Enabled = enable;

                tsmCheckSelectedEntities.Enabled = enable;
                tsmUncheckSelectedEntities.Enabled = enable;
                tsmRemoveSelectedEntities.Enabled = enable;
                tsmAddParentEntityOneLevel.Enabled = enable;
                tsmAddParentEntitiesAllLevels.Enabled = enable;
                tsmAddChildEntityOneLevel.Enabled = enable;
                tsmAddChildEntitiesAllLevels.Enabled = enable;
                tsmAddAttachments.Enabled = enable;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableEnableOrDisableControl,
                this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Metoda ValidateValues.
        /// </summary>
        /// <returns>True if input values are valid..</returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableValidateValues,
                    this.GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Metoda GetControlSize.
        /// </summary>
        /// <returns>Size.</returns>
        public sealed override Size GetControlSize()
        {
            return new Size(1040, 640);
        }
        #endregion private and protected methods

        #region props  

        /// <summary>
        /// Gets the Packand Go core.
        /// </summary>
        private PackAndGoCore PAGCore { get; }

        /// <summary>
        /// Gets and sets the searching flag.
        /// </summary>
        private bool Searched { get; set; }
        #endregion props

        /// <summary>
        /// Vyčistit všechny používané prostředky.
        /// </summary>
        /// <param name="disposing">hodnota true, pokud by se mely spravované prostředky odstranit; jinak false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kód vygenerovaný pomocí Návrháře komponent

        /// <summary>
        /// Vyžaduje se pro podporu Návrháře - neupravovat
        /// obsah této metody v editoru kódu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackAndGoControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.dgvCheckColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvIconColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.dgvEntityNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvSourceCategoryNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvAssociationsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvPublishedFilesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvResultColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.tlpPublishingModules = new System.Windows.Forms.TableLayoutPanel();
            this.lbPublishingModules = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.msMain = new System.Windows.Forms.MenuStrip();
            this.tsmFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmOpenSearching = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSaveSearching = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSelectAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCheckAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUncheckAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmUncheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmRemoveSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmEditSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmActions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmPublishing = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmCreateJobs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmActionsSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmAddEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddGeneralEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddParentEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddChildEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddParentEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddChildEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAddAttachments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPublishing = new System.Windows.Forms.ToolStrip();
            this.tsBtnAddEntities = new System.Windows.Forms.ToolStripSplitButton();
            this.tsBtnAddGeneralEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnAddParentEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnAddChildEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnAddParentEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnAddChildEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnAddAttachments = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPublishingSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnOpenSearching = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSaveSearching = new System.Windows.Forms.ToolStripButton();
            this.tsBtnSearch = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCreateJobs = new System.Windows.Forms.ToolStripButton();
            this.tsPublishingSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsBtnPublishing = new System.Windows.Forms.ToolStripButton();
            this.tsEdit = new System.Windows.Forms.ToolStrip();
            this.tsBtnSelectAllEntities = new System.Windows.Forms.ToolStripButton();
            this.tsBtnCheckSelectedEntities = new System.Windows.Forms.ToolStripButton();
            this.tsBtnUncheckSelectedEntities = new System.Windows.Forms.ToolStripButton();
            this.tsBtnRemoveSelectedEntities = new System.Windows.Forms.ToolStripButton();
            this.cmsAddAttachments = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsDgvRow = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsSelectAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCheckAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsUncheckAllEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsUncheckSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsRemoveSelectedEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmsAddGeneralEntities = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAddParentEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAddChildEntityOneLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAddParentEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsAddChildEntitiesAllLevels = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBtnCheckAllEntities = new System.Windows.Forms.ToolStripButton();
            this.tsBtnUncheckAllEntities = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.tlpPublishingModules.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.msMain.SuspendLayout();
            this.tsPublishing.SuspendLayout();
            this.tsEdit.SuspendLayout();
            this.cmsDgvRow.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dgv);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer.Panel2.Controls.Add(this.tlpPublishingModules);
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.BackgroundColor = System.Drawing.Color.White;
            this.dgv.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dgvCheckColumn,
            this.dgvIconColumn,
            this.dgvEntityNameColumn,
            this.dgvSourceCategoryNameColumn,
            this.dgvAssociationsColumn,
            this.dgvPublishedFilesColumn,
            this.dgvResultColumn});
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridView_CellContentClick);
            this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_CellMouseDoubleClick);
            this.dgv.SelectionChanged += new System.EventHandler(this.DataGridView_SelectionChanged);
            this.dgv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DataGridView_MouseDown);
            // 
            // dgvCheckColumn
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.dgvCheckColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCheckColumn.FillWeight = 10F;
            resources.ApplyResources(this.dgvCheckColumn, "dgvCheckColumn");
            this.dgvCheckColumn.Name = "dgvCheckColumn";
            this.dgvCheckColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dgvIconColumn
            // 
            this.dgvIconColumn.FillWeight = 10F;
            resources.ApplyResources(this.dgvIconColumn, "dgvIconColumn");
            this.dgvIconColumn.Name = "dgvIconColumn";
            this.dgvIconColumn.ReadOnly = true;
            this.dgvIconColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dgvEntityNameColumn
            // 
            this.dgvEntityNameColumn.FillWeight = 50F;
            this.dgvEntityNameColumn.HeaderText = global::Ixsato.PackAndGo.Properties.Resources.EntityName;
            this.dgvEntityNameColumn.Name = "dgvEntityNameColumn";
            this.dgvEntityNameColumn.ReadOnly = true;
            resources.ApplyResources(this.dgvEntityNameColumn, "dgvEntityNameColumn");
            // 
            // dgvSourceCategoryNameColumn
            // 
            resources.ApplyResources(this.dgvSourceCategoryNameColumn, "dgvSourceCategoryNameColumn");
            this.dgvSourceCategoryNameColumn.Name = "dgvSourceCategoryNameColumn";
            this.dgvSourceCategoryNameColumn.ReadOnly = true;
            // 
            // dgvAssociationsColumn
            // 
            resources.ApplyResources(this.dgvAssociationsColumn, "dgvAssociationsColumn");
            this.dgvAssociationsColumn.Name = "dgvAssociationsColumn";
            this.dgvAssociationsColumn.ReadOnly = true;
            // 
            // dgvPublishedFilesColumn
            // 
            this.dgvPublishedFilesColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dgvPublishedFilesColumn.FillWeight = 147.9368F;
            resources.ApplyResources(this.dgvPublishedFilesColumn, "dgvPublishedFilesColumn");
            this.dgvPublishedFilesColumn.Name = "dgvPublishedFilesColumn";
            this.dgvPublishedFilesColumn.ReadOnly = true;
            // 
            // dgvResultColumn
            // 
            this.dgvResultColumn.FillWeight = 15F;
            resources.ApplyResources(this.dgvResultColumn, "dgvResultColumn");
            this.dgvResultColumn.Name = "dgvResultColumn";
            this.dgvResultColumn.ReadOnly = true;
            this.dgvResultColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // tlpPublishingModules
            // 
            resources.ApplyResources(this.tlpPublishingModules, "tlpPublishingModules");
            this.tlpPublishingModules.BackColor = System.Drawing.SystemColors.Control;
            this.tlpPublishingModules.Controls.Add(this.lbPublishingModules, 0, 0);
            this.tlpPublishingModules.Name = "tlpPublishingModules";
            // 
            // lbPublishingModules
            // 
            resources.ApplyResources(this.lbPublishingModules, "lbPublishingModules");
            this.lbPublishingModules.Name = "lbPublishingModules";
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.msMain, 0, 0);
            this.tlpMain.Controls.Add(this.tsPublishing, 0, 1);
            this.tlpMain.Controls.Add(this.tsEdit, 0, 2);
            this.tlpMain.Name = "tlpMain";
            // 
            // msMain
            // 
            resources.ApplyResources(this.msMain, "msMain");
            this.msMain.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.msMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFile,
            this.tsmEdit,
            this.tsmActions});
            this.msMain.Name = "msMain";
            this.msMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsmFile
            // 
            this.tsmFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmOpenSearching,
            this.tsmSaveSearching,
            this.tsmExit});
            this.tsmFile.Name = "tsmFile";
            resources.ApplyResources(this.tsmFile, "tsmFile");
            // 
            // tsmOpenSearching
            // 
            this.tsmOpenSearching.Name = "tsmOpenSearching";
            resources.ApplyResources(this.tsmOpenSearching, "tsmOpenSearching");
            this.tsmOpenSearching.Click += new System.EventHandler(this.ToolStripOpenSearching_Click);
            // 
            // tsmSaveSearching
            // 
            this.tsmSaveSearching.Name = "tsmSaveSearching";
            resources.ApplyResources(this.tsmSaveSearching, "tsmSaveSearching");
            this.tsmSaveSearching.Click += new System.EventHandler(this.ToolStripSaveSearching_Click);
            // 
            // tsmExit
            // 
            this.tsmExit.Name = "tsmExit";
            resources.ApplyResources(this.tsmExit, "tsmExit");
            this.tsmExit.Text = Ixsato.PackAndGo.Properties.Resources.Exit;
            this.tsmExit.Click += new System.EventHandler(this.ToolStripExit_Click);
            // 
            // tsmEdit
            // 
            this.tsmEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSelectAllEntities,
            this.tsmCheckAllEntities,
            this.tsmCheckSelectedEntities,
            this.tsmUncheckAllEntities,
            this.tsmUncheckSelectedEntities,
            this.tsmRemoveSelectedEntities,
            this.tsmEditSeparator1,
            this.tsmOptions});
            this.tsmEdit.Name = "tsmEdit";
            resources.ApplyResources(this.tsmEdit, "tsmEdit");
            // 
            // tsmSelectAllEntities
            // 
            this.tsmSelectAllEntities.Name = "tsmSelectAllEntities";
            resources.ApplyResources(this.tsmSelectAllEntities, "tsmSelectAllEntities");
            this.tsmSelectAllEntities.Click += new System.EventHandler(this.ToolStripSelectAll_Click);
            // 
            // tsmCheckAllEntities
            // 
            this.tsmCheckAllEntities.Name = "tsmCheckAllEntities";
            resources.ApplyResources(this.tsmCheckAllEntities, "tsmCheckAllEntities");
            this.tsmCheckAllEntities.Click += new System.EventHandler(this.ToolStripCheckAllEntities_Click);
            // 
            // tsmCheckSelectedEntities
            // 
            this.tsmCheckSelectedEntities.Name = "tsmCheckSelectedEntities";
            resources.ApplyResources(this.tsmCheckSelectedEntities, "tsmCheckSelectedEntities");
            this.tsmCheckSelectedEntities.Click += new System.EventHandler(this.ToolStripCheckSelectedEntities_Click);
            // 
            // tsmUncheckAllEntities
            // 
            this.tsmUncheckAllEntities.Name = "tsmUncheckAllEntities";
            resources.ApplyResources(this.tsmUncheckAllEntities, "tsmUncheckAllEntities");
            this.tsmUncheckAllEntities.Click += new System.EventHandler(this.ToolStripUncheckAllEntities_Click);
            // 
            // tsmUncheckSelectedEntities
            // 
            this.tsmUncheckSelectedEntities.Name = "tsmUncheckSelectedEntities";
            resources.ApplyResources(this.tsmUncheckSelectedEntities, "tsmUncheckSelectedEntities");
            this.tsmUncheckSelectedEntities.Click += new System.EventHandler(this.ToolStripUncheckSelectedEntities_Click);
            // 
            // tsmRemoveSelectedEntities
            // 
            this.tsmRemoveSelectedEntities.Name = "tsmRemoveSelectedEntities";
            resources.ApplyResources(this.tsmRemoveSelectedEntities, "tsmRemoveSelectedEntities");
            this.tsmRemoveSelectedEntities.Click += new System.EventHandler(this.ToolStripRemoveSelectedEntities_Click);
            // 
            // tsmEditSeparator1
            // 
            this.tsmEditSeparator1.Name = "tsmEditSeparator1";
            resources.ApplyResources(this.tsmEditSeparator1, "tsmEditSeparator1");
            // 
            // tsmOptions
            // 
            this.tsmOptions.Name = "tsmOptions";
            resources.ApplyResources(this.tsmOptions, "tsmOptions");
            this.tsmOptions.Click += new System.EventHandler(this.ToolStripOptions_Click);
            // 
            // tsmActions
            // 
            this.tsmActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmSearch,
            this.tsmPublishing,
            this.tsmCreateJobs,
            this.tsmActionsSeparator1,
            this.tsmAddEntities});
            this.tsmActions.Name = "tsmActions";
            resources.ApplyResources(this.tsmActions, "tsmActions");
            // 
            // tsmSearch
            // 
            this.tsmSearch.Name = "tsmSearch";
            resources.ApplyResources(this.tsmSearch, "tsmSearch");
            this.tsmSearch.Click += new System.EventHandler(this.ToolStripSearch_Click);
            // 
            // tsmPublishing
            // 
            this.tsmPublishing.Name = "tsmPublishing";
            resources.ApplyResources(this.tsmPublishing, "tsmPublishing");
            this.tsmPublishing.Click += new System.EventHandler(this.ToolStripPublishing_Click);
            // 
            // tsmCreateJobs
            // 
            this.tsmCreateJobs.Name = "tsmCreateJobs";
            resources.ApplyResources(this.tsmCreateJobs, "tsmCreateJobs");
            this.tsmCreateJobs.Click += new System.EventHandler(this.ToolStripCreateJobs_Click);
            // 
            // tsmActionsSeparator1
            // 
            this.tsmActionsSeparator1.Name = "tsmActionsSeparator1";
            resources.ApplyResources(this.tsmActionsSeparator1, "tsmActionsSeparator1");
            // 
            // tsmAddEntities
            // 
            this.tsmAddEntities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmAddGeneralEntities,
            this.tsmAddParentEntityOneLevel,
            this.tsmAddChildEntityOneLevel,
            this.tsmAddParentEntitiesAllLevels,
            this.tsmAddChildEntitiesAllLevels,
            this.tsmAddAttachments});
            this.tsmAddEntities.Name = "tsmAddEntities";
            resources.ApplyResources(this.tsmAddEntities, "tsmAddEntities");
            // 
            // tsmAddGeneralEntities
            // 
            this.tsmAddGeneralEntities.Name = "tsmAddGeneralEntities";
            resources.ApplyResources(this.tsmAddGeneralEntities, "tsmAddGeneralEntities");
            this.tsmAddGeneralEntities.Click += new System.EventHandler(this.ToolStripAddGeneralEntities_Click);
            // 
            // tsmAddParentEntityOneLevel
            // 
            this.tsmAddParentEntityOneLevel.Name = "tsmAddParentEntityOneLevel";
            resources.ApplyResources(this.tsmAddParentEntityOneLevel, "tsmAddParentEntityOneLevel");
            this.tsmAddParentEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfParentEntity_Click);
            // 
            // tsmAddChildEntityOneLevel
            // 
            this.tsmAddChildEntityOneLevel.Name = "tsmAddChildEntityOneLevel";
            resources.ApplyResources(this.tsmAddChildEntityOneLevel, "tsmAddChildEntityOneLevel");
            this.tsmAddChildEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfChildEntity_Click);
            // 
            // tsmAddParentEntitiesAllLevels
            // 
            this.tsmAddParentEntitiesAllLevels.Name = "tsmAddParentEntitiesAllLevels";
            resources.ApplyResources(this.tsmAddParentEntitiesAllLevels, "tsmAddParentEntitiesAllLevels");
            this.tsmAddParentEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddParentEntitiesAllLevels_Click);
            // 
            // tsmAddChildEntitiesAllLevels
            // 
            this.tsmAddChildEntitiesAllLevels.Name = "tsmAddChildEntitiesAllLevels";
            resources.ApplyResources(this.tsmAddChildEntitiesAllLevels, "tsmAddChildEntitiesAllLevels");
            this.tsmAddChildEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddChildEntitiesAllLevels_Click);
            // 
            // tsmAddAttachments
            // 
            this.tsmAddAttachments.Name = "tsmAddAttachments";
            resources.ApplyResources(this.tsmAddAttachments, "tsmAddAttachments");
            this.tsmAddAttachments.Click += new System.EventHandler(this.ToolStripAddAttachments_Click);
            // 
            // tsPublishing
            // 
            resources.ApplyResources(this.tsPublishing, "tsPublishing");
            this.tsPublishing.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsPublishing.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnAddEntities,
            this.tsPublishingSeparator1,
            this.tsBtnOpenSearching,
            this.tsBtnSaveSearching,
            this.tsBtnSearch,
            this.tsBtnCreateJobs,
            this.tsPublishingSeparator2,
            this.tsBtnPublishing});
            this.tsPublishing.Name = "tsPublishing";
            this.tsPublishing.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsBtnAddEntities
            // 
            this.tsBtnAddEntities.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnAddGeneralEntities,
            this.tsBtnAddParentEntityOneLevel,
            this.tsBtnAddChildEntityOneLevel,
            this.tsBtnAddParentEntitiesAllLevels,
            this.tsBtnAddChildEntitiesAllLevels,
            this.tsBtnAddAttachments});
            resources.ApplyResources(this.tsBtnAddEntities, "tsBtnAddEntities");
            this.tsBtnAddEntities.Name = "tsBtnAddEntities";
            // 
            // tsBtnAddGeneralEntities
            // 
            this.tsBtnAddGeneralEntities.Name = "tsBtnAddGeneralEntities";
            resources.ApplyResources(this.tsBtnAddGeneralEntities, "tsBtnAddGeneralEntities");
            this.tsBtnAddGeneralEntities.Click += new System.EventHandler(this.ToolStripAddGeneralEntities_Click);
            // 
            // tsBtnAddParentEntityOneLevel
            // 
            this.tsBtnAddParentEntityOneLevel.Name = "tsBtnAddParentEntityOneLevel";
            resources.ApplyResources(this.tsBtnAddParentEntityOneLevel, "tsBtnAddParentEntityOneLevel");
            this.tsBtnAddParentEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfParentEntity_Click);
            // 
            // tsBtnAddChildEntityOneLevel
            // 
            this.tsBtnAddChildEntityOneLevel.Name = "tsBtnAddChildEntityOneLevel";
            resources.ApplyResources(this.tsBtnAddChildEntityOneLevel, "tsBtnAddChildEntityOneLevel");
            this.tsBtnAddChildEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfChildEntity_Click);
            // 
            // tsBtnAddParentEntitiesAllLevels
            // 
            this.tsBtnAddParentEntitiesAllLevels.Name = "tsBtnAddParentEntitiesAllLevels";
            resources.ApplyResources(this.tsBtnAddParentEntitiesAllLevels, "tsBtnAddParentEntitiesAllLevels");
            this.tsBtnAddParentEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddParentEntitiesAllLevels_Click);
            // 
            // tsBtnAddChildEntitiesAllLevels
            // 
            this.tsBtnAddChildEntitiesAllLevels.Name = "tsBtnAddChildEntitiesAllLevels";
            resources.ApplyResources(this.tsBtnAddChildEntitiesAllLevels, "tsBtnAddChildEntitiesAllLevels");
            this.tsBtnAddChildEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddChildEntitiesAllLevels_Click);
            // 
            // tsBtnAddAttachments
            // 
            this.tsBtnAddAttachments.Name = "tsBtnAddAttachments";
            resources.ApplyResources(this.tsBtnAddAttachments, "tsBtnAddAttachments");
            this.tsBtnAddAttachments.Click += new System.EventHandler(this.ToolStripAddAttachments_Click);
            // 
            // tsPublishingSeparator1
            // 
            this.tsPublishingSeparator1.Name = "tsPublishingSeparator1";
            resources.ApplyResources(this.tsPublishingSeparator1, "tsPublishingSeparator1");
            // 
            // tsBtnOpenSearching
            // 
            this.tsBtnOpenSearching.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnOpenSearching, "tsBtnOpenSearching");
            this.tsBtnOpenSearching.Name = "tsBtnOpenSearching";
            this.tsBtnOpenSearching.Click += new System.EventHandler(this.ToolStripOpenSearching_Click);
            // 
            // tsBtnSaveSearching
            // 
            this.tsBtnSaveSearching.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            resources.ApplyResources(this.tsBtnSaveSearching, "tsBtnSaveSearching");
            this.tsBtnSaveSearching.Name = "tsBtnSaveSearching";
            this.tsBtnSaveSearching.Click += new System.EventHandler(this.ToolStripSaveSearching_Click);
            // 
            // tsBtnSearch
            // 
            resources.ApplyResources(this.tsBtnSearch, "tsBtnSearch");
            this.tsBtnSearch.Name = "tsBtnSearch";
            this.tsBtnSearch.Click += new System.EventHandler(this.ToolStripSearch_Click);
            // 
            // tsBtnCreateJobs
            // 
            resources.ApplyResources(this.tsBtnCreateJobs, "tsBtnCreateJobs");
            this.tsBtnCreateJobs.Name = "tsBtnCreateJobs";
            this.tsBtnCreateJobs.Click += new System.EventHandler(this.ToolStripCreateJobs_Click);
            // 
            // tsPublishingSeparator2
            // 
            this.tsPublishingSeparator2.Name = "tsPublishingSeparator2";
            resources.ApplyResources(this.tsPublishingSeparator2, "tsPublishingSeparator2");
            // 
            // tsBtnPublishing
            // 
            resources.ApplyResources(this.tsBtnPublishing, "tsBtnPublishing");
            this.tsBtnPublishing.Name = "tsBtnPublishing";
            this.tsBtnPublishing.Click += new System.EventHandler(this.ToolStripPublishing_Click);
            // 
            // tsEdit
            // 
            resources.ApplyResources(this.tsEdit, "tsEdit");
            this.tsEdit.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.tsEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnSelectAllEntities,
            this.tsBtnCheckAllEntities,
            this.tsBtnCheckSelectedEntities,
            this.tsBtnUncheckAllEntities,
            this.tsBtnUncheckSelectedEntities,
            this.tsBtnRemoveSelectedEntities});
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // tsBtnSelectAllEntities
            // 
            resources.ApplyResources(this.tsBtnSelectAllEntities, "tsBtnSelectAllEntities");
            this.tsBtnSelectAllEntities.Name = "tsBtnSelectAllEntities";
            this.tsBtnSelectAllEntities.Click += new System.EventHandler(this.ToolStripSelectAll_Click);
            // 
            // tsBtnCheckSelectedEntities
            // 
            resources.ApplyResources(this.tsBtnCheckSelectedEntities, "tsBtnCheckSelectedEntities");
            this.tsBtnCheckSelectedEntities.Name = "tsBtnCheckSelectedEntities";
            this.tsBtnCheckSelectedEntities.Click += new System.EventHandler(this.ToolStripCheckSelectedEntities_Click);
            // 
            // tsBtnUncheckSelectedEntities
            // 
            resources.ApplyResources(this.tsBtnUncheckSelectedEntities, "tsBtnUncheckSelectedEntities");
            this.tsBtnUncheckSelectedEntities.Name = "tsBtnUncheckSelectedEntities";
            this.tsBtnUncheckSelectedEntities.Click += new System.EventHandler(this.ToolStripUncheckSelectedEntities_Click);
            // 
            // tsBtnRemoveSelectedEntities
            // 
            resources.ApplyResources(this.tsBtnRemoveSelectedEntities, "tsBtnRemoveSelectedEntities");
            this.tsBtnRemoveSelectedEntities.Name = "tsBtnRemoveSelectedEntities";
            this.tsBtnRemoveSelectedEntities.Click += new System.EventHandler(this.ToolStripRemoveSelectedEntities_Click);
            // 
            // cmsAddAttachments
            // 
            this.cmsAddAttachments.Name = "cmsAddAttachments";
            resources.ApplyResources(this.cmsAddAttachments, "cmsAddAttachments");
            this.cmsAddAttachments.Click += new System.EventHandler(this.ToolStripAddAttachments_Click);
            // 
            // cmsDgvRow
            // 
            resources.ApplyResources(this.cmsDgvRow, "cmsDgvRow");
            this.cmsDgvRow.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.cmsDgvRow.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsSelectAllEntities,
            this.cmsCheckAllEntities,
            this.cmsCheckSelectedEntities,
            this.cmsUncheckAllEntities,
            this.cmsUncheckSelectedEntities,
            this.cmsRemoveSelectedEntities,
            this.toolStripSeparator1,
            this.cmsAddGeneralEntities,
            this.cmsAddParentEntityOneLevel,
            this.cmsAddChildEntityOneLevel,
            this.cmsAddParentEntitiesAllLevels,
            this.cmsAddChildEntitiesAllLevels,
            this.cmsAddAttachments});
            this.cmsDgvRow.Name = "cmsDgvRow";
            this.cmsDgvRow.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // cmsSelectAllEntities
            // 
            this.cmsSelectAllEntities.Name = "cmsSelectAllEntities";
            resources.ApplyResources(this.cmsSelectAllEntities, "cmsSelectAllEntities");
            this.cmsSelectAllEntities.Click += new System.EventHandler(this.ToolStripSelectAll_Click);
            // 
            // cmsCheckAllEntities
            // 
            this.cmsCheckAllEntities.Name = "cmsCheckAllEntities";
            resources.ApplyResources(this.cmsCheckAllEntities, "cmsCheckAllEntities");
            this.cmsCheckAllEntities.Click += new System.EventHandler(this.ToolStripCheckAllEntities_Click);
            // 
            // cmsCheckSelectedEntities
            // 
            this.cmsCheckSelectedEntities.Name = "cmsCheckSelectedEntities";
            resources.ApplyResources(this.cmsCheckSelectedEntities, "cmsCheckSelectedEntities");
            this.cmsCheckSelectedEntities.Click += new System.EventHandler(this.ToolStripCheckSelectedEntities_Click);
            // 
            // cmsUncheckAllEntities
            // 
            this.cmsUncheckAllEntities.Name = "cmsUncheckAllEntities";
            resources.ApplyResources(this.cmsUncheckAllEntities, "cmsUncheckAllEntities");
            this.cmsUncheckAllEntities.Click += new System.EventHandler(this.ToolStripUncheckAllEntities_Click);
            // 
            // cmsUncheckSelectedEntities
            // 
            this.cmsUncheckSelectedEntities.Name = "cmsUncheckSelectedEntities";
            resources.ApplyResources(this.cmsUncheckSelectedEntities, "cmsUncheckSelectedEntities");
            this.cmsUncheckSelectedEntities.Click += new System.EventHandler(this.ToolStripUncheckSelectedEntities_Click);
            // 
            // cmsRemoveSelectedEntities
            // 
            this.cmsRemoveSelectedEntities.Name = "cmsRemoveSelectedEntities";
            resources.ApplyResources(this.cmsRemoveSelectedEntities, "cmsRemoveSelectedEntities");
            this.cmsRemoveSelectedEntities.Click += new System.EventHandler(this.ToolStripRemoveSelectedEntities_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // cmsAddGeneralEntities
            // 
            this.cmsAddGeneralEntities.Name = "cmsAddGeneralEntities";
            resources.ApplyResources(this.cmsAddGeneralEntities, "cmsAddGeneralEntities");
            this.cmsAddGeneralEntities.Click += new System.EventHandler(this.ToolStripAddGeneralEntities_Click);
            // 
            // cmsAddParentEntityOneLevel
            // 
            this.cmsAddParentEntityOneLevel.Name = "cmsAddParentEntityOneLevel";
            resources.ApplyResources(this.cmsAddParentEntityOneLevel, "cmsAddParentEntityOneLevel");
            this.cmsAddParentEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfParentEntity_Click);
            // 
            // cmsAddChildEntityOneLevel
            // 
            this.cmsAddChildEntityOneLevel.Name = "cmsAddChildEntityOneLevel";
            resources.ApplyResources(this.cmsAddChildEntityOneLevel, "cmsAddChildEntityOneLevel");
            this.cmsAddChildEntityOneLevel.Click += new System.EventHandler(this.ToolStripAddOneLevelOfChildEntity_Click);
            // 
            // cmsAddParentEntitiesAllLevels
            // 
            this.cmsAddParentEntitiesAllLevels.Name = "cmsAddParentEntitiesAllLevels";
            resources.ApplyResources(this.cmsAddParentEntitiesAllLevels, "cmsAddParentEntitiesAllLevels");
            this.cmsAddParentEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddParentEntitiesAllLevels_Click);
            // 
            // cmsAddChildEntitiesAllLevels
            // 
            this.cmsAddChildEntitiesAllLevels.Name = "cmsAddChildEntitiesAllLevels";
            resources.ApplyResources(this.cmsAddChildEntitiesAllLevels, "cmsAddChildEntitiesAllLevels");
            this.cmsAddChildEntitiesAllLevels.Click += new System.EventHandler(this.ToolStripAddChildEntitiesAllLevels_Click);
            // 
            // tsBtnCheckAllEntities
            // 
            resources.ApplyResources(this.tsBtnCheckAllEntities, "tsBtnCheckAllEntities");
            this.tsBtnCheckAllEntities.Name = "tsBtnCheckAllEntities";
            this.tsBtnCheckAllEntities.Click += new System.EventHandler(this.ToolStripCheckAllEntities_Click);
            // 
            // tsBtnUncheckAllEntities
            // 
            resources.ApplyResources(this.tsBtnUncheckAllEntities, "tsBtnUncheckAllEntities");
            this.tsBtnUncheckAllEntities.Name = "tsBtnUncheckAllEntities";
            this.tsBtnUncheckAllEntities.Click += new System.EventHandler(this.ToolStripUncheckAllEntities_Click);
            // 
            // PackAndGoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.tlpMain);
            this.Name = "PackAndGoControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.tlpPublishingModules.ResumeLayout(false);
            this.tlpPublishingModules.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.msMain.ResumeLayout(false);
            this.msMain.PerformLayout();
            this.tsPublishing.ResumeLayout(false);
            this.tsPublishing.PerformLayout();
            this.tsEdit.ResumeLayout(false);
            this.tsEdit.PerformLayout();
            this.cmsDgvRow.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
