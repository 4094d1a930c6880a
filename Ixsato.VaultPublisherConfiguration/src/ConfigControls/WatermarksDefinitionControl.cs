/*
 * Hosts the watermark section of the publisher configuration: an enable checkbox, a watermark type
 * drop-down and, below them, one of two child setting controls, one for picture watermarks and one
 * for text watermarks. Both children are built once, from the edited configuration or from fresh
 * defaults, and they share the paper-format list held in Config. Each format change a child
 * reports is stored back into Config and pushed into whichever child is shown next. Picking a type
 * in the drop-down swaps the matching child into the third row of the layout. ValidateValues and
 * GetValues forward only to that child, and GetValues copies the checkbox state onto the returned
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Properties;
using Size = System.Drawing.Size;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    #region << WatermarksDefinitionControl >>
    /// <inheritdoc />
    public partial class WatermarksDefinitionControl : BaseConfigControl
    {       
        #region << Construction >>
        /// <inheritdoc />
        /// <summary>
        /// Constructor of user control 
        /// </summary>
        /// <param name="vpcCore"></param>
        /// <param name="config"></param>
        /// <param name="entityClassId"></param>
        /// <param name="editedConfiguration">Watermark configuration to edit</param>
        public WatermarksDefinitionControl(PublisherConfigurationCore vpcCore,
                                           WatermarkConfiguration config,
                                           EntityClassIds entityClassId,
                                           IWatermarkConfiguration editedConfiguration = null)
            : base(vpcCore)
        {
            // These three values must be stored before InitializeComponents runs, because the
            // child controls are created there from Config, EntityClassId and EditedConfiguration.
            Config             = config;
            EntityClassId      = entityClassId;
            EditedConfiguration = editedConfiguration;

            InitializeComponents();
            // This runs last so that the saved values overwrite the defaults InitializeComponents
            // sets (enabled, first drop-down type).
            UpdateValuesBySaveConfig();
        }

        /// <summary>
        /// Function initialize all controls
        /// </summary>
        private void InitializeComponents()
        {
            // Any failure here is only shown in a message box and not rethrown, so the control is
            // still constructed, possibly without child controls or drop-down items.
            try
            {
                InitializeComponent();

                DisplayName          = Resources.WatermarkSettingControl;
                BaseControl          = this;

                // create class for watermark configuration
                Config ??= new WatermarkConfiguration();

                // create setting control for watermark pictures
                WatermarkPictureSettingCtrl = new WatermarkPictureSettingControl(VPCCore,
                                                                                 EditedConfiguration as WatermarkPictureConfiguration ??
                                                                                 new WatermarkPictureConfiguration(),
                                                                                 Config.Formats)
                {
                    Padding = new Padding(0), Margin = new Padding(0)
                };

                // Both children report paper-format edits to the same handler, which keeps the
                // shared list in Config current.
                WatermarkPictureSettingCtrl.FormatsChanged += FormatsChanged;

                // create setting control for watermark texts
                WatermarkTextSettingCtrl = new WatermarkTextSettingControl(VPCCore,
                                                                           EditedConfiguration as WatermarkTextConfiguration ??
                                                                           new WatermarkTextConfiguration(),
                                                                           Config.Formats,
                                                                           EntityClassId)
                {
                    Padding = new Padding(0), Margin = new Padding(0)
                };

                WatermarkTextSettingCtrl.FormatsChanged += FormatsChanged;

                //add controls to list of controls
                ConfigurationControls = new List<IConfigControl>
                {
                    WatermarkPictureSettingCtrl,
                    WatermarkTextSettingCtrl
                };

                // When the value changes, setting the checkbox raises CheckedChanged, which copies
                // it into Enable; no child is selected yet, so only the type group's enabled state
                // is affected.
                chbEnable.Checked = true;

                // Filling the drop-down selects its first item, which raises SelectedIndexChanged
                // and shows the first type's setting control before any saved configuration is
                // applied.
                InitializeWatermarkTypesCombobox();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents,
                                                           DisplayName, ex.Message));
            }
        }

        private void InitializeWatermarkTypesCombobox()
        {
            try
            {
                // Without a core the drop-down stays empty, no child is shown and
                // SelectedWatermarkType keeps its default value.
                if (VPCCore == null) return;

                // The text of each item is later converted back to a WatermarkTypes value by
                // ToWatermarkTypes when the selection changes.
                cbWatermarkType.Items.AddRange(VPCCore.Utils.WatermarksTypes.ToArray());

                if (cbWatermarkType.Items.Count > 0)
                    cbWatermarkType.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // The exception is wrapped and rethrown so that InitializeComponents reports it in
                // its message box.
                throw new Exception(string.Format (Resources.UnableSetValueInWatermarkTypesCombobox,
                                                  GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
        }
        #endregion

        #region >> IConfigControl - Methods <<
        #region [+] UpdateValuesBySaveConfig() - Update value in controls by  Custom object (Datafile)
        /// <inheritdoc />
        /// <summary>
        /// Sets values from EditedConfiguration to controls in controls.
        /// </summary>
        public override sealed void UpdateValuesBySaveConfig()
        {
            try
            {
                // A new configuration (null) keeps the defaults from InitializeComponents: enabled
                // and the first drop-down type.
                if (EditedConfiguration == null)
                    return;

                // If the value differs, this raises CheckedChanged, which updates Enable and the
                // enabled state of the type group and the shown child.
                chbEnable.Checked                 = EditedConfiguration.Enable;
                // The type is assigned directly so that ValidateValues and GetValues see the saved
                // type even if setting SelectedItem below raises no SelectedIndexChanged, for
                // example when the first item, already selected, is the saved type.
                SelectedWatermarkType             = EditedConfiguration.WatermarkType;

                // The saved type is matched against the drop-down items by its GetDescription
                // text; a real change of selection swaps in the matching child control.
                cbWatermarkType.SelectedItem = EditedConfiguration.WatermarkType.GetDescription();
             }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, 
                                                           GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
            }
        }
        #endregion

        #region [+] ValidateValues() - Validates values in controls.
        /// <inheritdoc />
        public override sealed bool ValidateValues()
        {
            try
            {
                // The list is cleared first so that results from an earlier call, or from the
                // other watermark type, do not survive.
                ResultItems.Clear();

                switch (SelectedWatermarkType)
                {
                    case WatermarkTypes.Text:
                        WatermarkTextSettingCtrl.ValidateValues();
                        ResultItems.AddRange(WatermarkTextSettingCtrl.ResultItems);
                        break;
                    case WatermarkTypes.Picture:
                        WatermarkPictureSettingCtrl.ValidateValues();
                        ResultItems.AddRange(WatermarkPictureSettingCtrl.ResultItems);
                        break;
                    // With no type selected nothing is validated, so the method returns true.
                    case WatermarkTypes.NA:
                    default:
                        break;
                }

                // Any item with a Result above zero marks the values as invalid; an empty list
                // counts as valid.
                return !ResultItems.Exists(ri => ri.Result > 0);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues,
                                                  GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
            }
        }
        #endregion

        #region [+] GetControlSize() - Returns the size of the controls for local window resizing.
        /// <inheritdoc />
        public override sealed Size GetControlSize()
        {
            // The size is fixed and does not depend on which child is shown.
            return new Size(600, 640);
        }
        #endregion

        #region [+] GetValues() - Gets values of controls.
        /// <inheritdoc />
        public override sealed object GetValues()
        {
            try
            {
                IWatermarkConfiguration retVal = null;
                switch (SelectedWatermarkType)
                {
                    case WatermarkTypes.Text:
                        retVal = WatermarkTextSettingCtrl.GetValues() as IWatermarkConfiguration;
                        break;
                    case WatermarkTypes.Picture:
                        retVal = WatermarkPictureSettingCtrl.GetValues() as IWatermarkConfiguration;
                        break;
                    case WatermarkTypes.NA:
                    default:
                        // Unlike in ValidateValues, a missing type is an error here; the catch
                        // below wraps it into an Exception that carries only its message.
                        throw new ArgumentOutOfRangeException();
                }

                // A child whose GetValues does not return an IWatermarkConfiguration yields null.
                // Otherwise the checkbox state, mirrored in Enable, overrides whatever Enable
                // value the child returned.
                if (retVal != null)
                    retVal.Enable = Enable;

                return retVal;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, 
                                                  DisplayName, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
        } 
        #endregion
        #endregion

        #region >> Local properties <<
        /// <summary>
        ///  Watermark configuration
        /// </summary>
        private WatermarkConfiguration Config { get; set; }

        /// <summary>
        /// Value indicates whether the watermark is enabled.
        /// </summary>
        private bool Enable { get; set; }

        /// <summary>
        /// Configurator of watermark pictures
        /// </summary>
        private WatermarkPictureSettingControl WatermarkPictureSettingCtrl { get; set; }

        /// <summary>
        /// Configurator of watermark texts
        /// </summary>
        private WatermarkTextSettingControl WatermarkTextSettingCtrl { get; set; }

        /// <summary>
        /// List of all controls for configuration of watermarks
        /// </summary>
        private List<IConfigControl> ConfigurationControls { get; set; }

        /// <summary>
        /// The control of selected watermark type
        /// </summary>
        private BaseConfigControl SelectedWatermarkSettingCtrl { get; set; }

        /// <summary>
        ///  Selected watermark type
        /// </summary>
        private WatermarkTypes SelectedWatermarkType { get; set; }

        /// <summary>
        /// Watermark settings
        /// </summary>
        private IWatermarkConfiguration EditedConfiguration { get; set; }
        #endregion

        #region >> UserControl - UI events <<
        #region [+] LoadControl(sender, e) - The event loads the user control and localizes the texts
        /// <summary>
        /// The event loads the user control and localizes the texts
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Errors from setting the tooltips, including a missing VPCCore, are shown in a
                // message box rather than rethrown.
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.LoadErrorOfControl, DisplayName, ex.Message),
                                             DisplayName);
            }
        }
        #endregion

        #region [+] CheckBoxEnable_CheckedChanged(sender, e) - Enable/disable watermark configuration
        /// <summary>
        /// Enable/disable watermark configuration
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Enable mirrors the checkbox, and GetValues writes it onto the returned
                // configuration.
                Enable = chbEnable.Checked;

                SetWatermarkControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, chbEnable.Text, ex.Message));
            }
        }
        #endregion

        #region [+] ComboBoxWatermarkType_SelectedIndexChanged(sender, e) - Change watermark type
        /// <summary>
        /// Change watermark type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ComboBoxWatermarkType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedIndex is -1 when the selection is cleared; nothing changes then and the
                // shown child stays in place.
                if (cbWatermarkType.SelectedIndex < 0)
                    return;

                // The previous child is removed before the new one is added, so the third row
                // holds at most one child; the children themselves are kept and reused, not
                // disposed.
                SelectedWatermarkType = cbWatermarkType.SelectedItem.ToString().ToWatermarkTypes();

                // in case the control exists, remove it from the form
                if (SelectedWatermarkSettingCtrl != null)
                    tlpMain.Controls.Remove(SelectedWatermarkSettingCtrl);

                // gets a control for the form
                SelectedWatermarkSettingCtrl = GetWatermarkSettingControl(SelectedWatermarkType);

                // add a control to the form
                if (SelectedWatermarkSettingCtrl != null)
                {
                    Control rsc = SelectedWatermarkSettingCtrl;
                    rsc.Dock = DockStyle.Fill;
                    // Column 0, row 2 lies below the enable group (row 0) and the type group (row
                    // 1); Dock Fill makes the child fill the whole cell.
                    tlpMain.Controls.Add(rsc, 0, 2);
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbWatermarkType.Text, ex.Message));
            }
        }
        #endregion

        #region [+] FormatsChanged(sender, e) - Edit change of the list of paper formats
        /// <summary>
        /// Edit change of the list of paper formats
        /// </summary>
        /// <param name="sender">Control that called the event</param>
        /// <param name="e">Other parameters</param>
        private void FormatsChanged(object sender, EventArgs e)
        {
            // Only a List<PaperFormat> sender is accepted; that list becomes the shared format
            // list and reaches the other child the next time it is selected.
            if (sender is List<PaperFormat> paperFormats)
                Config.Formats = paperFormats;
        }
        #endregion
        #endregion

        #region >> Private methods  <<
        #region [-] GetWatermarkSettingControl(selectedWatermarkType) - Gets control for watermark type
        /// <summary>
        /// Gets control for watermark type
        /// </summary>
        /// <param name="selectedWatermarkType">Type of watermark</param>
        /// <returns></returns>
        private BaseConfigControl GetWatermarkSettingControl(WatermarkTypes selectedWatermarkType)
        {
            // For any type other than Text or Picture this stays null, so the caller leaves the
            // third row empty.
            BaseConfigControl retVal = null;

            try
            {
                switch (selectedWatermarkType)
                {
                    case WatermarkTypes.Text:
                        // The latest shared formats are pushed in first, so that format edits made
                        // in the other child appear here.
                        WatermarkTextSettingCtrl.UpdateFormats(Config.Formats);
                        retVal = WatermarkTextSettingCtrl;
                        break;
                    case WatermarkTypes.Picture:
                        WatermarkPictureSettingCtrl.UpdateFormats(Config.Formats);
                        retVal = WatermarkPictureSettingCtrl;
                        break;
                }

                return retVal;
            }
            catch (Exception exception)
            {
                throw new Exception($"{GetType().Name}/{System.Reflection.MethodBase.GetCurrentMethod()?.Name}:\r\n{exception.Message}");
            }
        }
        #endregion
        #region [-] SetTextInControl() - Localized texts in control
        /// <summary>
        /// Localized texts in control
        /// </summary>
        private void SetTextInControl()
        {
            try
            {
                // A null VPCCore fails here and ends in the wrapped exception below, which
                // LoadControl shows in a message box.
                VPCCore.ToolTips.SetToolTip(chbEnable, Resources.EnablingWatermarkConfiguration);
                VPCCore.ToolTips.SetToolTip(cbWatermarkType, Resources.SelectOneTypeForWatermark);
           }
            catch (Exception exception)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe,
                                                  GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, DisplayName, exception.Message));
            }
        }
        #endregion
        #region [-] SetWatermarkControl() - Change status of watermark configuration
        /// <summary>
        /// Change status of watermark configuration
        /// </summary>
        private void SetWatermarkControl()
        {
            // The type group and the shown child follow the checkbox; while it is cleared, the
            // drop-down is disabled, so the user cannot swap the shown child.
            gbWatermarkType.Enabled = chbEnable.Checked;

            if (SelectedWatermarkSettingCtrl != null)
                SelectedWatermarkSettingCtrl.Enabled = gbWatermarkType.Enabled = chbEnable.Checked;
        }
        #endregion
        #endregion
    }
    #endregion
}
