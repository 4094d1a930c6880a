/*
 * Lets the user pick a publishing target type and shows the settings control for that target under
 * the choices, then builds the saved configuration from it. The constructor stores the
 * configuration and module type, creates both child setting controls and fills the combo box, then
 * applies the saved values. Changing the combo selection swaps which child control sits in the
 * layout. The checkbox enables or disables that child. GetValues and ValidateValues pass the work
 * to the child that matches SelectedPublishingTargetType, and GetValues then adds the checkbox
 * state to the result.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class PublishingTargetsDefinitionControl : BaseConfigControl
    {
        /// <summary>
        /// Construktor
        /// </summary>
        public PublishingTargetsDefinitionControl(PublisherConfigurationCore vpcCore, ITargetPublicationConfiguration config
            , EntityClassIds entityClassId, PublishModuleTypes publishModuleType) : base(vpcCore)
        {
            // Config must be set before InitializeComponents, because both child controls are
            // built from it there.
            Config = config;

            EntityClassId = entityClassId;
            PublishModuleType = publishModuleType;

            // Order matters: filling the combo selects its first item and places a default child
            // control, and only afterwards does UpdateValuesBySaveConfig switch to the saved
            // target type.
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        /// <summary>
        ///  Configuration from INI file (used in Selected control) 
        /// </summary>
        private ITargetPublicationConfiguration Config { get; set; }

        /// <summary>
        /// Both child controls are created once and kept. Switching targets only adds or removes
        /// them from the layout, so values entered in one survive a switch to the other and back.
        /// </summary>
        internal PublishOutSettingControl PublishingOutSettingCtrl { get; set; }
        private PublishToVaultSettingControl PublishingIntoVaultSettingCtrl { get; set; }

        private List<IConfigControl> ConfigurationControls { get; set; }

        /// <summary>
        /// The child currently hosted in row 2 of tlpMain. It stays null until a selection maps to
        /// a child control.
        /// </summary>
        internal BaseConfigControl SelectedPublishingTargetSettingCtrl { get; set; }

        private PublishingTargetTypes SelectedPublishingTargetType { get; set; }
        private PublishModuleTypes PublishModuleType { get; set; }

        #region "protected methods"
        /// <summary>
        ///  Initialize Control
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                // Must run first: it creates the combo box and wires its SelectedIndexChanged
                // handler, which later steps rely on.
                InitializeComponent();

                //---------------------------------------
                DisplayName = Properties.Resources.PublishingTargetsSettingControl;
                BaseControl = this;
                PublishingOutSettingCtrl = new PublishOutSettingControl(VPCCore, Config);
                PublishingIntoVaultSettingCtrl = new PublishToVaultSettingControl(VPCCore, Config, EntityClassId);

                //---------------------------------------
                PublishingOutSettingCtrl.Visible = PublishModuleType != PublishModuleTypes.UpdateVisualization;

                ConfigurationControls = new List<IConfigControl> { PublishingOutSettingCtrl, PublishingIntoVaultSettingCtrl };

                // Selecting the first item here fires
                // ComboBoxPublishingTargetsType_SelectedIndexChanged, which hosts the matching
                // child control.
                InitializePublishingTargetsTypesCombobox();
            }
            catch (Exception ex)
            {
                // The error is shown rather than rethrown, so the constructor still goes on to
                // UpdateValuesBySaveConfig.
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources
                    .CommonControls_InitializeComponents, DisplayName, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Initialize Watermark Types Combobox
        /// </summary>
        private void InitializePublishingTargetsTypesCombobox()
        {
#pragma warning disable CS8604 // Possible null reference argument.
            try
            {
                // Without a core the combo stays empty, no item is selected and no child control
                // is hosted.
                if (VPCCore == null) return;

                // The combo holds description strings, not enum values, and selections are mapped
                // back with ToPublishingTargetTypeByDescription. Four module types get only
                // out-from-vault, UpdateVisualization gets only into-vault, and any other type
                // gets the full list from VPCCore.Utils.
                switch (PublishModuleType)
                {
                    case PublishModuleTypes.Eplan:
                    case PublishModuleTypes.CopyNativeFiles:
                    case PublishModuleTypes.PublishingThumbnail:
                    case PublishModuleTypes.PublishingVisualization:
                        cbPublishingTargetsType.Items.Add(PublishingTargetTypes.PublishingOutFromVault.GetDescription());
                        break;
                    case PublishModuleTypes.UpdateVisualization:
                        cbPublishingTargetsType.Items.Add(PublishingTargetTypes.PublishingIntoVault.GetDescription());
                        break;
                    default:
                        cbPublishingTargetsType.Items.AddRange(VPCCore.Utils.PublishingTargetsTypes.ToArray());
                        break;
                }

                // Setting the index fires SelectedIndexChanged, which places the first target's
                // child control.
                if (cbPublishingTargetsType.Items.Count > 0) cbPublishingTargetsType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // This rethrow is caught in InitializeComponents and shown to the user there.
                throw new Exception(String.Format(
                    Properties.Resources.UnableSetValueInWatermarkTypesCombobox, this.GetType().Name,
                    MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
#pragma warning restore CS8604 // Possible null reference argument.
        }

        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // With no saved configuration, the default first-item selection from
                // initialization is kept.
                if (Config == null) return;

                //---------------------------------------
                cbPublishingTargetsType.SelectedItem = Config.PublishingTargetType.GetDescription();
                // Assigning SelectedItem fires the change handler only if the selection actually
                // changes. This explicit mapping also keeps SelectedPublishingTargetType right
                // when the saved type was already selected.
                if (cbPublishingTargetsType.SelectedIndex >= 0)
                    SelectedPublishingTargetType =
                        Extensions.ToPublishingTargetTypeByDescription(cbPublishingTargetsType.SelectedItem.ToString());
                // Setting Checked fires CheckedChanged, which enables or disables the currently
                // hosted child.
                chbUseParameterTargetFileName.Checked = Config.UseParameterTargetFileName;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources
                        .CommonControls_UpdateValuesBySaveConfig,
                    this.GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message), "",
                    MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Get value from control
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                ITargetPublicationConfiguration? config = null;

                // Only the child for the current target type is asked for values, so settings held
                // in the other child are left out.
                switch (SelectedPublishingTargetType)
                {
                    case PublishingTargetTypes.PublishingOutFromVault:
                        // If the child's result is not an ITargetPublicationConfiguration, config
                        // is null and the next assignment throws, which ends in the wrapped
                        // exception below.
                        config = PublishingOutSettingCtrl.GetValues() as ITargetPublicationConfiguration;
                        break;

                    case PublishingTargetTypes.PublishingIntoVault:
                        config = PublishingIntoVaultSettingCtrl.GetValues() as ITargetPublicationConfiguration;
                        break;

                    case PublishingTargetTypes.NA:
                    default:
                        // NA or any unlisted type has no child control to read from, so no
                        // configuration can be built.
                        throw new ArgumentOutOfRangeException();
                }

                // The checkbox value is written onto whichever configuration the child produced.
                config.UseParameterTargetFileName = chbUseParameterTargetFileName.Checked;

                return config;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(
                    Properties.Resources
                        .CommonControls_UnableGetValues, DisplayName, this.GetType().Name,
                    MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
        }

        /// <summary>
        /// Load Control
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Tooltips are set on Load instead of in the constructor; any failure is shown in
                // a message box.
                SetTextInControl();
            }

            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(String.Format(Properties.Resources.LoadErrorOfControl, DisplayName,
                    ex.Message), DisplayName, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Change value in Publishing target
        /// </summary>
        private void ComboBoxPublishingTargetsType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The index is -1 when the selection is cleared, and then there is nothing to map.
                if (cbPublishingTargetsType.SelectedIndex < 0) return;

                SelectedPublishingTargetType =
                    Extensions.ToPublishingTargetTypeByDescription(cbPublishingTargetsType.SelectedItem.ToString());

                // The previous child is removed first, so row 2 never holds two setting controls.
                if (SelectedPublishingTargetSettingCtrl != null)
                    tlpMain.Controls.Remove(SelectedPublishingTargetSettingCtrl);

                // GetSettingControl returns null for NA, and then no child is added.
                SelectedPublishingTargetSettingCtrl = GetSettingControl(SelectedPublishingTargetType);

                if (SelectedPublishingTargetSettingCtrl != null)
                {
                    SelectedPublishingTargetSettingCtrl.Dock = DockStyle.Fill;

                    SelectedPublishingTargetSettingCtrl.Padding = new Padding(0);
                    SelectedPublishingTargetSettingCtrl.Margin = new Padding(0);
                    // A newly hosted child takes its enabled state from the current checkbox
                    // value.
                    SelectedPublishingTargetSettingCtrl.Enabled = !chbUseParameterTargetFileName.Checked;

                    // Column 0, row 2, below the two group boxes in rows 0 and 1.
                    tlpMain.Controls.Add(SelectedPublishingTargetSettingCtrl, 0, 2);
                }

                // The parameter-file-name option applies only to publishing out from the vault.
                gbUseParameterTargetFileName.Visible =
                    SelectedPublishingTargetType == PublishingTargetTypes.PublishingOutFromVault;

                // Unchecking here fires CheckedChanged, which re-enables the new child, and it
                // makes GetValues store false for other targets.
                if (SelectedPublishingTargetType != PublishingTargetTypes.PublishingOutFromVault)
                    chbUseParameterTargetFileName.Checked = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"Error during change value in 'Publishing Target type'.{ex.Message}", "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Using Publishing targettype and use Parameter target filename with filepath
        /// </summary>
        private void chbUseParameterTargerFileName_CheckedChanged(object sender, EventArgs e)
        {
            // Checked disables the hosted child control; unchecked enables it again.
            SelectedPublishingTargetSettingCtrl.Enabled = !chbUseParameterTargetFileName.Checked;
        }
        #endregion


        #region "private methods"

        /// <summary>
        /// Returned Control of selected index in combobox Publishing targets type
        /// </summary>
        private BaseConfigControl GetSettingControl(PublishingTargetTypes publishingTargetTypes)
        {
            // Any type without a case, such as NA, returns null.
            BaseConfigControl baseConfigControl = null;
            try
            {
                switch (publishingTargetTypes)
                {
                    case PublishingTargetTypes.PublishingOutFromVault:
                        baseConfigControl = PublishingOutSettingCtrl;
                        break;

                    case PublishingTargetTypes.PublishingIntoVault:
                        baseConfigControl = PublishingIntoVaultSettingCtrl;
                        break;
                }

                return baseConfigControl;
            }
            catch (Exception ex)
            {
                throw new Exception($"{this.GetType().Name}/{MethodBase.GetCurrentMethod()?.Name}:\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Set texts in the control
        /// </summary>
        private void SetTextInControl()
        {
            try
            {
                // Tooltips
                VPCCore.ToolTips.SetToolTip(cbPublishingTargetsType,
                    Properties.Resources.SelectOneTypeForPublishingTargetType);
            }
#pragma warning disable CS8604 // Possible null reference argument.
            catch (Exception ex)
            {
                throw new Exception(String.Format(Properties.Resources.ErrorWhileSettingTextsInThe
                    , this.GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
            }
#pragma warning restore CS8604 // Possible null reference argument.
        }

        /// <summary>
        /// Validate values
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Cleared first so results do not pile up over repeated validations.
                ResultItems.Clear();

                switch (SelectedPublishingTargetType)
                {
                    case PublishingTargetTypes.PublishingOutFromVault:
                        // Each child validates itself and fills its own ResultItems, which are
                        // then copied here.
                        PublishingOutSettingCtrl.ValidateValues();
                        ResultItems.AddRange(PublishingOutSettingCtrl.ResultItems);
                        break;

                    case PublishingTargetTypes.PublishingIntoVault:
                        PublishingIntoVaultSettingCtrl.ValidateValues();
                        ResultItems.AddRange(PublishingIntoVaultSettingCtrl.ResultItems);
                        break;

                    case PublishingTargetTypes.NA:
                        break;
                }

                // Valid only when no item has a Result greater than Success. For example, an empty
                // list from NA, or a list of only Success items, returns true.
                return ResultItems.Exists(ri => ri.Result > Enums.Result.Success) == false;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format(
                    Properties.Resources
                        .CommonControls_UnableValidateValues, this.GetType().Name, MethodBase.GetCurrentMethod()?.Name,
                    DisplayName, ex.Message));
            }
        }
        #endregion
    }
}
