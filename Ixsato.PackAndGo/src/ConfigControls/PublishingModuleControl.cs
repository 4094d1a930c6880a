/*
 * A WinForms user control that edits one PublishingModule object: a check box turns publishing for
 * the module on or off, a drop-down picks a publishing direction from the module's direction
 * types, and one generated check box per module setting toggles that setting. The constructor
 * builds the designer layout, fills the drop-down, adds the setting check boxes and sets the group
 * title. It then enables or disables the inner controls from EnablePublishingModule, which starts
 * false. The handlers write each change straight into the shared PublishingModule and raise
 * ConfigChanged so a host can react. EnablePublishingModule and SelectedPublishingDirectionType
 * mirror the module state and decide which controls can be used.
 */
using Ixsato.PackAndGo;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Enums;
using Messages = Ixsato.VaultPublisherConfiguration.Messages;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Ixsato.PackAndGo.ConfigControls
{
    public partial class PublishingModuleControl : UserControl
    {
        #region public members
        public delegate void ConfigurationChangedEventHandler(object sender, EventArgs e);
        public event ConfigurationChangedEventHandler ConfigChanged;
        #endregion

        #region private fields
        #endregion

        #region constructors
        internal PublishingModuleControl(PublishingModule publishingModule)
        {
            PubModule = publishingModule;
            // Any exception from building the controls is caught inside and shown in a message
            // box, so the constructor does not throw, but the control may be only partly filled.
            InitializeComponents();
            SetControlsByCheckedPublishingModule();
        }
        #endregion

        #region private methods
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();
                InitializePreferSourceDataCombobox();
                InitializeControlsByPublishingModuleSetting();
                SetControlsTexts();
            }
            catch (Exception ex)
            {
                // The message combines the type name, the method name and the error text through a
                // resource format; the module's description is added only when a module is
                // present.
                string message = string.Format(Resources.InitializeErrorInPublishingModuleControl, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message);
                if (PubModule != null)
                {
                    message += string.Format(Resources.For, PubModule.PublishModuleType.GetDescription());
                }
                message += $".\r\n{ex.Message}";
                Messages.ShowErrorMessageBox(message);
            }
        }

        private void InitializeControlsByPublishingModuleSetting()
        {
            // Captured by the lambda below so each setting check box lands in the next row of
            // column 0.
            int rowIndex = 0;

            try
            {
                if (PubModule is null || PubModule.PublishingModuleSettings.Any() == false) return;

                tlpConfigs.RowCount = PubModule.PublishingModuleSettings.Count;

                PubModule.PublishingModuleSettings.ForEach((pms) =>
                {
                    CheckBox tempCheckBox = new CheckBox()
                    {
                        Text = pms.ToString(),
                        AutoSize = true,
                        Tag = pms
                    };
                    // The handler is attached before Checked is set. A setting that is already
                    // enabled therefore fires it, which writes the same value back and raises
                    // ConfigChanged during construction.
                    tempCheckBox.CheckedChanged += CheckBoxPublishingModuleSettings_CheckedChanged;
                    tempCheckBox.Checked = pms.EnableForPublishing;

                    //Add tooltip
                    PubModule.VPCCore.ToolTips.SetToolTip(tempCheckBox, pms.ToString());

                    tlpConfigs.Controls.Add(tempCheckBox, column: 0, row: rowIndex);
                    tlpConfigs.RowCount++;
                    tlpConfigs.RowStyles.Add(new RowStyle());

                    rowIndex++;
                });
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new exception, which InitializeComponents catches and
                // shows.
                throw new Exception(string.Format(Resources.InitializingControlsByPublishingModuleSettingError, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }

        }

        private void InitializePreferSourceDataCombobox()
        {
            // With no module or no direction types the drop-down stays empty, and
            // SelectedPublishingDirectionType is never set here.
            if (PubModule is null || PubModule.DirectionTypes.Any() == false) return;

            PubModule.DirectionTypes.ForEach((pm) =>
            {
                cbPreferSourceData.Items.Add(pm.GetDescription());
            });

            if (cbPreferSourceData.Items.Count > 0)
            {
                // Selecting the first item fires SelectedIndexChanged during construction, so the
                // module's SelectedPublishingDirectionType is set to that first direction.
                cbPreferSourceData.SelectedIndex = 0;
            }
        }

        private void CheckBoxEnablePublishingModule_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is stored first because both Set methods below read it. The first
                // method enables the settings panel whenever the module is enabled, and the second
                // then narrows that by the chosen direction.
                EnablePublishingModule = chbEnablePublishingModule.Checked;
                PubModule.EnablePublishing = EnablePublishingModule;
                SetControlsByCheckedPublishingModule();
                SetControlsByChangeDirectionType();
                ConfigChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"Error during change value for 'Enable publishing module'.\r\n{ex.Message}");
            }
        }

        private void ComboBoxPreferSourceData_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The value resets to Undefined first, so a cleared selection disables the
                // settings panel.
                SelectedPublishingDirectionType = PublishingTargetTypes.Undefined;

                if (cbPreferSourceData.SelectedItem != null)
                {
                    // Maps the displayed description back to the enum, reversing the
                    // GetDescription call that filled the list.
                    SelectedPublishingDirectionType = cbPreferSourceData.SelectedItem.ToString().ToPublishingTargetTypeByDescription();
                }

                PubModule.SelectedPublishingDirectionType = SelectedPublishingDirectionType;
                SetControlsByChangeDirectionType();
                ConfigChanged?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"Error during change value for 'Enable publishing module'.\r\n{ex.Message}");
            }
        }

        private void CheckBoxPublishingModuleSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // A sender that is not a CheckBox becomes null and is ignored, as is a check box
                // whose Tag holds no setting.
                CheckBox tempCheckBox = sender as CheckBox;

                if (tempCheckBox != null)
                {
                    if (tempCheckBox.Tag is PublishingModuleSetting tempPs)
                    {
                        tempPs.EnableForPublishing = tempCheckBox.Checked;
                        ConfigChanged?.Invoke(this, e);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox($"Error during change value for 'Enable publishing configurtion'.\r\n{ex.Message}");
            }
        }

        private void SetControlsByCheckedPublishingModule()
        {
            cbPreferSourceData.Enabled = EnablePublishingModule;
            tlpConfigs.Enabled = EnablePublishingModule;
        }

        private void SetControlsByChangeDirectionType()
        {
            // While the module is disabled, the panel keeps the state set by
            // SetControlsByCheckedPublishingModule.
            if (EnablePublishingModule == false) return;

            // An Undefined direction disables the whole panel; otherwise each check box is judged
            // on its own below.
            tlpConfigs.Enabled = SelectedPublishingDirectionType != PublishingTargetTypes.Undefined;

            if (tlpConfigs.Controls.Count <= 0) return;

            for (int i = 0; i < tlpConfigs.Controls.Count; i++)
            {
                if (tlpConfigs.Controls[i] is CheckBox tempCheckBox)
                {
                    if (tempCheckBox.Tag is not PublishingModuleSetting tempPms) continue;
                    // A setting check box can be toggled only when its setting's
                    // IsPublishingDirectionFromVault returns true for the selected direction. Its
                    // Checked value is left unchanged either way.
                    tempCheckBox.Enabled = tempPms.IsPublishingDirectionFromVault(SelectedPublishingDirectionType);
                }
            }
        }

        /// <summary>
        /// Set control Texts
        /// </summary>
        private void SetControlsTexts()
        {
            try
            {
                // Without a module, or with an Undefined module type, the group box keeps its text
                // from the designer resources.
                if (PubModule != null && PubModule.PublishModuleType != PublishModuleTypes.Undefined)
                {
                    gbPublishingModule.Text = DisplayName;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextInControlForPublishingModule, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        #endregion

        #region internal properties
        internal PublishingModule PubModule { get; }
        internal bool EnablePublishingModule { get; private set; }
        internal PublishingTargetTypes SelectedPublishingDirectionType { get; private set; }
        /// <summary>
        /// This is null when no module is present.
        /// </summary>
        internal string DisplayName => PubModule?.PublishModuleType.GetDescription();
        #endregion
    }
}
