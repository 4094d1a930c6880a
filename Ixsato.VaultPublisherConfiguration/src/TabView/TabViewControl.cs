/*
 * A tab page that shows the published files of one entity: a read-only bold header in the top row,
 * an embedded ViewPublishedFilesControl in the middle row and two buttons below. The host passes
 * in the core and the published-file list, then calls ShowPublishedFilesByEntity; the embedded
 * control fills its view and its results are taken over as ResultItems. Selection changes in the
 * embedded control raise SelectedChanged, which this control turns into the enabled and visible
 * state of the buttons, and each button click is forwarded to the embedded control. Errors in the
 * handlers are shown in message boxes with DisplayName as caption rather than passed on.
 */
namespace Ixsato.VaultPublisherConfiguration.TabView
{
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Interfaces;
    using Ixsato.VaultPublisherConfiguration.Services;
    using Ixsato.VaultPublisherConfiguration.ViewPublishedFile;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class TabViewControl : UserControl
    {
        #region Constructor

        /// <summary>
        /// Leaves VPCCore null, so the embedded control is created with a null core.
        /// </summary>
        public TabViewControl()
        {
            PublishedFiles = new List<PublishFile>();
            InitializeComponents();
        }

        /// <summary>
        /// The list is kept by reference, so Clear empties the caller's list too.
        /// </summary>
        public TabViewControl(PublisherConfigurationCore vpcCore, List<PublishFile> publishedFiles)
        {
            VPCCore = vpcCore;
            PublishedFiles = publishedFiles;

            InitializeComponents();
        }

        /// <summary>
        /// Builds the designer layout and then adds the embedded control. Exceptions are shown in a
        /// message box and not rethrown, so construction still completes, and later members may
        /// find ViewPublishedFilesCtrl null.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                Font = new Font("Microsoft Sans Serif", 9, GraphicsUnit.Point);
                this.AutoScaleMode = AutoScaleMode.None;
                Dock = DockStyle.Fill;

                InitializeComponent();

                ResultItems = new List<ResultItem>();

                // Matching the back color, together with no border and read-only, makes the header
                // text box look like a label while its text can still be selected.
                tbEntityInfo.BackColor = BackColor;
                tbEntityInfo.TextAlign = HorizontalAlignment.Center;
                tbEntityInfo.ReadOnly = true;
                tbEntityInfo.Font = new Font(Font.FontFamily.Name,
                                             Font.Size,
                                             FontStyle.Bold,
                                             GraphicsUnit.Point);

                // Created with the same list instance, so both controls see the same published
                // files.
                ViewPublishedFilesCtrl = new ViewPublishedFilesControl(VPCCore, PublishedFiles);
                ViewPublishedFilesCtrl.SelectedChanged += new ViewPublishedFilesControl.DataGridViewSelectionChangedEventHandler(PublishedFilesSelectedChanged);

                Control ctrl = ViewPublishedFilesCtrl;

                ctrl.Dock = DockStyle.Fill;
                ctrl.Padding = new Padding(0);
                ctrl.Margin = new Padding(0);
                // Row 1 of tlpMain lies between the header in row 0 and the buttons in row 2.
                tlpMain.Controls.Add(ctrl, 0, 1);
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format("{0}/{1}: Initialize Config Control error for Entity '{2}'.\r\n{3}.",
                                                    GetType().Name,
                                                    MethodBase.GetCurrentMethod().Name,
                                                    DisplayName,
                                                    ex.Message);
                Messages.ShowErrorMessageBox(errorMessage, "", MessageBoxButtons.OK);
            }
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// The null checks let Clear run even when initialization failed.
        /// </summary>
        internal void Clear()
        {
            PublishedFiles?.Clear();
            ViewPublishedFilesCtrl?.Clear();

            InfoEntityText = string.Empty;
        }

        /// <summary>
        /// The core and the list are pushed into the embedded control again before each show, so
        /// replacing PublishedFiles or VPCCore on this control takes effect here. ResultItems is
        /// reset first and stays empty when the embedded control is missing; a null ei throws when
        /// the header text is built.
        /// </summary>
        public void ShowPublishedFilesByEntity(EntityItem ei)
        {
            ResultItems = new List<ResultItem>();
            InfoEntityText = string.Format("Published files for entity\r\n{0}", ei.Name);
            if (ViewPublishedFilesCtrl != null)
            {
                ViewPublishedFilesCtrl.VPCCore = VPCCore;
                ViewPublishedFilesCtrl.PublishedFiles = PublishedFiles;
                ViewPublishedFilesCtrl.ShowPublishedFilesByEntity();
                // Takes the embedded control's list itself, not a copy.
                ResultItems = ViewPublishedFilesCtrl.ResultItems;
            }
        }

        #endregion Functions

        #region Commands of the dialog

        /// <summary>
        /// On load both buttons start disabled and the folder button hidden, until the first
        /// selection event.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
                SetControlsByPublishedFileSelection(false, false, false);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Ixsato.VaultPublisherConfiguration.Properties.Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        private void ButtonViewPublishedFile_Click(object sender, EventArgs e)
        {
            try
            {
                ViewPublishedFilesCtrl.OpenPublishedFile();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        private void ButtonOpenFolderInFileExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                ViewPublishedFilesCtrl.OpenFolderInFileExplorer();

            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The embedded control works out the three flags from its current selection; this handler
        /// only applies them.
        /// </summary>
        private void PublishedFilesSelectedChanged(object sender, EventArgs e)
        {
            try
            {
                SetControlsByPublishedFileSelection(ViewPublishedFilesCtrl.EnableOpenPublishedFileCommand,
                                                    ViewPublishedFilesCtrl.EnableOpenPublishedFolderCommand,
                                                    ViewPublishedFilesCtrl.VisibleOpenPublishedFolderCommand);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, DisplayName, MessageBoxButtons.OK);
            }
        }

        #endregion Events

        #region Private Rotine for Tab

        private void SetTextInControl()
        {
        }

        /// <summary>
        /// Failures are rethrown with a formatted message; LoadControl and
        /// PublishedFilesSelectedChanged catch them and display them.
        /// </summary>
        private void SetControlsByPublishedFileSelection(bool enableOpenPublishedFileCommand,
                                                         bool enableOpenPublishedFolderCommand,
                                                         bool visibleOpenPublishedFolderCommand)
        {
            try
            {
                this.btnViewPublishedFile.Enabled = enableOpenPublishedFileCommand;
                this.btnOpenFolder.Enabled = enableOpenPublishedFolderCommand;
                this.btnOpenFolder.Visible = visibleOpenPublishedFolderCommand;
            }
            catch (Exception ex)
            {
                string errorMessage = string.Format(
                    Ixsato.VaultPublisherConfiguration.Properties.Resources.CommonControl_UnableEnableOrDisableControls,
                    this.GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message);
                throw new Exception(errorMessage);
            }
        }

        #endregion Private Rotine for Tab

        #region Properties

        /// <summary>
        /// Serves as the caption of the error boxes here and as part of the error texts.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return string.Format("{0} - TabView publishing files", PublisherConfigurationCore.AppNameStatic);
            }
        }

        private ViewPublishedFilesControl ViewPublishedFilesCtrl { get; set; }

        public List<ResultItem> ResultItems { get; private set; }

        internal PublisherConfigurationCore VPCCore { get; set; }

        public List<PublishFile> PublishedFiles { get; set; }

        private bool AlsoShowNotPublishedFiles { get; set; }

        /// <summary>
        /// Reads as empty while the text box does not exist yet; the setter has no such check.
        /// </summary>
        private string InfoEntityText
        {
            get
            {
                string ieText = string.Empty;
                if (tbEntityInfo != null)
                {
                    ieText = tbEntityInfo.Text;
                }
                return ieText;
            }
            set
            {
                tbEntityInfo.Text = value;
            }
        }

        #endregion Properties
    }
}
