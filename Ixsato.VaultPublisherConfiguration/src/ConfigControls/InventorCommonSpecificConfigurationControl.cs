/*
 * Edits the two settings shared by the Inventor modules, the publishing application and the
 * document update mode, as drop-down lists. The lists are filled and set from the configuration
 * before the selection handlers are attached. From then on, each choice is converted back to its
 * enum and written at once into the configuration object the control was given. That object is not
 * copied, so a page that passes in its working copy sees each change there.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings every Inventor module shares: the application that publishes (Inventor or the
    /// Inventor server) and how the documents are updated first. GetValues writes both into the
    /// configuration the control was given and returns it.
    /// </summary>
    public class InventorCommonSpecificConfigurationControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private Label lblPublishingApplication;
        private ComboBox cbPublishingApplication;
        private Label lblUpdateDocument;
        private ComboBox cbUpdateDocument;

        public InventorCommonSpecificConfigurationControl(PublisherConfigurationCore vpcCore, BaseInventorSpecificConfiguration config)
            : base(vpcCore)
        {
            // Rejects null, since the handlers and GetValues use the configuration without a
            // check.
            Config = config ?? throw new ArgumentNullException(nameof(config));
            InitializeComponents();
        }

        /// <summary>Raised when another publishing application is chosen.</summary>
        public event EventHandler PublishingApplicationChanged;

        private BaseInventorSpecificConfiguration Config { get; }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                BaseControl = this;
                DisplayName = "Inventor";

                cbUpdateDocument.Items.AddRange(new object[]
                {
                    UpdateInventorDocumentTypes.NA.GetDescription(),
                    UpdateInventorDocumentTypes.UpdateDocuments.GetDescription(),
                    UpdateInventorDocumentTypes.DeferUpdate.GetDescription(),
                });
                UpdatePublishingApplicationsList(true, true, Config.InventorPublishingApplication);
                UpdateValuesBySaveConfig();

                // Attached after the initial selections, so filling and selecting the lists above
                // neither writes the configuration nor raises PublishingApplicationChanged.
                cbPublishingApplication.SelectedIndexChanged += (s, e) =>
                {
                    // With no item selected the stored application is kept, but the event is still
                    // raised.
                    if (cbPublishingApplication.SelectedItem != null)
                    {
                        Config.InventorPublishingApplication = cbPublishingApplication.SelectedItem.ToString().ToInventorPublishingApplication();
                    }
                    PublishingApplicationChanged?.Invoke(this, EventArgs.Empty);
                };
                cbUpdateDocument.SelectedIndexChanged += (s, e) =>
                {
                    if (cbUpdateDocument.SelectedItem != null)
                    {
                        Config.UpdateInventorDocumentType = cbUpdateDocument.SelectedItem.ToString().ToUpdateInventorDocumentTypes();
                    }
                };
            }
            catch (Exception ex)
            {
                // Shown rather than thrown, so the control is still created, possibly with empty
                // lists.
                Messages.ShowErrorMessageBox(string.Format(Resources.InitializeControlError, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            // Selected by description, the same text the list holds.
            cbUpdateDocument.SelectedItem = Config.UpdateInventorDocumentType.GetDescription();
            // Selected only when offered; otherwise the current selection stays.
            if (cbPublishingApplication.Items.Contains(Config.InventorPublishingApplication.GetDescription()))
            {
                cbPublishingApplication.SelectedItem = Config.InventorPublishingApplication.GetDescription();
            }
        }

        /// <summary>
        /// Offers the Inventor server and/or Inventor, selecting the given application when offered,
        /// else the first one.
        /// </summary>
        public void UpdatePublishingApplicationsList(bool addInventorServer, bool addInventor, InventorPublishingApplications selected)
        {
            cbPublishingApplication.Items.Clear();
            if (addInventorServer)
            {
                cbPublishingApplication.Items.Add(InventorPublishingApplications.VaultInventorServer.GetDescription());
            }
            if (addInventor)
            {
                cbPublishingApplication.Items.Add(InventorPublishingApplications.Inventor.GetDescription());
            }
            // Example: with only Inventor offered and VaultInventorServer passed, the description
            // is not found, so index 0, Inventor, is chosen. Once the handlers are attached, this
            // also stores Inventor and raises the event. With neither offered, the list stays
            // empty.
            if (cbPublishingApplication.Items.Contains(selected.GetDescription()))
            {
                cbPublishingApplication.SelectedItem = selected.GetDescription();
            }
            else if (cbPublishingApplication.Items.Count > 0)
            {
                cbPublishingApplication.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The given instance, already updated by the handlers.
        /// </summary>
        public sealed override object GetValues() => Config;

        public sealed override Size GetControlSize() => new Size(400, 64);

        /// <summary>
        /// DropDownList keeps the choice to the listed descriptions, which the handlers convert
        /// back to enums.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = new TableLayoutPanel();
            lblPublishingApplication = new Label();
            cbPublishingApplication = new ComboBox();
            lblUpdateDocument = new Label();
            cbUpdateDocument = new ComboBox();
            tlpMain.SuspendLayout();
            SuspendLayout();

            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 180F));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Controls.Add(lblPublishingApplication, 0, 0);
            tlpMain.Controls.Add(cbPublishingApplication, 1, 0);
            tlpMain.Controls.Add(lblUpdateDocument, 0, 1);
            tlpMain.Controls.Add(cbUpdateDocument, 1, 1);

            lblPublishingApplication.Text = "Publishing application";
            lblPublishingApplication.Dock = DockStyle.Fill;
            lblPublishingApplication.TextAlign = ContentAlignment.MiddleLeft;
            cbPublishingApplication.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPublishingApplication.Dock = DockStyle.Fill;

            lblUpdateDocument.Text = "Update documents";
            lblUpdateDocument.Dock = DockStyle.Fill;
            lblUpdateDocument.TextAlign = ContentAlignment.MiddleLeft;
            cbUpdateDocument.DropDownStyle = ComboBoxStyle.DropDownList;
            cbUpdateDocument.Dock = DockStyle.Fill;

            Controls.Add(tlpMain);
            Name = nameof(InventorCommonSpecificConfigurationControl);
            Size = new Size(400, 64);
            tlpMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
