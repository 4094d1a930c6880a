/*
 * Lists PublishFile entries in a grid with one row per file. Each row's Tag holds its PublishFile,
 * and the selection, open and folder actions read it back from there. A checkbox controls whether
 * unpublished files are listed; changing it rebuilds every row from PublishedFiles. Each grid
 * selection recomputes the enable and visibility flags, SetControls applies them to the row
 * context menu, and SelectedChanged is raised afterwards. Double-click or the menu opens the file
 * or its folder through VPCCore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Properties;
using static Ixsato.VaultPublisherConfiguration.Properties.Resources;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Ixsato.VaultPublisherConfiguration.ViewPublishedFile
{
    public partial class ViewPublishedFilesControl : BaseConfigControl
    {
        #region "constructor"

        public ViewPublishedFilesControl (PublisherConfigurationCore vpcCore, List<PublishFile> publishedFiles) : base( vpcCore)
        {
            // Must be assigned before InitializeComponents, because AddRows reads this list.
            PublishedFiles = publishedFiles;

            InitializeComponents();
            
            UpdateValuesBySaveConfig();
            
            ControlThemeMode = new ControlThemeMode(this, dgv);
            UpdateDataGridTheme();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                
                this.BaseControl = this;
                this.DisplayName = Resources.ViewPublishingFiles;
              
                this.EnableOpenPublishedFileCommand = false;
                
                AddRows();
                SetTextInControl();

                // AddRows above runs while AlsoShowUnpublishedFiles is still false, so only
                // published files are added. If this line flips the box from unchecked,
                // CheckedChanged rebuilds the grid with unpublished files included.
                chbAlsoShowUnpublished.Checked = true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}/{1}: Initialize Config Control error for Entity '{2}'." + Environment.NewLine + "{3}.", GetType().Name, System.Reflection.MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), "");
            }
        }

        #endregion

        #region "methods"

        /// <summary>
        /// A failure while applying the theme is ignored, so it never interrupts construction or a
        /// theme change.
        /// </summary>
        private void UpdateDataGridTheme()
        {
            try
            {
                ControlThemeMode.Update();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The control has no saved configuration to load, so this does nothing, and ValidateValues
        /// always passes.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
        }

        public sealed override bool ValidateValues()
        {
            return true;
        }

        internal void Clear()
        {
            // This empties the same list object that was passed in, not a copy, so the caller's
            // list is cleared too.
            PublishedFiles?.Clear();
            dgv?.Rows?.Clear();
        }

        /// <summary>
        /// AddRows only appends rows, so call Clear first or earlier rows stay. Setting Checked
        /// rebuilds the grid only when the box was unchecked.
        /// </summary>
        public void ShowPublishedFilesByEntity()
        {
            ResultItems = new List<ResultItem>();
            AddRows();
            chbAlsoShowUnpublished.Checked = true;
        }

        #region "Rows handling"

        private void AddRows()
        {
            try
            {
                PublishedFiles?.ForEach(pf => {

                    // Equivalent to IsFilePublished || AlsoShowUnpublishedFiles. With the box
                    // unchecked, a file that was not found is skipped.
                    if (pf.IsFilePublished || (!pf.IsFilePublished && AlsoShowUnpublishedFiles))
                    {
                        // AddRow rethrows its errors wrapped; the first failure stops the loop,
                        // and rows added before it stay in the grid.
                        AddRow(pf); 
                    }
                });
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(ErrorDuringUpdateValuesBySaveSonfigurationInThe, GetType().Name, MethodInfo.GetCurrentMethod().Name, this.DisplayName, ex.Message), this.DisplayName);
            }
        }
        private void AddRow(PublishFile pf)
        {
            try
            {
                // The Tag carries the PublishFile that the selection, open and folder handlers
                // read back later.
                var row = new DataGridViewRow() { Height = VPCCore.Utils.DataGridRowHeight , Tag = pf, ContextMenuStrip = cmsDgvRow };
                // Four cells are added to match the grid's four columns, and values are then
                // placed by each column's Index.
                row.Cells.Add(new DataGridViewImageCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());
                row.Cells.Add(new DataGridViewTextBoxCell());

                var iii = IconManager.GetFileIconByFileName(System.IO.Path.GetFileName(pf.FullFileName), false);
                // An image cell shows an Image; the icon is drawn as one.
                row.Cells[dgvIconColumn.Index].Value = iii?.ToBitmap();
                var filename = System.IO.Path.GetExtension(pf.FullFileName);
                // The tooltip shows only the extension; for "C:\out\part.pdf" it is ".pdf".
                row.Cells[dgvIconColumn.Index].ToolTipText = filename;
                
                row.Cells[dgvPublishingModuleColumn.Index].Value = pf.PublishModuleType.GetDescription();
                row.Cells[dgvPublishingConfigurationColumn.Index].Value = pf.PublishingSettingConfig.DisplayName;
                row.Cells[dgvPublishedFilesColumn.Index].Value = pf.FullFileName;
                

                // the target file was not found.
                if (!pf.IsFilePublished)
                {
                    // The error text marks the file cell, and the whole row takes the error fore
                    // color.
                    row.Cells[dgvPublishedFilesColumn.Index].ErrorText = string.Format(Resources.FileWasNotFound, pf.FullFileName);
                    row.DefaultCellStyle.ForeColor = VPCCore.Utils.DataGridViewRowErrorForeColor;
                }
                
                
                dgv.Rows.Add(row);
            }
            catch (Exception ex)
            {
                // The exception is wrapped with the class and method name; AddRows catches it and
                // shows it.
                throw new Exception(string.Format(Resources.AddNewRowError, this.GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
        }

        #endregion 
        #region "events"

        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
                // Starts with no row selected. SetControls then applies the current flags, which
                // leave the context menu disabled until a published file is selected.
                dgv.ClearSelection();
                SetControls();

                // The subscription is made on Load, so theme changes are followed only after the
                // control has loaded.
                Library.ThemeChanged += Library_ThemeChanged;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName , ex.Message), DisplayName);
            }
        }

        private void Library_ThemeChanged(object sender, Library.UITheme e)
        {
            UpdateDataGridTheme();
        }

        private void DataGridViewPublishedEntities_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                // Ignores the header row (index -1), the icon column (index 0) and any button
                // other than the left one.
                if (e.RowIndex < 0 || e.ColumnIndex <= 0 || e.Button != MouseButtons.Left)
                {
                    return;
                }

                OpenPublishedFile();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        private void ToolStripMenuOpenPublishedFile_Click(object sender, EventArgs e)
        {
            try {
                if (dgv.SelectedRows?.Count > 0)
                {
                    OpenPublishedFile();
                } }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }
        private void ToolStripMenuOpenFolderInFileExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                if (dgv.SelectedRows?.Count > 0)
                {
                    OpenFolderInFileExplorer();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName);
            }
        }

        /// <summary>
        /// Overried if doubl click on empty area second time. Because double click first click select row second selet empty area.
        /// Only double clik on cell column #>0 will open published file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataGridViewPublishedEntities_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                // Any hit other than a cell, such as empty grid area or a header, clears the
                // selection, so a second click there leaves nothing selected.
                if (dgv.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
                {
                    dgv.ClearSelection();
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(ErrorDuringUnselectRows, this.GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        public delegate void DataGridViewSelectionChangedEventHandler(object sender, System.EventArgs e);
        /// <summary>
        /// Raised after each grid selection change, once the menu state has been updated.
        /// </summary>
        public event DataGridViewSelectionChangedEventHandler SelectedChanged;
        private void CheckBoxAlsoShowUnpublishedFiles_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is stored before the rebuild, because AddRows reads it.
                AlsoShowUnpublishedFiles = chbAlsoShowUnpublished.Checked;
                dgv.Rows.Clear();
                AddRows();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(ErrorDuringChangeValue, GetType().Name, MethodInfo.GetCurrentMethod().Name, chbAlsoShowUnpublished.Name, ex.Message), DisplayName);
            }
        }

        private void DataGridView_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Reset first, so the file command stays off when no row is selected.
                EnableOpenPublishedFileCommand = false;

                int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
                if (rowIndex >= 0)
                {
                    var pf = (PublishFile)dgv.Rows[rowIndex].Tag;
                    EnableOpenPublishedFileCommand = pf.IsFilePublished;
                    // A file published outside the vault that was not found shows the folder item
                    // but keeps it disabled; for other target types the item is hidden.
                    EnableOpenPublishedFolderCommand = pf.IsFilePublished && ( pf.TargetType == PublishingTargetTypes.PublishingOutFromVault) ;
                    
                    VisibleOpenPublishedFolderCommand =  pf.TargetType == PublishingTargetTypes.PublishingOutFromVault;
                }

                // The flags take effect only when SetControls applies them to the menu.
                SetControls();
                
                this.SelectedChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(ErrorDuringSelectRow, GetType().Name, MethodInfo.GetCurrentMethod().Name, ex.Message), DisplayName);
            }
        }

        #endregion
        #region "methods"

        public void OpenPublishedFile()
        {
            // The row index comes from the current selection; the menu handler runs this only when
            // a row is selected.
            int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
            PublishFile pf = dgv.Rows[rowIndex].Tag as PublishFile;
            if (pf != null && pf is PublishFile)
            {
                VPCCore.OpenPublishedFile(pf);
            }
        }
        
        internal void OpenFolderInFileExplorer()
        {
            int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
            PublishFile pf = dgv.Rows[rowIndex].Tag as PublishFile;
            if (pf != null && pf is PublishFile)
            {
                // The folder is the directory part of the full path; "C:\out\part.pdf" gives
                // "C:\out".
                var folderName = System.IO.Path.GetDirectoryName(pf.FullFileName);
                VPCCore.FolderServices.OpenPathInWindowsExplorer(folderName);
            }
        }

        /// <summary>
        /// Returns the selected row's PublishFile, or null when no row is selected or the Tag is
        /// not a PublishFile.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                PublishFile pubFile = null;
                if (dgv.SelectedRows?.Count > 0)
                {
                    var rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
                    PublishFile pf = dgv.Rows[rowIndex].Tag as PublishFile;
                    
                    if(pf != null  )
                    {
                        pubFile = pf;
                    }
                }

                return pubFile;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(UnableGettingValuesFrom, GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));

            }
        }

        private void SetTextInControl()
        {
        }

        private void SetControls()
        {
            try
            {
                // Disabling the whole context menu also blocks the folder item, so neither action
                // is available while the selected file is unpublished.
                cmsDgvRow.Enabled = this.EnableOpenPublishedFileCommand;

                tsmOpenFolder.Enabled = this.EnableOpenPublishedFolderCommand;
                tsmOpenFolder.Visible = this.VisibleOpenPublishedFolderCommand;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControl_UnableEnableOrDisableControls, GetType().Name, MethodInfo.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Applies the same rule as EnableOpenPublishedFolderCommand to the current selection. It
        /// returns false when VPCCore.Utils is null, no row is selected, or the Tag is not a
        /// PublishFile.
        /// </summary>
        internal bool IsEnableOpenFolderInFileExplorer()
        {
            bool isEnable = false;
            if (VPCCore?.Utils is not null)
            {
                int rowIndex = VPCCore.Utils.GetSelectRowIndex(dgv);
                if (rowIndex > -1 ) 
                {
                    PublishFile pf = dgv.Rows[rowIndex].Tag as PublishFile;
                    if(pf is not null)
                    {
                        isEnable = pf.IsFilePublished &&  (pf.TargetType == PublishingTargetTypes.PublishingOutFromVault);
                    }
                    
                }
            }

            return isEnable;
        }

        #endregion
        #region "properties"
        /// <summary>
        /// The rows are rebuilt from this list, which is the reference handed to the constructor.
        /// </summary>
        internal List<PublishFile> PublishedFiles { get; set; }
        private bool AlsoShowUnpublishedFiles { get; set; }
        /// <summary>
        /// Set in DataGridView_SelectionChanged and applied to the menu by SetControls.
        /// </summary>
        internal bool EnableOpenPublishedFileCommand { get; set; }
        internal bool EnableOpenPublishedFolderCommand { get; set; }
        internal bool VisibleOpenPublishedFolderCommand { get; set; }
        private ControlThemeMode ControlThemeMode { get; set; }
        #endregion


        #endregion
    }
}
