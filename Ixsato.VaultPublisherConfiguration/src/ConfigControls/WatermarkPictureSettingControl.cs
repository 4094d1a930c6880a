/*
 * Edits a watermark picture configuration by cloning the saved settings into a working copy and
 * sending every control change into that copy through event handlers. During construction the
 * three lookup combos are filled from the core's utility lists. The saved values are then pushed
 * into the controls, and the controls write them into the working copy. Format choices come from a
 * PaperFormat list that the format editor dialog or UpdateFormats can replace, and FormatsChanged
 * announces a list edited in the dialog. GetValues hands the working copy back, and ValidateValues
 * accepts any state.
 */
namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    using Ixsato.VaultPublisherConfiguration.CentralConfig;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Forms;
    using Ixsato.VaultPublisherConfiguration.Properties;

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// A settings panel for a watermark picture. It covers the picture source and file, its
    /// placement (preset or X/Y/rotation), an optional single paper format, and how the picture is
    /// adjusted.
    /// </summary>
    public class WatermarkPictureSettingControl : BaseConfigControl
    {
        #region Constructor
        /// <summary>
        /// config may be null, in which case a new configuration is created. formats fills the
        /// paper format combo.
        /// </summary>
        public WatermarkPictureSettingControl(PublisherConfigurationCore vpcCore, WatermarkPictureConfiguration config, List<PaperFormat> formats) : base(vpcCore)
        {
            try
            {
                // Config is set before InitializeComponents, because that method replaces a null
                // Config with a default and then clones it into TempConfig.
                this.Config = config;

                // Formats must be set before UpdateValuesBySaveConfig, which adds its entries to
                // the format combo and throws on null.
                this.Formats = formats;

                // Filling the combos here selects index 0 in each one, so their handlers first
                // write default values into TempConfig. The saved values loaded next overwrite
                // those defaults.
                this.InitializeComponents();

                // This must run after InitializeComponents. The combo boxes have to be filled
                // before their SelectedItem can be set. Each assignment there fires the matching
                // change handler, which copies the value into TempConfig.
                this.UpdateValuesBySaveConfig();

                // CheckedChanged fires only when the value actually changes. If the saved flag
                // equals the checkbox default, no event runs, so the enabled state is set here
                // explicitly.
                this.SetSpecificFormatSettingControls();
            }
            catch (Exception)
            {
                // A bare throw rethrows the original exception with its stack trace unchanged, so
                // the caller of the constructor sees it.
                throw;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The saved configuration. Handlers never write to it. It is only cloned and read by
        /// UpdateValuesBySaveConfig.
        /// </summary>
        private WatermarkPictureConfiguration Config { get; set; }

        /// <summary>
        /// The working copy that every change handler writes to and that GetValues returns.
        /// </summary>
        private WatermarkPictureConfiguration TempConfig { get; set; }

        /// <summary>
        /// The format list behind cbFormats. The format dialog and UpdateFormats each replace the
        /// reference, and the combo is rebuilt from the new list.
        /// </summary>
        private List<PaperFormat> Formats { get; set; }
        #endregion

        #region Inizialize SettingControl

        private void InitializeComponents()
        {
            try
            {
                // The designer code runs first so that the controls exist and their handlers are
                // wired before any items are added.
                this.InitializeComponent();

                // DisplayName is set early because the error messages in this class include it.
                this.DisplayName = Resources.WatermarkPictureSettingControl;

                this.BaseControl = this;

                // A null config passed to the constructor ends up here and is replaced by a
                // default configuration.
                if (this.Config == null)
                {
                    this.Config = new WatermarkPictureConfiguration();
                }

                // Every edit in this panel goes to TempConfig, a clone, so Config keeps the saved
                // values. If Clone returns null, an empty configuration is used instead.
                this.TempConfig = (WatermarkPictureConfiguration)this.Config.Clone() ?? new WatermarkPictureConfiguration();

                // The combos are filled only after TempConfig exists. Selecting their first item
                // fires handlers that write into TempConfig, and with a null TempConfig those
                // handlers would fail.
                this.InitializePictureLocationComboBox();

                this.InitializeWatermarkLocationsComboBox();

                this.InitializeAdjustPictureComboBox();
            }
            catch (Exception ex)
            {
                // Initialization errors are shown here rather than thrown, so construction goes on
                // with whatever was set up before the failure.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message), "");
            }
        }

        /// <summary>
        /// Fills the file location combo and selects its first entry. Through the change handler,
        /// that entry becomes TempConfig.FileLocation until saved values are loaded.
        /// </summary>
        private void InitializePictureLocationComboBox()
        {
            try
            {
                // Without a core object the combo stays empty. UpdateValuesBySaveConfig checks
                // Items.Count before selecting in the location and adjust combos.
                if (this.VPCCore == null)
                {
                    return;
                }

                // AddRange appends to the existing items. This method runs once, from
                // InitializeComponents, so the entries appear only once.
                this.cbPictureLocation.Items.AddRange(this.VPCCore.Utils.FileLocations.ToArray());

                // Setting SelectedIndex to 0 on an empty combo would throw, so an empty list
                // leaves the combo with no selection.
                if (this.cbPictureLocation.Items.Count > 0)
                {
                    this.cbPictureLocation.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // The wrapped message includes the label text, so the user can see which field
                // failed.
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.lbPictureLocation.Text, ex.Message));
            }
        }

        /// <summary>
        /// Fills the placement combo. Selecting its first item also runs
        /// SetSpecificLocationControls through the handler, which sets the first enabled state of
        /// the X/Y/rotation panel.
        /// </summary>
        private void InitializeWatermarkLocationsComboBox()
        {
            try
            {
                if (this.VPCCore == null)
                {
                    return;
                }

                this.cbLocations.Items.AddRange(this.VPCCore.Utils.WatermarksLocations.ToArray());

                if (this.cbLocations.Items.Count > 0)
                {
                    this.cbLocations.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // The wrapped message carries the placement label text, so the error names the
                // field being filled.
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.lbLocation.Text, ex.Message));
            }
        }
        
        /// <summary>
        /// Fills the adjust mode combo from the description list and selects the first entry, which
        /// the handler converts into TempConfig.AdjustPicture.
        /// </summary>
        private void InitializeAdjustPictureComboBox()
        {
            try
            {
                if (this.VPCCore == null)
                {
                    return;
                }

                this.cbAdjustPicture.Items.AddRange(this.VPCCore.Utils.AdjustPictureTypesDescriptions.ToArray());

                if (this.cbAdjustPicture.Items.Count > 0)
                {
                    this.cbAdjustPicture.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.lbAdjustPicture.Text, ex.Message));
            }
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// This copies the saved Config into the controls. Through their change handlers, the same
        /// values then reach TempConfig.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            // Failures are shown in a message box and not thrown, so a bad saved value never stops
            // construction.
            try
            {
                // Config is null here only if initialization failed before the default was
                // created. In that case no values are loaded.
                if (Config != null)
                {
                    this.cbPictureLocation.SelectedItem = this.Config.FileLocation.GetDescription();

                    // Setting Text raises TextChanged when the text differs, and the handler then
                    // copies the file name into TempConfig.
                    this.tbPictureFileName.Text = this.Config.PictureFileName;

                    if (this.cbLocations.Items.Count > 0)
                    {
                        // The location and adjust combos are selected by their enum description
                        // text, which must match an entry added at initialization.
                        this.cbLocations.SelectedItem = this.Config.LocationType.GetDescription();
                    }

                    // When the value changes, the checkbox handler writes the flag to TempConfig
                    // and toggles the format controls.
                    this.chbEnableSpecificFormatSettings.Checked = this.Config.EnableSpecificFormatSettings;

                    // The items are cleared before being added again, so a repeated call does not
                    // duplicate the formats.
                    this.cbFormats.Items.Clear();

                    // A null Formats list throws here, and the catch below reports it.
                    this.cbFormats.Items.AddRange(this.Formats.ToArray());

                    // If the saved configuration has no format, no format is selected, and
                    // TempConfig keeps the format it got from the clone.
                    if (this.cbFormats.Items.Count > 0 && this.Config.Format != null)
                    {
                        // Formats are matched by Id, so the combo holds the instance from Formats
                        // rather than Config.Format. If no Id matches, the selection is cleared
                        // and TempConfig keeps its cloned format, because the change handler
                        // ignores a null selection.
                        this.cbFormats.SelectedItem = this.Formats.FirstOrDefault(w => w.Id == this.Config.Format.Id);
                    }

                    if (this.cbAdjustPicture.Items.Count > 0)
                    {
                        // Selecting an entry here fires the adjust handler, which converts the
                        // description back into the enum on TempConfig.
                        this.cbAdjustPicture.SelectedItem = this.Config.AdjustPicture.GetDescription();
                    }

                    // Assigning Value outside Minimum..Maximum throws. X and Y allow up to 10000
                    // and rotation up to 359. The exception goes to the catch below, and any
                    // fields after the failing one are not loaded.
                    this.nudSpecificLocationAxisX.Value = this.Config.SpecificLocationAxisX;

                    // Y has the same 0 to 10000 range as X. Its handler copies the value into
                    // TempConfig.
                    this.nudSpecificLocationAxisY.Value = this.Config.SpecificLocationAxisY;

                    // Rotation is capped at 359 by the designer's Maximum. For example, a saved
                    // 360 throws, and the catch below reports it.
                    this.nudSpecificLocationRotation.Value = this.Config.SpecificLocationRotation;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message), "");
            }
        }

        /// <summary>
        /// This rebuilds the format combo from Formats and tries to keep the current choice.
        /// </summary>
        private void UpdateFormatsValuesCombobox()
        {
            // Errors are wrapped with the format label text. UpdateFormats and the format dialog
            // handler both catch the wrapped error and show it.
            try
            {
                // The selection is read before Clear, because clearing the items resets it.
                var pf = this.cbFormats.SelectedItem as PaperFormat;

                // Clear fires SelectedIndexChanged with no selection. The handler ignores that, so
                // TempConfig.Format keeps its value until a new item is selected.
                this.cbFormats.Items.Clear();

                // A null Formats list throws here, and the wrapped error names the format field.
                this.cbFormats.Items.AddRange(this.Formats.ToArray());

                // If the new list is empty, nothing is selected and TempConfig.Format keeps its
                // previous value.
                if (this.cbFormats.Items.Count > 0)
                {
                    // The previous format stays selected if one with the same FormatDescription is
                    // still in the list. Otherwise the first format is selected.
                    if (pf != null && this.Formats.Exists(f => f.FormatDescription.Equals(pf.FormatDescription)))
                    {
                        this.cbFormats.SelectedItem = pf;
                    }
                    else
                    {
                        // If nothing was selected before, or no format with that description is
                        // left, the first format is selected. The handler then stores it in
                        // TempConfig.Format.
                        this.cbFormats.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.lbFormat.Text, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                // This returns the live TempConfig instance, not a copy, so any later edit in the
                // panel also changes what the caller holds.
                return TempConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Handles the control's Load event, which the designer code wires up.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Tooltips are set on Load, so they are set only when the control is first shown.
                this.SetTextInControl();
            }
            catch (Exception ex)
            {
                // Errors from setting tooltips, including a missing VPCCore, are shown here and do
                // not stop the control from loading.
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message), "");
            }
        }
        #endregion
        #region Events

        private void ComboBoxPictureLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null while the combo has no selection. In that case TempConfig
                // keeps its current location.
                if (this.cbPictureLocation.SelectedItem == null)
                {
                    return;
                }

                // The items are enum descriptions, and this converts one back to the enum.
                // UpdateValuesBySaveConfig selects by GetDescription, so both directions must use
                // the same text.
                this.TempConfig.FileLocation = this.cbPictureLocation.SelectedItem.ToString().ToFileLocations();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbPictureLocation.Text, ex.Message), "");
            }
        }

        /// <summary>
        /// Each edit, typed or set in code, copies the whole text into TempConfig.PictureFileName,
        /// with no check that the file exists.
        /// </summary>
        private void TextBoxPictureFileName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempConfig.PictureFileName = this.tbPictureFileName.Text;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbPicturePath.Text, ex.Message), "");
            }
        }

        private void ButtonPicturePath_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog that opens depends on the file location chosen in the combo. NA, or
                // any other value, throws and is shown as an error.
                switch (this.TempConfig.FileLocation)
                {
                    case FileLocations.Local:
                        // The current text is passed in, so the dialog opens in that file's
                        // folder. If the dialog is cancelled, the text box keeps its value.
                        this.tbPictureFileName.Text = SelectFileInLocalFolder(this.tbPictureFileName.Text);
                        break;
                    case FileLocations.Vault:
                        // SelectFileInVaultFolder shows an information message and returns an
                        // empty string, so this branch empties the file name box.
                        this.tbPictureFileName.Text = SelectFileInVaultFolder();
                        break;
                    case FileLocations.NA:
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception ex)
            {
                // Every failure in choosing a file ends here, including wrapped dialog errors and
                // an unsupported location.
                Messages.ShowErrorMessageBox($".\r\n{ex.Message}", "");
            }
        }

        private void ComboBoxLocation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbLocations.SelectedItem == null)
                {
                    return;
                }

                // The location is stored before the panel is toggled, because
                // SetSpecificLocationControls reads LocationType from TempConfig.
                this.TempConfig.LocationType = this.cbLocations.SelectedItem.ToString().ToWatermarkLocationTypes();

                this.SetSpecificLocationControls();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbLocation.Text, ex.Message), "");
            }
        }

        private void NumericUpDownSpecificLocationAxisX_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // DecimalPlaces is not set, so the value is whole and the cast to int does not
                // drop a fraction.
                this.TempConfig.SpecificLocationAxisX = (int)this.nudSpecificLocationAxisX.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbSpecificLocationAxisX.Text,  ex.Message), "");
            }
        }

        private void NumericUpDownSpecificLocationAxisYValueChangedLocationAxisYValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The same integer conversion as for X applies. The designer sets a Maximum of
                // 10000.
                this.TempConfig.SpecificLocationAxisY = (int)this.nudSpecificLocationAxisY.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbSpecificLocationAxisY.Text, ex.Message), "");
            }
        }

        private void NumericUpDownSpecificLocationRotation_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer caps this value at 359, so the stored rotation stays below a full
                // turn.
                this.TempConfig.SpecificLocationRotation = (int)this.nudSpecificLocationRotation.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbSpecificLocationRotation.Text, ex.Message), "");
            }
        }

        private void CheckBoxEnableSpecificFormatSettings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The flag is stored before the controls are toggled, although the toggle reads
                // the checkbox and not TempConfig.
                this.TempConfig.EnableSpecificFormatSettings = this.chbEnableSpecificFormatSettings.Checked;

                this.SetSpecificFormatSettingControls();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueForEnableDisableSpecificFormatSettings, ex.Message), "");
            }
        }

        private void ComboBoxFormats_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbFormats.SelectedItem != null)
                {
                    // The pattern match skips any item that is not a PaperFormat. The stored
                    // reference is the same object held in Formats.
                    if (this.cbFormats.SelectedItem is PaperFormat format)
                    {
                        this.TempConfig.Format = format;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbFormat.Text, ex.Message), "");
            }
        }

        private void ButtonSettingFormats_Click(object sender, EventArgs e)
        {
            try
            {
                // The format editor receives the current list. Formats is replaced only when the
                // dialog returns OK.
                SettingFormatControls settingFormatControls = new SettingFormatControls(this.VPCCore, this.Formats)
                {
                    Dock = DockStyle.Fill
                };

                // The using block disposes the form after ShowDialog returns, whatever the dialog
                // result.
                using (StandardForm form = new StandardForm(this.VPCCore, settingFormatControls, false))
                {
                    // The form shows the configuration icon.
                    form.FormIcon = IconManager.Configuration;

                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // If GetValues does not return a List<PaperFormat>, Formats becomes null.
                        // The combo refresh then throws, and the catch below reports it.
                        this.Formats = settingFormatControls.GetValues() as List<PaperFormat>;

                        // The combo is refreshed before the event is raised, so this panel already
                        // shows the new list when listeners run.
                        this.UpdateFormatsValuesCombobox();

                        // The event passes the new format list as its sender.
                        this.FormatsChanged?.Invoke(this.Formats, e);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSetPaperFormats, ex.Message), "");
            }
        }

        private void ComboBoxAdjustPicture_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.cbAdjustPicture.SelectedItem == null)
                {
                    return;
                }

                // The description text is converted back to the enum, just as the location combos
                // do.
                this.TempConfig.AdjustPicture = this.cbAdjustPicture.SelectedItem.ToString().ToAdjustPictureTypes();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, this.lbAdjustPicture.Text, ex.Message), "");
            }
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Needs a non-null VPCCore. Otherwise the NullReferenceException is wrapped here and shown
        /// by LoadControl.
        /// </summary>
        private void SetTextInControl()
        {
            try
            {
                // The fixed placement inputs and the adjust combo get no tooltip. Only these seven
                // controls do.
                this.VPCCore.ToolTips.SetToolTip(this.cbPictureLocation, Resources.ImageLocationLocalVaultThatWillBeUsedAsAWatermark);
                this.VPCCore.ToolTips.SetToolTip(this.tbPictureFileName, Resources.PathToImageFileToBeUsedAsWatermark);
                this.VPCCore.ToolTips.SetToolTip(this.btnPicturePath, Resources.DisplaysADialogForTheImageFilePathToBeUsedAsWatermark);
                this.VPCCore.ToolTips.SetToolTip(this.cbLocations, Resources.WatermarkPositionOnDocumentPage);
                this.VPCCore.ToolTips.SetToolTip(this.chbEnableSpecificFormatSettings, Resources.IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPageFormat);
                this.VPCCore.ToolTips.SetToolTip(this.cbFormats, Resources.ThePageFormatForWhichTheWatermarkIsWritten);
                this.VPCCore.ToolTips.SetToolTip(this.btnSettingFormats, Resources.DisplaysADialogForEditingDrawingFormats);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Always returns true. Neither the file name nor the chosen format is checked here.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        private string SelectFileInLocalFolder(string initialFileName = "")
        {
            try
            {
                string filePath;

                using (OpenFileDialog fileDialog = new OpenFileDialog())
                {
                    fileDialog.Title = Resources.SelectWatermarkPicture;

                    // The filter string lists pairs of display text and pattern separated by '|'.
                    // With the default FilterIndex of 1, PNG files are shown first.
                    fileDialog.Filter = "PNG files (*.png)|*.png|JPG files (*.jpg)|*.jpg|BMP files (*.bmp)|*.bmp|All files (*.*)|*.*";

                    // A starting folder and extension are used only when initialFileName is given
                    // and its folder exists.
                    if (!string.IsNullOrWhiteSpace(initialFileName) && System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(initialFileName)))
                    {
                        fileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(initialFileName);

                        // GetExtension keeps the leading dot. For example, C:\pics\logo.png gives
                        // the folder C:\pics and the extension .png.
                        fileDialog.DefaultExt = System.IO.Path.GetExtension(initialFileName);
                    }

                    // On cancel, initialFileName is returned unchanged.
                    if (fileDialog.ShowDialog() != DialogResult.OK)
                    {
                        return initialFileName;
                    }

                    // FileName holds the full path of the chosen file, and that path is what goes
                    // into the text box.
                    filePath = fileDialog.FileName;
                }

                return filePath;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSelectFileInLocalFolder, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Shows an information message and returns an empty string, without opening any file
        /// browser.
        /// </summary>
        private string SelectFileInVaultFolder()
        {
            try
            {
                string retValue = string.Empty;

                Messages.ShowInfoMessageBox(Resources.OpenFileInVaultDialog, "");

                return retValue;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableSelectFileInVaultFolder, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// This replaces the format list from outside, for example after another panel has edited
        /// it. Errors are shown rather than thrown.
        /// </summary>
        public void UpdateFormats(List<PaperFormat> formats)
        {
            try
            {
                // The reference is taken as given. If the list is null, the combo refresh throws
                // and the error is shown below.
                this.Formats = formats;

                this.UpdateFormatsValuesCombobox();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(ex.Message, "");
            }
        }

        /// <summary>
        /// Called from the constructor and from the checkbox handler, so the format controls always
        /// follow the checkbox state.
        /// </summary>
        private void SetSpecificFormatSettingControls()
        {
            // The format combo and the format editor button are usable only while specific-format
            // settings are checked.
            this.cbFormats.Enabled = this.chbEnableSpecificFormatSettings.Checked;
            this.btnSettingFormats.Enabled = this.chbEnableSpecificFormatSettings.Checked;
        }

        /// <summary>
        /// Called only from the placement combo handler. The panel's state therefore follows the
        /// last location selected in the combo.
        /// </summary>
        private void SetSpecificLocationControls()
        {
            // The X, Y and rotation inputs are editable only when the location type is
            // SpecificLocation.
            this.tlpSpecificLocation.Enabled = this.TempConfig.LocationType == WatermarkLocationTypes.SpecificLocation;
        }

        /// <summary>
        /// Raised after the paper formats have been edited in the dialog, so other panels can
        /// refresh their lists.
        /// </summary>
        public delegate void FormatsChangedEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Stays null while no listener is attached, which is why the raise uses the
        /// null-conditional call.
        /// </summary>
        public event FormatsChangedEventHandler FormatsChanged;

        #endregion

        #region Designer

        /// <summary>
        /// InitializeComponent does not assign this container, so Dispose disposes it only if
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Rows 0 to 3 hold the picture source, placement, format and adjust groups in that order.
        /// </summary>
        private TableLayoutPanel tlpMain;
        private GroupBox gbLocation;
        private ComboBox cbLocations;
        private Label lbLocation;
        private GroupBox gbPictureLocation;
        private Label lbPicturePath;
        private ComboBox cbPictureLocation;
        private Label lbPictureLocation;
        private Button btnPicturePath;
        private TextBox tbPictureFileName;
        private GroupBox gbFormat;
        private Button btnSettingFormats;
        private ComboBox cbFormats;
        private Label lbFormat;
        private GroupBox gbAdjust;
        private ComboBox cbAdjustPicture;
        private Label lbAdjustPicture;
        private CheckBox chbEnableSpecificFormatSettings;
        private Label label1;
        /// <summary>
        /// A grid with the X, Y and rotation labels in row 0 and their inputs in row 1. Disabling
        /// the grid disables all six controls.
        /// </summary>
        private TableLayoutPanel tlpSpecificLocation;
        private Label lbSpecificLocationAxisX;
        private Label lbSpecificLocationAxisY;
        private Label lbSpecificLocationRotation;
        private NumericUpDown nudSpecificLocationAxisX;
        private NumericUpDown nudSpecificLocationAxisY;
        private NumericUpDown nudSpecificLocationRotation;

        /// <summary>
        /// Disposes the component container when there is one. Then base.Dispose releases the
        /// control and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls and wires every change handler, so values set later raise
        /// those handlers. Layout is suspended while the controls are added, and BeginInit delays
        /// NumericUpDown setup until EndInit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarkPictureSettingControl));
            this.tlpMain = new TableLayoutPanel();
            this.gbFormat = new GroupBox();
            this.label1 = new Label();
            this.chbEnableSpecificFormatSettings = new CheckBox();
            this.btnSettingFormats = new Button();
            this.cbFormats = new ComboBox();
            this.lbFormat = new Label();
            this.gbLocation = new GroupBox();
            this.tlpSpecificLocation = new TableLayoutPanel();
            this.lbSpecificLocationAxisX = new Label();
            this.lbSpecificLocationAxisY = new Label();
            this.lbSpecificLocationRotation = new Label();
            this.nudSpecificLocationAxisX = new NumericUpDown();
            this.nudSpecificLocationAxisY = new NumericUpDown();
            this.nudSpecificLocationRotation = new NumericUpDown();
            this.cbLocations = new ComboBox();
            this.lbLocation = new Label();
            this.gbPictureLocation = new GroupBox();
            this.tbPictureFileName = new TextBox();
            this.lbPicturePath = new Label();
            this.cbPictureLocation = new ComboBox();
            this.lbPictureLocation = new Label();
            this.btnPicturePath = new Button();
            this.gbAdjust = new GroupBox();
            this.cbAdjustPicture = new ComboBox();
            this.lbAdjustPicture = new Label();
            this.tlpMain.SuspendLayout();
            this.gbFormat.SuspendLayout();
            this.gbLocation.SuspendLayout();
            this.tlpSpecificLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationAxisX).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationAxisY).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationRotation).BeginInit();
            this.gbPictureLocation.SuspendLayout();
            this.gbAdjust.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbFormat, 0, 2);
            this.tlpMain.Controls.Add(this.gbLocation, 0, 1);
            this.tlpMain.Controls.Add(this.gbPictureLocation, 0, 0);
            this.tlpMain.Controls.Add(this.gbAdjust, 0, 3);
            this.tlpMain.Name = "tlpMain";
            // 
            // gbFormat
            // 
            resources.ApplyResources(this.gbFormat, "gbFormat");
            this.gbFormat.Controls.Add(this.label1);
            this.gbFormat.Controls.Add(this.chbEnableSpecificFormatSettings);
            this.gbFormat.Controls.Add(this.btnSettingFormats);
            this.gbFormat.Controls.Add(this.cbFormats);
            this.gbFormat.Controls.Add(this.lbFormat);
            this.gbFormat.Name = "gbFormat";
            this.gbFormat.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chbEnableSpecificFormatSettings
            // 
            resources.ApplyResources(this.chbEnableSpecificFormatSettings, "chbEnableSpecificFormatSettings");
            this.chbEnableSpecificFormatSettings.Name = "chbEnableSpecificFormatSettings";
            this.chbEnableSpecificFormatSettings.UseVisualStyleBackColor = true;
            this.chbEnableSpecificFormatSettings.CheckedChanged += new EventHandler(this.CheckBoxEnableSpecificFormatSettings_CheckedChanged);
            // 
            // btnSettingFormats
            // 
            resources.ApplyResources(this.btnSettingFormats, "btnSettingFormats");
            this.btnSettingFormats.Name = "btnSettingFormats";
            this.btnSettingFormats.UseVisualStyleBackColor = true;
            this.btnSettingFormats.Click += new EventHandler(this.ButtonSettingFormats_Click);
            // 
            // cbFormats
            // 
            resources.ApplyResources(this.cbFormats, "cbFormats");
            this.cbFormats.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormats.FormattingEnabled = true;
            this.cbFormats.Name = "cbFormats";
            this.cbFormats.SelectedIndexChanged += new EventHandler(this.ComboBoxFormats_SelectedIndexChanged);
            // 
            // lbFormat
            // 
            resources.ApplyResources(this.lbFormat, "lbFormat");
            this.lbFormat.Name = "lbFormat";
            // 
            // gbLocation
            // 
            resources.ApplyResources(this.gbLocation, "gbLocation");
            this.gbLocation.Controls.Add(this.tlpSpecificLocation);
            this.gbLocation.Controls.Add(this.cbLocations);
            this.gbLocation.Controls.Add(this.lbLocation);
            this.gbLocation.Name = "gbLocation";
            this.gbLocation.TabStop = false;
            // 
            // tlpSpecificLocation
            // 
            resources.ApplyResources(this.tlpSpecificLocation, "tlpSpecificLocation");
            this.tlpSpecificLocation.Controls.Add(this.lbSpecificLocationAxisX, 0, 0);
            this.tlpSpecificLocation.Controls.Add(this.lbSpecificLocationAxisY, 1, 0);
            this.tlpSpecificLocation.Controls.Add(this.lbSpecificLocationRotation, 2, 0);
            this.tlpSpecificLocation.Controls.Add(this.nudSpecificLocationAxisX, 0, 1);
            this.tlpSpecificLocation.Controls.Add(this.nudSpecificLocationAxisY, 1, 1);
            this.tlpSpecificLocation.Controls.Add(this.nudSpecificLocationRotation, 2, 1);
            this.tlpSpecificLocation.Name = "tlpSpecificLocation";
            // 
            // lbSpecificLocationAxisX
            // 
            resources.ApplyResources(this.lbSpecificLocationAxisX, "lbSpecificLocationAxisX");
            this.lbSpecificLocationAxisX.Name = "lbSpecificLocationAxisX";
            // 
            // lbSpecificLocationAxisY
            // 
            resources.ApplyResources(this.lbSpecificLocationAxisY, "lbSpecificLocationAxisY");
            this.lbSpecificLocationAxisY.Name = "lbSpecificLocationAxisY";
            // 
            // lbSpecificLocationRotation
            // 
            resources.ApplyResources(this.lbSpecificLocationRotation, "lbSpecificLocationRotation");
            this.lbSpecificLocationRotation.Name = "lbSpecificLocationRotation";
            // 
            // nudSpecificLocationAxisX
            // 
            resources.ApplyResources(this.nudSpecificLocationAxisX, "nudSpecificLocationAxisX");
            this.nudSpecificLocationAxisX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudSpecificLocationAxisX.Name = "nudSpecificLocationAxisX";
            this.nudSpecificLocationAxisX.ValueChanged += new EventHandler(this.NumericUpDownSpecificLocationAxisX_ValueChanged);
            // 
            // nudSpecificLocationAxisY
            // 
            resources.ApplyResources(this.nudSpecificLocationAxisY, "nudSpecificLocationAxisY");
            this.nudSpecificLocationAxisY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.nudSpecificLocationAxisY.Name = "nudSpecificLocationAxisY";
            this.nudSpecificLocationAxisY.ValueChanged += new EventHandler(this.NumericUpDownSpecificLocationAxisYValueChangedLocationAxisYValueChanged);
            // 
            // nudSpecificLocationRotation
            // 
            resources.ApplyResources(this.nudSpecificLocationRotation, "nudSpecificLocationRotation");
            this.nudSpecificLocationRotation.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            this.nudSpecificLocationRotation.Name = "nudSpecificLocationRotation";
            this.nudSpecificLocationRotation.ValueChanged += new EventHandler(this.NumericUpDownSpecificLocationRotation_ValueChanged);
            // 
            // cbLocations
            // 
            resources.ApplyResources(this.cbLocations, "cbLocations");
            this.cbLocations.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLocations.FormattingEnabled = true;
            this.cbLocations.Name = "cbLocations";
            this.cbLocations.SelectedIndexChanged += new EventHandler(this.ComboBoxLocation_SelectedIndexChanged);
            // 
            // lbLocation
            // 
            resources.ApplyResources(this.lbLocation, "lbLocation");
            this.lbLocation.Name = "lbLocation";
            // 
            // gbPictureLocation
            // 
            resources.ApplyResources(this.gbPictureLocation, "gbPictureLocation");
            this.gbPictureLocation.Controls.Add(this.tbPictureFileName);
            this.gbPictureLocation.Controls.Add(this.lbPicturePath);
            this.gbPictureLocation.Controls.Add(this.cbPictureLocation);
            this.gbPictureLocation.Controls.Add(this.lbPictureLocation);
            this.gbPictureLocation.Controls.Add(this.btnPicturePath);
            this.gbPictureLocation.Name = "gbPictureLocation";
            this.gbPictureLocation.TabStop = false;
            // 
            // tbPictureFileName
            // 
            resources.ApplyResources(this.tbPictureFileName, "tbPictureFileName");
            this.tbPictureFileName.Name = "tbPictureFileName";
            this.tbPictureFileName.TextChanged += new EventHandler(this.TextBoxPictureFileName_TextChanged);
            // 
            // lbPicturePath
            // 
            resources.ApplyResources(this.lbPicturePath, "lbPicturePath");
            this.lbPicturePath.Name = "lbPicturePath";
            // 
            // cbPictureLocation
            // 
            resources.ApplyResources(this.cbPictureLocation, "cbPictureLocation");
            this.cbPictureLocation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPictureLocation.FormattingEnabled = true;
            this.cbPictureLocation.Name = "cbPictureLocation";
            this.cbPictureLocation.SelectedIndexChanged += new EventHandler(this.ComboBoxPictureLocation_SelectedIndexChanged);
            // 
            // lbPictureLocation
            // 
            resources.ApplyResources(this.lbPictureLocation, "lbPictureLocation");
            this.lbPictureLocation.Name = "lbPictureLocation";
            // 
            // btnPicturePath
            // 
            resources.ApplyResources(this.btnPicturePath, "btnPicturePath");
            this.btnPicturePath.Name = "btnPicturePath";
            this.btnPicturePath.UseVisualStyleBackColor = true;
            this.btnPicturePath.Click += new EventHandler(this.ButtonPicturePath_Click);
            // 
            // gbAdjust
            // 
            resources.ApplyResources(this.gbAdjust, "gbAdjust");
            this.gbAdjust.Controls.Add(this.cbAdjustPicture);
            this.gbAdjust.Controls.Add(this.lbAdjustPicture);
            this.gbAdjust.Name = "gbAdjust";
            this.gbAdjust.TabStop = false;
            // 
            // cbAdjustPicture
            // 
            resources.ApplyResources(this.cbAdjustPicture, "cbAdjustPicture");
            this.cbAdjustPicture.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbAdjustPicture.FormattingEnabled = true;
            this.cbAdjustPicture.Name = "cbAdjustPicture";
            this.cbAdjustPicture.SelectedIndexChanged += new EventHandler(this.ComboBoxAdjustPicture_SelectedIndexChanged);
            // 
            // lbAdjustPicture
            // 
            resources.ApplyResources(this.lbAdjustPicture, "lbAdjustPicture");
            this.lbAdjustPicture.Name = "lbAdjustPicture";
            // 
            // WatermarkPictureSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "WatermarkPictureSettingControl";
            this.Load += new EventHandler(this.LoadControl);
            this.tlpMain.ResumeLayout(false);
            this.gbFormat.ResumeLayout(false);
            this.gbFormat.PerformLayout();
            this.gbLocation.ResumeLayout(false);
            this.gbLocation.PerformLayout();
            this.tlpSpecificLocation.ResumeLayout(false);
            this.tlpSpecificLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationAxisX).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationAxisY).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudSpecificLocationRotation).EndInit();
            this.gbPictureLocation.ResumeLayout(false);
            this.gbPictureLocation.PerformLayout();
            this.gbAdjust.ResumeLayout(false);
            this.gbAdjust.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
