/*
 * Builds a WinForms settings panel for publishing into a Vault: the target path mode and folder,
 * how a published file is attached to the original file or item, detaching on transitions, copying
 * properties, and a choice between synchronizing published files or setting item permissions.
 * Every edit is written by an event handler into TempConfig, a working copy cloned from the passed
 * configuration, so the original stays untouched while the user edits. GetValues merges the two
 * child controls' results into TempConfig and returns it, and ValidateValues checks the path rules
 * against it. The constructor order matters: combo boxes are filled first, which fires handlers
 * with first-entry defaults, and then UpdateValuesBySaveConfig restores the saved values. On Load,
 * enabled states are set and, for files, the item-only groups are removed and the layout is
 * shrunk.
 */
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VDF = Autodesk.DataManagement.Client.Framework;
using VDFV = Autodesk.DataManagement.Client.Framework.Vault;
using VDFVS = Autodesk.DataManagement.Client.Framework.Vault.Settings;


namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Publish to Vault Control
    /// </summary>
    public class PublishToVaultSettingControl : BaseConfigControl
    {

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public PublishToVaultSettingControl(PublisherConfigurationCore vpcCore, ITargetPublicationConfiguration config, EntityClassIds entityClassId) : base(vpcCore)
        {
            // Config and EntityClassId must be set before InitializeComponents, because it clones
            // Config and passes EntityClassId to the child control and the file attachment list.
            Config = config;
            EntityClassId = entityClassId;
            // Filling the combo boxes here sets each to index 0, and their SelectedIndexChanged
            // handlers write those first entries into TempConfig.
            InitializeComponents();
            // Runs after the combo boxes are filled so that the saved selections replace the
            // index-0 defaults; the change handlers then copy the restored values back into
            // TempConfig.
            UpdateValuesBySaveConfig();
        }
        #endregion Constructors

        #region Init Methods

        /// <summary>
        /// Initialize components
        /// </summary>
        private void InitializeComponents()
        {
            // The Initialize helpers rethrow with a wrapped message, and all such failures end in
            // the message box below, so the control is still constructed even if a list could not
            // be filled.
            try
            {
                InitializeComponent();
                DisplayName = Properties.Resources.PublishToVaultSettingControl_DisplayName;
                BaseControl = this;

                // Records the group box height before any child settings control is placed in it;
                // the chooser handler adds the selected child's height to this base each time.
                SynchronizeLifecycleStatusAndRevisionsGroupBoxHeight = gbSynchronizeLifecycleStatusAndRevisions.Height;
                // Works on a clone so edits stay out of Config; if Config is null or of another
                // type, an empty configuration is used instead.
                if (Config != null && Config is PublishingIntoVaultSettingConfiguration tempConfig)
                {
                    TempConfig = (PublishingIntoVaultSettingConfiguration)tempConfig.Clone();
                }
                else
                {
                    TempConfig = new PublishingIntoVaultSettingConfiguration();
                }
                // Both child controls are created once and reused, and they must exist before the
                // chooser combo is filled, because selecting its first entry immediately docks one
                // of them.
                SynchronizePublishedFilesCtrl = new SynchronizePublishedFilesControl(VPCCore, TempConfig.SynchronizePublishedFiles, EntityClassId);
                SetItemPermissionsOnPublishedFileCtrl = new SetItemPermissionsOnPublishedFileControl(VPCCore, TempConfig.SetItemPermissionsOnPublishedFile);
                // The order of the following calls decides the order in which the selection
                // handlers write defaults into TempConfig; the item permission chooser comes last
                // so its child control is placed after the others are set.
                InitializeTargetPathTypeCombobox();
                InitializeFileAttachmentComboBox();
                InitializeItemAttachmentComboBox();
                InitializeChooseSynchronizationOrSetItemPermissionComboBox();
            }
            catch (Exception ex)
            {
                // Failures are reported to the user instead of propagating out of the constructor.
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Initialize target path type combobox
        /// </summary>
        private void InitializeTargetPathTypeCombobox()
        {
            try
            {
                // When Utils or its path type list is missing, the combo stays empty;
                // UpdateValuesBySaveConfig then skips it because of its Count > 0 check.
                if (VPCCore?.Utils != null)
                {
                    if (VPCCore.Utils.VaultTargetPathTypes != null)
                        cbTargetPathTypes.Items.AddRange(VPCCore.Utils.VaultTargetPathTypes.ToArray());
                    if (cbTargetPathTypes.Items.Count > 0)
                        cbTargetPathTypes.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // Wraps the failure with the class and method name so the constructor's catch can
                // show where filling the list failed.
                throw new Exception(string.Format(Resources.CommonControls_UnableSetValueInCombobox,
                                                 GetType().Name,
                                                 MethodBase.GetCurrentMethod()!.Name,
                                                 Properties.Resources.CommonControls_FileAttachment,
                                                 ex.Message));
            }
        }


        /// <summary>
        /// Initialize file attachment combobox
        /// </summary>
        private void InitializeFileAttachmentComboBox()
        {
            try
            {
                // The two options valid for every entity class come first; only files also get the
                // standard attachment option, so folders, items and change orders show two
                // entries.
                var strings = new List<string> { PublishToVaultFilesAttachmentsTypes.DoNotAttached.GetDescription(),
                                                 PublishToVaultFilesAttachmentsTypes.HiddenFile.GetDescription() };
                if (EntityClassId == EntityClassIds.File)
                {
                    strings.Add(PublishToVaultFilesAttachmentsTypes.StandardAttachment.GetDescription());
                }

                // The entries are the enum descriptions; the handler converts the selected text
                // back to the enum, so each description must map back uniquely.
                cbFileAttachment.Items.AddRange(strings.ToArray());

                if (cbFileAttachment.Items.Count > 0)
                    cbFileAttachment.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableSetValueInCombobox,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod()!.Name,
                                                  Properties.Resources.CommonControls_FileAttachment,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Initialize synchronization or item permission combobox
        /// </summary>
        private void InitializeChooseSynchronizationOrSetItemPermissionComboBox()
        {
            // Entries are added in a fixed order: index 0 is synchronization, so that mode is the
            // default until a saved value is restored.
            cbChooseSynchronizationOrSetItemPermission.Items.Add(SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision.GetDescription());
            cbChooseSynchronizationOrSetItemPermission.Items.Add(SynchronizationOrSetItemPermitionTypes.SetItemPermission.GetDescription());

            if (cbChooseSynchronizationOrSetItemPermission.Items.Count > 0)
                cbChooseSynchronizationOrSetItemPermission.SelectedIndex = 0;
        }

        /// <summary>
        /// Initialize item attachment combobox
        /// </summary>
        private void InitializeItemAttachmentComboBox()
        {
            try
            {
                // Enum.GetValues returns the values sorted by their underlying numbers, which sets
                // the order of the list and thus the default picked at index 0.
                foreach (PublishToVaultItemAttachmentsTypes attachmentType in Enum.GetValues(typeof(PublishToVaultItemAttachmentsTypes)))
                {
                    switch (attachmentType)
                    {
                        // Secondary and Tertiary are left out of the choices, so a saved value of
                        // either cannot be selected when values are restored.
                        case PublishToVaultItemAttachmentsTypes.Secondary:
                        case PublishToVaultItemAttachmentsTypes.Tertiary:
                            break;
                        default:
                            cbItemAttachment.Items.Add(attachmentType.GetDescription());
                            break;
                    }
                }
                if (cbItemAttachment.Items.Count > 0)
                    cbItemAttachment.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableSetValueInCombobox,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod()!.Name,
                                                  Properties.Resources.CommonControls_ItemAttachment,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Called on Load, after the chooser handler has already docked a child and sized the group
        /// box, so for files the shrink below is applied to that adjusted height.
        /// </summary>
        private void SetControlsByEntityId()
        {
            switch (EntityClassId)
            {
                case EntityClassIds.File:
                    // Files have no item attachment or transition detaching, so these groups are
                    // removed from the main layout rather than only hidden.
                    tlpMain.Controls.Remove(gbItemAttachment);
                    tlpMain.Controls.Remove(gbDetachAttachmentOnTransition);
                    // Shrinks the group box by the two rows that held the chooser label and combo;
                    // for example, rows of 25 and 30 take 55 pixels off. The float heights are
                    // truncated to int before subtracting.
                    gbSynchronizeLifecycleStatusAndRevisions.Height -= (int)tlpSynchronizePublishedFiles.RowStyles[0].Height
                                                                     + (int)tlpSynchronizePublishedFiles.RowStyles[1].Height;
                    tlpSynchronizePublishedFiles.Controls.Remove(lbChooseSynchronizationOrSetItemPermition);
                    tlpSynchronizePublishedFiles.Controls.Remove(cbChooseSynchronizationOrSetItemPermission);
                    // With their controls gone, AutoSize lets the two rows collapse to zero
                    // height, matching the amount subtracted above.
                    tlpSynchronizePublishedFiles.RowStyles[0].SizeType = SizeType.AutoSize;
                    tlpSynchronizePublishedFiles.RowStyles[1].SizeType = SizeType.AutoSize;
                    break;
                case EntityClassIds.Item:
                    gbSynchronizeLifecycleStatusAndRevisions.Text ??= "";
                    break;
                case EntityClassIds.Folder:
                case EntityClassIds.ChangeOrder:
                default:
                    break;
            }
        }

        /// <summary>
        /// Für den Fall, dass die Config temporär gesetzt sein sollte, wird diese wieder zurückgesetzt.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // If Config is null or not a publishing-into-Vault configuration, nothing is
                // restored and the controls keep their defaults.
                if (Config is PublishingIntoVaultSettingConfiguration config)
                {
                    if (cbTargetPathTypes?.Items != null && cbTargetPathTypes.Items.Count > 0)
                    {
                        // Combo entries are description strings, so the saved enum is selected
                        // through its description text.
                        cbTargetPathTypes.SelectedItem = config.PublishToVaultTargetPathType.GetDescription();
                    }
                    // Setting Text raises TextChanged when the value differs, which copies the
                    // path into TempConfig.
                    tbPathInVault.Text = config.PathInVault;
                    if (cbFileAttachment?.Items != null && cbFileAttachment.Items.Count > 0)
                    {
                        cbFileAttachment.SelectedItem = config.PublishToVaultFileAttachmentsType.GetDescription();
                    }
                    if (cbItemAttachment?.Items != null && cbItemAttachment.Items.Count > 0)
                    {
                        cbItemAttachment.SelectedItem = config.PublishToVaultItemAttachmentsType.GetDescription();
                    }
                    chbEnableDetachAttachmentOnTransition.Checked = config.EnableDetachAttachmentOnTransition;
                    tbDetachAttachmentOnTransition.Text = config.DetachAttachmentOnTransitions;
                    if (cbChooseSynchronizationOrSetItemPermission?.Items != null && cbChooseSynchronizationOrSetItemPermission.Items.Count > 0)
                    {
                        // An enabled item-security flag overrides the saved mode and selects the
                        // item permission entry; GetValues clears that flag whenever
                        // synchronization is chosen, so the two settings stay consistent when
                        // reloaded.
                        cbChooseSynchronizationOrSetItemPermission.SelectedItem = config.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems ? SynchronizationOrSetItemPermitionTypes.SetItemPermission.GetDescription()
                                                                                                                                                     : config.SynchronizationOrSetItemPermitionType.GetDescription();
                    }
                    chbEnableCopyProps.Checked = config.EnableCopyProperties;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod()!.Name, DisplayName, ex.Message),
                                             "",
                                             MessageBoxButtons.OK);
            }
        }

        #endregion Init Methods

        #region Interface Methods

        /// <summary>
        /// Get the values of all controls
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                // Pulls the current values of both child controls into TempConfig, whichever of
                // them is shown, so settings of the hidden one are kept too.
                if (SetItemPermissionsOnPublishedFileCtrl != null)
                {
                    TempConfig.SetItemPermissionsOnPublishedFile = (SetItemPermissionsOnPublishedFileConfiguration)SetItemPermissionsOnPublishedFileCtrl.GetValues();
                }
                if (SynchronizePublishedFilesCtrl != null)
                {
                    TempConfig.SynchronizePublishedFiles = (SynchronizePublishedFilesConfiguration)SynchronizePublishedFilesCtrl.GetValues();
                }
                // Choosing synchronization turns off item security, so the next
                // UpdateValuesBySaveConfig does not select the item permission mode again.
                if (SelectedSynchronizationOrSetItemPermitionTypes == SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision)
                {
                    TempConfig.SetItemPermissionsOnPublishedFile.EnableSecurityFilesOfItems = false;
                }
                // Returns the working copy itself, not a new object; later edits in this control
                // also change what the caller received.
                return TempConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod()!.Name, ex.Message));
            }
        }


        /// <summary>
        /// Validate values
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Starts each check with an empty result list so errors from an earlier run do not
                // remain.
                ResultItems.Clear();

                // Only the folder selection mode uses a typed path; other path types pass without
                // checks.
                if (TempConfig.PublishToVaultTargetPathType == PublishToVaultTargetPathTypes.FolderSelection)
                {
                    // Empty or whitespace-only paths are rejected before the prefix check, so a
                    // null path never reaches StartsWith.
                    if (String.IsNullOrWhiteSpace(TempConfig.PathInVault))
                    {
                        ResultItems.Add(new ResultItem(String.Format(Properties.Resources.ConfigurationLabel, DisplayName),
                                                       Properties.Resources.PublicationPathIsNotDefined,
                                                       Results.Error));
                    }
                    else if (!TempConfig.PathInVault.StartsWith("/") &&
                             !TempConfig.PathInVault.StartsWith("$"))
                    {
                        // A path must start with "$" or "/": "$/Designs" and "/Designs" pass,
                        // "Designs" is rejected.
                        ResultItems.Add(new ResultItem(String.Format(Properties.Resources.ConfigurationLabel, DisplayName),
                                                       "Path have to start with '$' or '/'!",
                                                       Results.Error));
                    }

                }
                // Valid when no result has a Result value above zero, so only entries of a higher
                // severity than zero block the configuration.
                return !ResultItems.Exists(ri => ri.Result > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod()!.Name, DisplayName, ex.Message));
            }
        }

        #endregion Interface Methods

        #region control Events

        /// <summary>
        /// This Method is called after the control is loaded.
        /// In this method it can be ensured that the combobox entries are loaded and
        /// not undesirable events takes an effect.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Enabled states are set here, after construction, so they reflect the restored
                // values rather than the index-0 defaults.
                SetControlsByPublishToVaultTargetPathType();
                SetDetachAttachmentOnTransitionControls();
                SetControlsByEntityId();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.LoadErrorOfControl, DisplayName, ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set Root path
        /// </summary>
        private void ButtonRootPath_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the dialog at the current path only when it starts with "$"; otherwise,
                // including "/Designs" or an empty path, it starts at "$/".
                string selectedPath = !String.IsNullOrWhiteSpace(TempConfig.PathInVault) && TempConfig.PathInVault.StartsWith("$") ?
                                            TempConfig.PathInVault :
                                            "$/";
                using VaultFolderSelectDialog dlg = new(VPCCore.Connection, selectedPath)
                {
                    FormIcon = IconManager.Configuration
                };
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // Writing the text box raises TextChanged, which stores the chosen folder in
                    // TempConfig.
                    tbPathInVault.Text = dlg.SelectedFolder.FullName;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishOutSettingControl_UnableSetRootPath, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set the path to publish into the vault
        /// </summary>
        private void TextPathInVault_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores every keystroke, so TempConfig always holds the visible path, valid or
                // not; checking happens only in ValidateValues.
                TempConfig.PathInVault = tbPathInVault.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format("", ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Hide or Show..by the selection of path mode.
        /// </summary>
        private void ComboBoxPathModeSetting_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A null selection, as while the list is empty, leaves TempConfig unchanged.
                if (cbTargetPathTypes.SelectedItem == null)
                {
                    return;
                }
                // Converts the description text back into the enum, then enables or disables the
                // path controls for the new mode.
                TempConfig.PublishToVaultTargetPathType = cbTargetPathTypes.SelectedItem.ToString().ToPublishToVaultTargetPathTypes();
                SetControlsByPublishToVaultTargetPathType();
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox(String.Format(""), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set FileAttachment settings
        /// </summary>
        private void ComboBoxFileAttachment_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbFileAttachment.SelectedItem == null)
                {
                    return;
                }
                // Converts the shown description back to the attachment enum and stores it in
                // TempConfig.
                TempConfig.PublishToVaultFileAttachmentsType = cbFileAttachment.SelectedItem.ToString().ToPublishToVaultFilesAttachmentsTypes();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile, ex.Message), "", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Enables the copy of properties and metadata from the original file to the published file,
        /// as well as vice versa when reconciled.
        /// </summary>
        private void CheckBoxEnableCopyProps_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stored immediately in TempConfig; Config is only changed by whoever takes the
                // GetValues result.
                TempConfig.EnableCopyProperties = chbEnableCopyProps.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForEnableCopyProperties, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set item attachment settings
        /// </summary>
        private void ComboBoxItemAttachment_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbItemAttachment.SelectedItem == null)
                {
                    return;
                }
                // Converts the description back to the item attachment enum and stores it in
                // TempConfig.
                TempConfig.PublishToVaultItemAttachmentsType = cbItemAttachment.SelectedItem.ToString().ToPublishToVaultItemAttachmentsTypes();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToItems, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set synchronization or item permission settings and show the matching control
        /// </summary>
        private void ComboBoxChooseSynchronizationOrSetItemPermition_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbChooseSynchronizationOrSetItemPermission.SelectedItem == null)
                {
                    return;
                }

                // The selection is kept both in a field, read by GetValues, and in TempConfig,
                // which is saved.
                SelectedSynchronizationOrSetItemPermitionTypes = cbChooseSynchronizationOrSetItemPermission.SelectedItem.ToString().ToSynchronizationOrSetItemPermitionTypes();
                TempConfig.SynchronizationOrSetItemPermitionType = SelectedSynchronizationOrSetItemPermitionTypes;

                if (SelectedConfigCtrl != null)
                {
                    // Removes the previously shown child so row 2 holds only one control; the
                    // removed child keeps its state and can be shown again.
                    tlpSynchronizePublishedFiles.Controls.Remove(SelectedConfigCtrl);
                }

                SelectedConfigCtrl = GetSettingControl(SelectedSynchronizationOrSetItemPermitionTypes);

                if (SelectedConfigCtrl != null)
                {
                    // Height is always the recorded base plus the new child's height, so switching
                    // does not add up: with a base of 120, a 200-pixel child gives 320, and
                    // switching to a 150-pixel child gives 270, not 470.
                    gbSynchronizeLifecycleStatusAndRevisions.Height = SynchronizeLifecycleStatusAndRevisionsGroupBoxHeight
                                                                        + SelectedConfigCtrl.Height
                                                                            ;

                    var ctrl = SelectedConfigCtrl;

                    // Fill docking with zero padding and margin makes the child take the whole
                    // cell in row 2 of the layout.
                    ctrl.Dock = DockStyle.Fill;
                    ctrl.Padding = new System.Windows.Forms.Padding(0);
                    ctrl.Margin = new System.Windows.Forms.Padding(0);

                    // Column 0, row 2 is the row the designer leaves free between the chooser
                    // combo in row 1 and the copy properties checkbox in row 3.
                    tlpSynchronizePublishedFiles.Controls.Add(ctrl, 0, 2);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Change of the security files of items checkbox; nothing to do.
        /// </summary>        
        private void CheckBoxEnableSecurityFilesOfItems_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enable or disable detaching attachments on transition.
        /// </summary>        
        private void CheckBoxEnableDetachAttachmentOnTransition_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Stores the flag and then enables or disables the transition text box and its
                // label to match.
                TempConfig.EnableDetachAttachmentOnTransition = chbEnableDetachAttachmentOnTransition.Checked;
                SetDetachAttachmentOnTransitionControls();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForEnableDetachAttachmentOnTransition, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Set the transitions on which attachments are detached.
        /// </summary>
        private void TextBoxDetachAttachmentOnTransition_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The transitions text is stored as typed, without parsing here.
                TempConfig.DetachAttachmentOnTransitions = tbDetachAttachmentOnTransition.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.PublishToVaultSettingControl_ErrorDuringChangeValueForSettingDetachAttachmentOnTransition, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion Control Events

        #region Methods

        /// <summary>
        /// Maps the chosen mode to one of the two child controls created in InitializeComponents;
        /// any other value yields null, and the caller then leaves row 2 empty.
        /// </summary>
        private BaseConfigControl GetSettingControl(SynchronizationOrSetItemPermitionTypes synchronizationOrSetItemPermitionType)
        {
            BaseConfigControl ctrl = null;
            try
            {
                switch (synchronizationOrSetItemPermitionType)
                {
                    case SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision:
                        ctrl = SynchronizePublishedFilesCtrl;
                        break;
                    case SynchronizationOrSetItemPermitionTypes.SetItemPermission:
                        ctrl = SetItemPermissionsOnPublishedFileCtrl;
                        break;
                    default:
                        break;
                }
                return ctrl!;
            }
            catch (Exception ex)
            {
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod()!.Name}:\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Method is checking which control have to show/hide.
        /// </summary>
        private void SetControlsByPublishToVaultTargetPathType()
        {
            // Path label, text box and browse button are disabled, not hidden, for every mode but
            // folder selection.
            bool enableControlls = TempConfig.PublishToVaultTargetPathType == PublishToVaultTargetPathTypes.FolderSelection;

            lbPathInVault.Enabled = enableControlls;
            tbPathInVault.Enabled = enableControlls;
            btnPathInVault.Enabled = enableControlls;
        }

        /// <summary>
        /// Method is checking which control have to show/hide.
        /// </summary>
        private void SetDetachAttachmentOnTransitionControls()
        {
            // Reads the checkbox, not TempConfig, so it can run on Load before any checkbox change
            // event.
            bool enableControlls = chbEnableDetachAttachmentOnTransition.Checked;

            lbDetachAttachmentOnTransition.Enabled = enableControlls;
            tbDetachAttachmentOnTransition.Enabled = enableControlls;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// config of the target publication
        /// </summary>
        private ITargetPublicationConfiguration Config { get; set; }

        /// <summary>
        /// local temporary configuration
        /// </summary>
        private PublishingIntoVaultSettingConfiguration TempConfig { get; set; }

        /// <summary>
        /// Child control currently docked in row 2 of the synchronization layout, or null before
        /// the first selection.
        /// </summary>
        private BaseConfigControl SelectedConfigCtrl { get; set; }

        /// <summary>
        /// Last mode chosen in the chooser combo; GetValues reads it to decide whether item
        /// security is cleared.
        /// </summary>
        private SynchronizationOrSetItemPermitionTypes SelectedSynchronizationOrSetItemPermitionTypes { get; set; }

        /// <summary>
        /// Created once from TempConfig's synchronization settings; its values are read back in
        /// GetValues.
        /// </summary>
        private SynchronizePublishedFilesControl SynchronizePublishedFilesCtrl { get; set; }

        /// <summary>
        /// Created once from TempConfig's item permission settings; its values are read back in
        /// GetValues.
        /// </summary>
        private SetItemPermissionsOnPublishedFileControl SetItemPermissionsOnPublishedFileCtrl { get; set; }

        /// <summary>
        /// Group box height taken before any child control was added, used as the base for
        /// resizing.
        /// </summary>
        private int SynchronizeLifecycleStatusAndRevisionsGroupBoxHeight { get; set; }

        #endregion Properties

        #region Component Designer generated code

        /// <summary>
        /// Designer container; disposed in Dispose only when it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from a finalizer,
            // and then lets the base class release the remaining resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: tlpMain holds path, file attachment, item attachment, transition
        /// detaching and synchronization groups in rows 0 to 4, and the synchronization layout
        /// holds the chooser label, chooser combo, the swapped child in row 2 and the copy
        /// properties checkbox in row 3. It also wires every change handler and the Load event.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishToVaultSettingControl));
            cbFileAttachment = new System.Windows.Forms.ComboBox();
            lbFileAttachment = new System.Windows.Forms.Label();
            gbItemAttachment = new System.Windows.Forms.GroupBox();
            cbItemAttachment = new System.Windows.Forms.ComboBox();
            chbEnableSecurityFilesOfItems = new System.Windows.Forms.CheckBox();
            lbItemAttachment = new System.Windows.Forms.Label();
            gbFileAttachment = new System.Windows.Forms.GroupBox();
            gbDetachAttachmentOnTransition = new System.Windows.Forms.GroupBox();
            tbDetachAttachmentOnTransition = new System.Windows.Forms.TextBox();
            lbDetachAttachmentOnTransition = new System.Windows.Forms.Label();
            chbEnableDetachAttachmentOnTransition = new System.Windows.Forms.CheckBox();
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            gbPath = new System.Windows.Forms.GroupBox();
            btnPathInVault = new System.Windows.Forms.Button();
            lbPathInVault = new System.Windows.Forms.Label();
            tbPathInVault = new System.Windows.Forms.TextBox();
            lbPathSetting = new System.Windows.Forms.Label();
            cbTargetPathTypes = new System.Windows.Forms.ComboBox();
            gbSynchronizeLifecycleStatusAndRevisions = new System.Windows.Forms.GroupBox();
            tlpSynchronizePublishedFiles = new System.Windows.Forms.TableLayoutPanel();
            cbChooseSynchronizationOrSetItemPermission = new System.Windows.Forms.ComboBox();
            lbChooseSynchronizationOrSetItemPermition = new System.Windows.Forms.Label();
            chbEnableCopyProps = new System.Windows.Forms.CheckBox();
            comboBox2 = new System.Windows.Forms.ComboBox();
            label2 = new System.Windows.Forms.Label();
            comboBox3 = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            checkBox2 = new System.Windows.Forms.CheckBox();
            checkBox3 = new System.Windows.Forms.CheckBox();
            gbItemAttachment.SuspendLayout();
            gbFileAttachment.SuspendLayout();
            gbDetachAttachmentOnTransition.SuspendLayout();
            tlpMain.SuspendLayout();
            gbPath.SuspendLayout();
            gbSynchronizeLifecycleStatusAndRevisions.SuspendLayout();
            tlpSynchronizePublishedFiles.SuspendLayout();
            SuspendLayout();
            // 
            // cbFileAttachment
            // 
            resources.ApplyResources(cbFileAttachment, "cbFileAttachment");
            cbFileAttachment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFileAttachment.FormattingEnabled = true;
            cbFileAttachment.Name = "cbFileAttachment";
            cbFileAttachment.SelectedIndexChanged += new System.EventHandler(ComboBoxFileAttachment_SelectedIndexChanged);
            // 
            // lbFileAttachment
            // 
            resources.ApplyResources(lbFileAttachment, "lbFileAttachment");
            lbFileAttachment.Name = "lbFileAttachment";
            // 
            // gbItemAttachment
            // 
            resources.ApplyResources(gbItemAttachment, "gbItemAttachment");
            gbItemAttachment.Controls.Add(cbItemAttachment);
            gbItemAttachment.Controls.Add(chbEnableSecurityFilesOfItems);
            gbItemAttachment.Controls.Add(lbItemAttachment);
            gbItemAttachment.Name = "gbItemAttachment";
            gbItemAttachment.TabStop = false;
            // 
            // cbItemAttachment
            // 
            resources.ApplyResources(cbItemAttachment, "cbItemAttachment");
            cbItemAttachment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbItemAttachment.FormattingEnabled = true;
            cbItemAttachment.Name = "cbItemAttachment";
            cbItemAttachment.SelectedIndexChanged += new System.EventHandler(ComboBoxItemAttachment_SelectedIndexChanged);
            // 
            // chbEnableSecurityFilesOfItems
            // 
            resources.ApplyResources(chbEnableSecurityFilesOfItems, "chbEnableSecurityFilesOfItems");
            chbEnableSecurityFilesOfItems.Name = "chbEnableSecurityFilesOfItems";
            chbEnableSecurityFilesOfItems.UseVisualStyleBackColor = true;
            chbEnableSecurityFilesOfItems.CheckedChanged += new System.EventHandler(CheckBoxEnableSecurityFilesOfItems_CheckedChanged);
            // 
            // lbItemAttachment
            // 
            resources.ApplyResources(lbItemAttachment, "lbItemAttachment");
            lbItemAttachment.Name = "lbItemAttachment";
            // 
            // gbFileAttachment
            // 
            resources.ApplyResources(gbFileAttachment, "gbFileAttachment");
            gbFileAttachment.Controls.Add(cbFileAttachment);
            gbFileAttachment.Controls.Add(lbFileAttachment);
            gbFileAttachment.Name = "gbFileAttachment";
            gbFileAttachment.TabStop = false;
            // 
            // gbDetachAttachmentOnTransition
            // 
            resources.ApplyResources(gbDetachAttachmentOnTransition, "gbDetachAttachmentOnTransition");
            gbDetachAttachmentOnTransition.Controls.Add(tbDetachAttachmentOnTransition);
            gbDetachAttachmentOnTransition.Controls.Add(lbDetachAttachmentOnTransition);
            gbDetachAttachmentOnTransition.Controls.Add(chbEnableDetachAttachmentOnTransition);
            gbDetachAttachmentOnTransition.Name = "gbDetachAttachmentOnTransition";
            gbDetachAttachmentOnTransition.TabStop = false;
            // 
            // tbDetachAttachmentOnTransition
            // 
            resources.ApplyResources(tbDetachAttachmentOnTransition, "tbDetachAttachmentOnTransition");
            tbDetachAttachmentOnTransition.Name = "tbDetachAttachmentOnTransition";
            tbDetachAttachmentOnTransition.TextChanged += new System.EventHandler(TextBoxDetachAttachmentOnTransition_TextChanged);
            // 
            // lbDetachAttachmentOnTransition
            // 
            resources.ApplyResources(lbDetachAttachmentOnTransition, "lbDetachAttachmentOnTransition");
            lbDetachAttachmentOnTransition.Name = "lbDetachAttachmentOnTransition";
            // 
            // chbEnableDetachAttachmentOnTransition
            // 
            resources.ApplyResources(chbEnableDetachAttachmentOnTransition, "chbEnableDetachAttachmentOnTransition");
            chbEnableDetachAttachmentOnTransition.Name = "chbEnableDetachAttachmentOnTransition";
            chbEnableDetachAttachmentOnTransition.UseVisualStyleBackColor = true;
            chbEnableDetachAttachmentOnTransition.CheckedChanged += new System.EventHandler(CheckBoxEnableDetachAttachmentOnTransition_CheckedChanged);
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbPath, 0, 0);
            tlpMain.Controls.Add(gbItemAttachment, 0, 2);
            tlpMain.Controls.Add(gbDetachAttachmentOnTransition, 0, 3);
            tlpMain.Controls.Add(gbFileAttachment, 0, 1);
            tlpMain.Controls.Add(gbSynchronizeLifecycleStatusAndRevisions, 0, 4);
            tlpMain.Name = "tlpMain";
            // 
            // gbPath
            // 
            resources.ApplyResources(gbPath, "gbPath");
            gbPath.Controls.Add(btnPathInVault);
            gbPath.Controls.Add(lbPathInVault);
            gbPath.Controls.Add(tbPathInVault);
            gbPath.Controls.Add(lbPathSetting);
            gbPath.Controls.Add(cbTargetPathTypes);
            gbPath.Name = "gbPath";
            gbPath.TabStop = false;
            // 
            // btnPathInVault
            // 
            resources.ApplyResources(btnPathInVault, "btnPathInVault");
            btnPathInVault.Name = "btnPathInVault";
            btnPathInVault.UseVisualStyleBackColor = true;
            btnPathInVault.Click += new System.EventHandler(ButtonRootPath_Click);
            // 
            // lbPathInVault
            // 
            resources.ApplyResources(lbPathInVault, "lbPathInVault");
            lbPathInVault.Name = "lbPathInVault";
            // 
            // tbPathInVault
            // 
            resources.ApplyResources(tbPathInVault, "tbPathInVault");
            tbPathInVault.Name = "tbPathInVault";
            tbPathInVault.TextChanged += new System.EventHandler(TextPathInVault_TextChanged);
            // 
            // lbPathSetting
            // 
            resources.ApplyResources(lbPathSetting, "lbPathSetting");
            lbPathSetting.Name = "lbPathSetting";
            // 
            // cbTargetPathTypes
            // 
            resources.ApplyResources(cbTargetPathTypes, "cbTargetPathTypes");
            cbTargetPathTypes.BackColor = System.Drawing.Color.White;
            cbTargetPathTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbTargetPathTypes.FormattingEnabled = true;
            cbTargetPathTypes.Name = "cbTargetPathTypes";
            cbTargetPathTypes.SelectedIndexChanged += new System.EventHandler(ComboBoxPathModeSetting_SelectedIndexChanged);
            // 
            // gbSynchronizeLifecycleStatusAndRevisions
            // 
            resources.ApplyResources(gbSynchronizeLifecycleStatusAndRevisions, "gbSynchronizeLifecycleStatusAndRevisions");
            gbSynchronizeLifecycleStatusAndRevisions.Controls.Add(tlpSynchronizePublishedFiles);
            gbSynchronizeLifecycleStatusAndRevisions.Name = "gbSynchronizeLifecycleStatusAndRevisions";
            gbSynchronizeLifecycleStatusAndRevisions.TabStop = false;
            // 
            // tlpSynchronizePublishedFiles
            // 
            resources.ApplyResources(tlpSynchronizePublishedFiles, "tlpSynchronizePublishedFiles");
            tlpSynchronizePublishedFiles.Controls.Add(cbChooseSynchronizationOrSetItemPermission, 0, 1);
            tlpSynchronizePublishedFiles.Controls.Add(lbChooseSynchronizationOrSetItemPermition, 0, 0);
            tlpSynchronizePublishedFiles.Controls.Add(chbEnableCopyProps, 0, 3);
            tlpSynchronizePublishedFiles.Name = "tlpSynchronizePublishedFiles";
            // 
            // cbChooseSynchronizationOrSetItemPermission
            // 
            resources.ApplyResources(cbChooseSynchronizationOrSetItemPermission, "cbChooseSynchronizationOrSetItemPermission");
            cbChooseSynchronizationOrSetItemPermission.BackColor = System.Drawing.Color.White;
            cbChooseSynchronizationOrSetItemPermission.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbChooseSynchronizationOrSetItemPermission.FormattingEnabled = true;
            cbChooseSynchronizationOrSetItemPermission.Name = "cbChooseSynchronizationOrSetItemPermission";
            cbChooseSynchronizationOrSetItemPermission.SelectedIndexChanged += new System.EventHandler(ComboBoxChooseSynchronizationOrSetItemPermition_SelectedIndexChanged);
            // 
            // lbChooseSynchronizationOrSetItemPermition
            // 
            resources.ApplyResources(lbChooseSynchronizationOrSetItemPermition, "lbChooseSynchronizationOrSetItemPermition");
            lbChooseSynchronizationOrSetItemPermition.Name = "lbChooseSynchronizationOrSetItemPermition";
            // 
            // chbEnableCopyProps
            // 
            resources.ApplyResources(chbEnableCopyProps, "chbEnableCopyProps");
            chbEnableCopyProps.Name = "chbEnableCopyProps";
            chbEnableCopyProps.UseVisualStyleBackColor = true;
            chbEnableCopyProps.CheckedChanged += new System.EventHandler(CheckBoxEnableCopyProps_CheckedChanged);
            // 
            // comboBox2
            // 
            resources.ApplyResources(comboBox2, "comboBox2");
            comboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox2.FormattingEnabled = true;
            comboBox2.Name = "comboBox2";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // comboBox3
            // 
            resources.ApplyResources(comboBox3, "comboBox3");
            comboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBox3.FormattingEnabled = true;
            comboBox3.Name = "comboBox3";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // checkBox2
            // 
            resources.ApplyResources(checkBox2, "checkBox2");
            checkBox2.Name = "checkBox2";
            checkBox2.UseVisualStyleBackColor = true;
            // 
            // checkBox3
            // 
            resources.ApplyResources(checkBox3, "checkBox3");
            checkBox3.Name = "checkBox3";
            checkBox3.UseVisualStyleBackColor = true;
            // 
            // PublishToVaultSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "PublishToVaultSettingControl";
            Load += new System.EventHandler(LoadControl);
            gbItemAttachment.ResumeLayout(false);
            gbItemAttachment.PerformLayout();
            gbFileAttachment.ResumeLayout(false);
            gbFileAttachment.PerformLayout();
            gbDetachAttachmentOnTransition.ResumeLayout(false);
            gbDetachAttachmentOnTransition.PerformLayout();
            tlpMain.ResumeLayout(false);
            gbPath.ResumeLayout(false);
            gbPath.PerformLayout();
            gbSynchronizeLifecycleStatusAndRevisions.ResumeLayout(false);
            tlpSynchronizePublishedFiles.ResumeLayout(false);
            tlpSynchronizePublishedFiles.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Designer fields referenced by the handlers above; the group boxes and layout panels are
        /// the ones removed or resized at load time.
        /// </summary>
        private System.Windows.Forms.GroupBox gbItemAttachment;
        private System.Windows.Forms.ComboBox cbFileAttachment;
        private System.Windows.Forms.Label lbFileAttachment;
        private System.Windows.Forms.GroupBox gbFileAttachment;
        private System.Windows.Forms.ComboBox cbItemAttachment;
        private System.Windows.Forms.Label lbItemAttachment;
        private System.Windows.Forms.GroupBox gbDetachAttachmentOnTransition;
        private System.Windows.Forms.CheckBox chbEnableDetachAttachmentOnTransition;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.TextBox tbDetachAttachmentOnTransition;
        private System.Windows.Forms.Label lbDetachAttachmentOnTransition;
        private System.Windows.Forms.GroupBox gbPath;
        private System.Windows.Forms.Button btnPathInVault;
        private System.Windows.Forms.Label lbPathInVault;
        private System.Windows.Forms.TextBox tbPathInVault;
        private System.Windows.Forms.Label lbPathSetting;
        private System.Windows.Forms.ComboBox cbTargetPathTypes;
        private System.Windows.Forms.GroupBox gbSynchronizeLifecycleStatusAndRevisions;
        private System.Windows.Forms.CheckBox chbEnableCopyProps;
        private System.Windows.Forms.CheckBox chbEnableSecurityFilesOfItems;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.TableLayoutPanel tlpSynchronizePublishedFiles;
        private System.Windows.Forms.ComboBox cbChooseSynchronizationOrSetItemPermission;
        private System.Windows.Forms.Label lbChooseSynchronizationOrSetItemPermition;

        #endregion Component Designer generated code
    }
}
