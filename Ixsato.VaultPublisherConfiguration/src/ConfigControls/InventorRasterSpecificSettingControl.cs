/*
 * Builds a settings panel for raster publishing in which every edit goes to a cloned working
 * configuration and never to the configuration passed in. The constructor keeps the given
 * configuration, builds the controls, fills the combo boxes from VPCCore.Utils, embeds an
 * InventorCommonSpecificConfigurationControl and then copies the saved values into the controls.
 * Each change handler writes one field of the clone (TempSpecificConfig). GetValues copies two
 * fields from the embedded common control into the clone and returns it. The publication method
 * and the publishing application chosen in the common control both narrow the list of source
 * document types. The lvInit flag holds back warning boxes while the controls are being
 * initialized.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// Derives from BaseConfigControl and seals its overrides for loading, returning and validating
    /// values and for the suggested size. Host code drives the control through these overrides.
    /// </summary>
    public class InventorRasterSpecificSettingControl : BaseConfigControl
    {
        #region Member

        /// <summary>
        /// True only while InitializeComponents runs, including its failure path. The publication
        /// method and publishing application handlers check it so that selections made during setup
        /// raise no warning boxes.
        /// </summary>
        private bool lvInit;

        private IContainer components = null;
        private TableLayoutPanel tlpMain;
        private GroupBox gbRasterPublicationMethod;
        private ComboBox cbRasterPublicationMethod;
        private Label lbRasterPublicationMethod;
        private GroupBox gbRasterSettings;
        private TableLayoutPanel tlpRasterSettings;
        private Label lbResolution;
        private Label lbRasterFormat;
        private ComboBox cbPublishingRanges;
        private Label lbCompresion;
        private NumericUpDown nudCompresion;
        private Label lbOffset;
        private ComboBox cbResolution;
        private ComboBox cbRasterFormat;
        private NumericUpDown nudOffset;
        private Label lbPublishingRange;
        private CheckBox chbConvertToBlackAndWhite;
        private CheckBox chbRemoveThickness;
        private Label lbSourceDocument;
        private ComboBox cbSourceDocument;
        private FlowLayoutPanel flpMain;
        private Label lbPublishFrom;
        private NumericUpDown nudPublishFrom;
        private Label lbPublishTo;
        private NumericUpDown nudPublishTo;
        private TableLayoutPanel tlpPublishingRange;
        private TableLayoutPanel tlpNameOfViews;
        private Label label1;
        private Panel pnlNameOfViews;
        private Label lbNameOfViews;
        private TextBox tbNameOfViews;
        private CheckBox chbIsoView;
        private CheckBox chbUseDefaultLod;
        private TextBox tbNameOfLods;
        private Label lbNameOfLod;

        #endregion

        #region Constructor

        /// <summary>
        /// Order matters here: Config must be set before InitializeComponents clones it, and the
        /// saved values are pushed only after every combo box has been filled.
        /// UpdateValuesBySaveConfig runs after lvInit has been cleared, so handlers fired by its
        /// selections do not count as initialization.
        /// </summary>
        public InventorRasterSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config) : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                lvInit = true;
                InitializeComponent();
                DisplayName = Resources.InvRasterSpecificSettingControl_DisplayName;
                BaseControl = this;

                // A null configuration is replaced by a default one, so the clone below always
                // starts from a real object.
                if (Config == null)
                {
                    Config = new InventorRasterSpecificConfiguration();
                }

                // The working copy is created before any combo box is filled, because filling them
                // fires SelectedIndexChanged handlers that write to TempSpecificConfig. A Config
                // of any other type yields a fresh default copy, and its values are not loaded
                // into the controls.
                TempSpecificConfig = Config is InventorRasterSpecificConfiguration cfg
                    ? cfg.Clone() as InventorRasterSpecificConfiguration 
                    : new InventorRasterSpecificConfiguration();

                // The common control must exist before the publication-method combo is filled,
                // because that combo's handler calls CommonSpecificConfigurationCtrl.GetValues().
                // It is given the same clone as this control.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig)
                {
                    Dock = DockStyle.Top,
                    Padding = new System.Windows.Forms.Padding(0, Padding.Top, 0, Padding.Bottom)
                };
                // Places the common control in row 1 of tlpMain, between the publication-method
                // group in row 0 and the raster settings group in row 2.
                tlpMain.Controls.Add(CommonSpecificConfigurationCtrl.BaseControl, 0, 1);

                CommonSpecificConfigurationCtrl.PublishingApplicationChanged += CommonSpecificConfigurationCtrlOnPublishingApplicationChanged;

                InitializeSourceDocumentCombobox();
                InitializeRasterPublicationMethodCombobox();

                // Resolutions keeps the same list that fills cbResolution, in the same order, so
                // an index found in the list is also a valid combo index.
                Resolutions = VPCCore.Utils.GetResolutions();
                cbResolution.Items.AddRange(Resolutions.ToArray());
                cbRasterFormat.Items.AddRange(VPCCore.Utils.GetSupportedRasterFormats().ToArray());
                cbPublishingRanges.Items.AddRange(VPCCore.Utils.InvPublishRanges.ToArray());

                //There are currently no RasterControlSettings for the compression rate
                nudCompresion.Enabled = false;
            }
            catch (Exception e)
            {
                // The error is shown and not rethrown, so the constructor still goes on to
                // UpdateValuesBySaveConfig with whatever was initialized before the failure.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, e.Message), "");
            }
            finally
            {
                // The finally block clears the flag even after a failure, so the warnings in the
                // handlers are not held back for good.
                lvInit = false;
            }
        }

        /// <summary>
        /// Fills the source-document combo and selects Drawing. That selection fires
        /// ComboBoxSourceDocument_SelectedIndexChanged, which writes Drawing into the clone and
        /// shows the publishing-range panel. With no VPCCore the combo stays empty.
        /// </summary>
        private void InitializeSourceDocumentCombobox()
        {
            try
            {
                if (VPCCore == null)
                {
                    return;
                }

                cbSourceDocument.Items.AddRange(VPCCore.Utils.RasterSourceDocuments.ToArray());

                if (cbSourceDocument.Items.Count > 0)
                {
                    cbSourceDocument.SelectedItem = RasterSourceDocumentTypes.Drawing.GetDescription();
                }
            }
            catch (Exception e)
            {
                // The exception is wrapped with the type, the method and the related label name,
                // then caught and shown by the catch block in InitializeComponents.
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod().Name,
                    lbSourceDocument.Name, e.Message));
            }
        }

        /// <summary>
        /// Fills the publication-method combo and selects BitmapMethod. That selection fires the
        /// handler that rebuilds the source-document list and updates the common control's
        /// application list.
        /// </summary>
        private void InitializeRasterPublicationMethodCombobox()
        {
            try
            {
                if (VPCCore == null)
                {
                    return;
                }

                cbRasterPublicationMethod.Items.AddRange(VPCCore.Utils.RasterPublicationMethodValues.ToArray());

                if (cbRasterPublicationMethod.Items.Count > 0)
                {
                    cbRasterPublicationMethod.SelectedItem = RasterPublicationMethods.BitmapMethod.GetDescription();
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod().Name,
                    lbRasterPublicationMethod.Name, e.Message));
            }
        }

        /// <summary>
        /// Updatet die Controls anhand der Konfigurationswerte
        /// </summary>
        /// <exception cref="Exception"></exception>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                // Only an InventorRasterSpecificConfiguration is applied. For any other type the
                // controls keep the defaults set during initialization.
                if (Config != null && Config is InventorRasterSpecificConfiguration specificConfig)
                {
                    //Special handling for non fixed values
                    var resIndex = Resolutions.FindIndex(r => r.Height == specificConfig.Resolution.Height && r.Width == specificConfig.Resolution.Width);

                    // Each combo is set only when it has items, since an empty combo has nothing
                    // to select. Every assignment fires that combo's change handler, which writes
                    // the value back into the clone.
                    if (cbRasterPublicationMethod.Items.Count > 0)
                    {
                        cbRasterPublicationMethod.SelectedItem = specificConfig.RasterPublicationMethod.GetDescription();
                    }

                    if (cbSourceDocument.Items.Count > 0)
                    {
                        cbSourceDocument.SelectedItem = specificConfig.SourceDocumentType.GetDescription();
                    }

                    if (cbResolution.Items.Count > 0 && resIndex >= 0)
                    {
                        cbResolution.SelectedIndex = resIndex;
                    }

                    if (cbPublishingRanges.Items.Count > 0)
                    {
                        cbPublishingRanges.SelectedItem = specificConfig.PublishingRange.GetDescription();
                    }

                    if (cbRasterFormat.Items.Count > 0)
                    {
                        cbRasterFormat.SelectedItem = specificConfig.RasterFormat.GetDescription();
                    }

                    tbNameOfViews.Text = specificConfig.NamesOfViews;
                    chbIsoView.Checked = specificConfig.InventorViewType == InventorViewTypes.Iso;
                    tbNameOfLods.Text = specificConfig.NamesOfLods;
                    chbUseDefaultLod.Checked = specificConfig.UseDefaultLod;
                    chbConvertToBlackAndWhite.Checked = specificConfig.EnableBlackAndWhiteConversion;
                    chbRemoveThickness.Checked = specificConfig.RemoveThickness;
                    // Any exception thrown by these assignments, for example a value outside a
                    // NumericUpDown's Minimum to Maximum range, is caught below and shown as an
                    // error box.
                    nudCompresion.Value = specificConfig.JepgQuality;
                    nudOffset.Value = specificConfig.Offset;
                    // PublishTo is assigned first, and its handler sets nudPublishFrom.Maximum to
                    // the saved end page before PublishFrom is assigned. A saved start page larger
                    // than the saved end page makes the second assignment throw into the catch
                    // block.
                    nudPublishTo.Value = specificConfig.PublishToPage;
                    nudPublishFrom.Value = specificConfig.PublishFromPage;
                }
            }
            catch (Exception e)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, e.Message), "");
            }
        }

        /// <summary>
        /// Liefert die Konfig-Inhalte
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public sealed override object GetValues()
        {
            try
            {
                // Only these two fields are copied from the common control, and only here. Until
                // GetValues runs, the clone's values for them are those it was given at
                // construction.
                TempSpecificConfig.UpdateInventorDocumentType = ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).UpdateInventorDocumentType;
                TempSpecificConfig.InventorPublishingApplication = ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).InventorPublishingApplication;

                // The clone itself is returned, not a copy, so any later edit in this control also
                // changes the object the caller holds.
                return TempSpecificConfig;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Prüft die Eingaben auf Richtigkeit
        /// </summary>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Every state is accepted, so this method never returns false.
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, e.Message));
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Wired to the Load event in InitializeComponent. Any error from SetTextInControl is shown
        /// and not rethrown.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message), "");
            }
        }

        /// <summary>
        /// Runs when the common control reports a new publishing application. The Model entry is
        /// offered only when the application is Inventor, and Drawing is always offered.
        /// </summary>
        private void CommonSpecificConfigurationCtrlOnPublishingApplicationChanged(object sender, EventArgs e)
        {
            try
            {
                var va = ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).InventorPublishingApplication;
                bool addInventorModel = va == InventorPublishingApplications.Inventor;

                // VaultInventorServer does not support raster publication of models
                if (lvInit == false && va == InventorPublishingApplications.VaultInventorServer &&
                    TempSpecificConfig.SourceDocumentType == RasterSourceDocumentTypes.Model)
                {
                    Messages.ShowWarningMessageBox(string.Format(Resources.PublishingApplicationDoesNotSupportThePublicationOfAn,
                        va.GetDescription(), TempSpecificConfig.SourceDocumentType.GetDescription()), "");
                }

                // Passing the current source type as the preferred value keeps it selected when it
                // is still in the new list; otherwise the first entry is selected.
                UpdateDocumentTypeList(addInventorModel, true, this.TempSpecificConfig.SourceDocumentType);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValue, "", ex.Message), DisplayName);
            }
        }

        /// <summary>
        /// Keeps the source-document list and the common control's application list in line with
        /// the chosen publication method. A null selection, as while the combo is empty, returns
        /// early.
        /// </summary>
        private void ComboBoxRasterPublicationMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbRasterPublicationMethod.SelectedItem == null)
                {
                    return;
                }

                TempSpecificConfig.RasterPublicationMethod = cbRasterPublicationMethod.SelectedItem.ToString().ToRasterPublicationMethods();

                // PDF method is not supported for model.
                var addInventorModel = this.TempSpecificConfig.RasterPublicationMethod == RasterPublicationMethods.PdfMethod;
                var currentPublishingApp = ((BaseInventorSpecificConfiguration)this.CommonSpecificConfigurationCtrl.GetValues()).InventorPublishingApplication;

                var addInventorDrawing = this.TempSpecificConfig.RasterPublicationMethod == RasterPublicationMethods.BitmapMethod;

                // The two warnings only inform the user. The lists are still rebuilt afterwards,
                // and that may change the selected source type.
                if (lvInit == false && TempSpecificConfig.RasterPublicationMethod == RasterPublicationMethods.BitmapMethod &&
                    currentPublishingApp == InventorPublishingApplications.VaultInventorServer)
                {
                    Messages.ShowWarningMessageBox(string.Format("Publishing application '{0}' is not supported for raster publishing using '{1}'.",
                            currentPublishingApp.GetDescription(), TempSpecificConfig.RasterPublicationMethod.GetDescription()), "");
                }

                if (lvInit == false && TempSpecificConfig.RasterPublicationMethod == RasterPublicationMethods.PdfMethod &&
                    TempSpecificConfig.SourceDocumentType == RasterSourceDocumentTypes.Model)
                {
                    Messages.ShowWarningMessageBox(string.Format("The '{0}' does not support the publication of an '{1}'.",
                        TempSpecificConfig.RasterPublicationMethod.GetDescription(), TempSpecificConfig.SourceDocumentType.GetDescription()), "");
                }

                this.CommonSpecificConfigurationCtrl.UpdatePublishingApplicationsList(addInventorModel, true, this.TempSpecificConfig.InventorPublishingApplication);
                this.UpdateDocumentTypeList(addInventorDrawing, true, this.TempSpecificConfig.SourceDocumentType);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValue, lbRasterPublicationMethod.Name, ex.Message), DisplayName);
            }
        }

        private void ComboBoxResolution_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The type pattern skips a null or non-resolution selection, so the stored
                // resolution is left unchanged in that case.
                if (cbResolution.SelectedItem is RasterResolutionItem r)
                {
                    TempSpecificConfig.Resolution = r;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    string.Format("{0}.\r\n{1}", Resources.CommonControls_Resolution, Resources.CommonControls_DeferUpdates, ex.Message), "");
            }
        }

        private void ComboBoxSourceDocument_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbSourceDocument.SelectedItem == null)
                {
                    return;
                }

                // The displayed description is turned back into the enum, then panel visibility
                // follows. Remove Thickness can be changed only while the source type is Drawing.
                TempSpecificConfig.SourceDocumentType = cbSourceDocument.SelectedItem.ToString().ToRasterSourceDocumentTypes();
                SetSourceDocumentControls();
                chbRemoveThickness.Enabled = TempSpecificConfig.SourceDocumentType == RasterSourceDocumentTypes.Drawing;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_Resolution}.\r\n{Resources.CommonControls_DeferUpdates}", "");
            }
        }

        private void ComboBoxPublishingRanges_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbPublishingRanges.SelectedItem == null)
                {
                    return;
                }

                TempSpecificConfig.PublishingRange = cbPublishingRanges.SelectedItem.ToString().ToInvPublishRange();
                // The From and To page fields are enabled only when the selected description
                // equals the SheetRange description, compared without regard to case.
                flpMain.Enabled = cbPublishingRanges.SelectedItem.ToString().Equals(InventorDrawingPublishRanges.SheetRange.GetDescription(),
                    StringComparison.OrdinalIgnoreCase)
                    ? true
                    : false;

                // OnlyCurrentSheet is kept in step with the range: true only for CurrentSheet,
                // false for every other range.
                if (cbPublishingRanges.SelectedItem.ToString().ToInvPublishRange() == InventorDrawingPublishRanges.CurrentSheet)
                {
                    TempSpecificConfig.OnlyCurrentSheet = true;
                }
                else
                {
                    TempSpecificConfig.OnlyCurrentSheet = false;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_PublishingRange}.\r\n{Resources.CommonControls_DeferUpdates}", "");
            }
        }

        private void ComboBoxRasterFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbRasterFormat.SelectedItem == null)
                {
                    return;
                }

                TempSpecificConfig.RasterFormat = cbRasterFormat.SelectedItem.ToString().ToSupportedRasterFormatsEnum();
                // The compression field is enabled only when the chosen format is JPG. This
                // re-enables the field that InitializeComponents disabled at startup.
                nudCompresion.Enabled = cbRasterFormat.SelectedItem.ToString().ToSupportedRasterFormatsEnum()
                    .Equals(SupportedRasterFormats.JPG)
                    ? true
                    : false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_RasterFormat}.\r\n{Resources.CommonControls_DeferUpdates}", "");
            }
        }

        private void NumericUpAndDownOffset_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The decimal value is turned into text and parsed as an int. A whole number such
                // as 3 parses, while text with a decimal separator fails and the stored offset
                // stays as it was.
                if (int.TryParse(nudOffset.Value.ToString(), out var offset))
                {
                    TempSpecificConfig.Offset = offset;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_Offset}.\r\n{Resources.CommonControls_DeferUpdates}", "");
            }
        }

        private void NumericUpAndDownCompresion_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same text round trip as the offset: only a whole-number value reaches
                // JepgQuality.
                if (int.TryParse(nudCompresion.Value.ToString(), out var qulityProz))
                {
                    TempSpecificConfig.JepgQuality = qulityProz;
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_Compresion}.\r\n{Resources.CommonControls_DeferUpdates}", "");
            }
        }

        private void CheckBoxConvertToBlackAndWhite_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.EnableBlackAndWhiteConversion = chbConvertToBlackAndWhite.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Resources.CommonControls_ConvertToBlackAndWhite}", "");
            }
        }

        private void NumericUpAndDownPublishFrom_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Raising the To minimum keeps the range ordered. For example, with From set to 5
                // and To at 3, To's minimum becomes 5 and NumericUpDown lifts To to 5, which in
                // turn fires the To handler. The cast to int drops any fractional part.
                nudPublishTo.Minimum = nudPublishFrom.Value;
                TempSpecificConfig.PublishFromPage = (int)nudPublishFrom.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Resources.CommonControls_PublishPageFrom}", "");
            }
        }

        private void NumericUpAndDownPublishTo_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // This mirrors the From handler: the start page can never be set above the current
                // end page.
                nudPublishFrom.Maximum = nudPublishTo.Value;
                TempSpecificConfig.PublishToPage = (int)nudPublishTo.Value;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Resources.CommonControls_PublishTo}", "");
            }
        }

        private void CheckBoxRemoveThickness_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.RemoveThickness = chbRemoveThickness.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Resources.CommonControls_RemoveThickness}", "");
            }
        }

        private void TextBoxNameOfViews_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The null fallback ensures this handler never stores null in NamesOfViews.
                TempSpecificConfig.NamesOfViews = tbNameOfViews.Text ?? string.Empty;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{lbNameOfViews.Text}", "");
            }
        }

        private void CheckBoxIsoView_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Unchecked always maps to Front. A saved view type other than Iso or Front
                // therefore shows as unchecked and is replaced only when the box is toggled.
                TempSpecificConfig.InventorViewType = chbIsoView.Checked ? InventorViewTypes.Iso : InventorViewTypes.Front;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{chbIsoView.Text}", "");
            }
        }

        private void CheckBoxUseDefaultLod_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.UseDefaultLod = chbUseDefaultLod.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{chbUseDefaultLod.Text}", "");
            }
        }

        private void TextBoxNameOfLods_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The null fallback ensures this handler never stores null in NamesOfLods.
                TempSpecificConfig.NamesOfLods = tbNameOfLods.Text ?? string.Empty;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{lbNameOfLod.Text}", "");
            }
        }
        #endregion

        public sealed override Size GetControlSize()
        {
            // The suggested height is this control's height plus the embedded control's height
            // plus a fixed 60. For example, 400 + 150 + 60 gives 610, and the width is left
            // unchanged.
            int suggestedHeight = Height //Own height
                                  + CommonSpecificConfigurationCtrl.Height //CommonSpecificConfigurationCtrl
                                  + 60;
            return new Size(Width, suggestedHeight);
        }

        private void SetTextInControl()
        {
        }

        /// <summary>
        /// Drawing shows the publishing-range panel and Model shows the view and LOD panel. Any
        /// other source type hides both panels.
        /// </summary>
        private void SetSourceDocumentControls()
        {
            tlpPublishingRange.Visible = TempSpecificConfig.SourceDocumentType == RasterSourceDocumentTypes.Drawing;
            tlpNameOfViews.Visible = TempSpecificConfig.SourceDocumentType == RasterSourceDocumentTypes.Model;
        }

        /// <summary>
        /// Method to ensure the value is convertable int values
        /// </summary>
        /// <param name="resolution"></param>
        private bool IsResolutionValid(string resolution, out RasterResolutionItem ri)
        {
            // Splits a lower-cased text on 'x' and accepts exactly two int parts. For example,
            // "1920X1080" gives 1920 by 1080, while "1x2x3" and "abcx10" return false with ri set
            // to null. int.TryParse allows spaces around the digits, so "1920 x 1080" also passes.
            bool isCorrect = false;
            ri = null;
            int width = 0;
            int height = 0;

            var list = resolution.ToLower().Split('x');

            if (list == null)
            {
                return isCorrect;
            }
            else if (list.Length != 2)
            {
                return isCorrect;
            }

            if (int.TryParse(list[0], out width) && int.TryParse(list[1], out height))
            {
                ri = new RasterResolutionItem(width, height);
                isCorrect = true;
            }

            return isCorrect;

        }

        /// <summary>
        /// Updated die Liste der Parameter hinsichtlich der verfügbaren Publishing Applications
        /// </summary>
        /// <param name="addInventorModel"></param>
        /// <exception cref="Exception"></exception>
        internal void UpdateDocumentTypeList(bool addInventorModel, bool addInventorDrawving, RasterSourceDocumentTypes preferValue)
        {
            // Rebuilds the source-document combo from the two flags and keeps preferValue selected
            // when it is still listed, otherwise selects the first entry. For example, flags false
            // and true with Model preferred give the list Drawing only, and Drawing is selected.
            // With both flags false the combo is left empty.
            try
            {
                // This line needs a current selection: a null SelectedItem throws here, and the
                // exception is wrapped below. Callers evaluate preferValue before this line
                // overwrites the clone's source type.
                this.TempSpecificConfig.SourceDocumentType = cbSourceDocument.SelectedItem.ToString().ToRasterSourceDocumentTypes();

                List<string> items = new List<string>();

                if (addInventorModel)
                {
                    items.Add(RasterSourceDocumentTypes.Model.GetDescription());
                }

                if (addInventorDrawving)
                {
                    items.Add(RasterSourceDocumentTypes.Drawing.GetDescription());
                }

                cbSourceDocument.Items.Clear();
                cbSourceDocument.Items.AddRange(items.ToArray());

                if (cbSourceDocument.Items.Count > 0)
                {
                    if (cbSourceDocument.Items.Contains(preferValue.GetDescription()))
                    {
                        // Setting the selection fires ComboBoxSourceDocument_SelectedIndexChanged,
                        // which stores the chosen type in the clone and updates panel visibility.
                        cbSourceDocument.SelectedItem = preferValue.GetDescription();
                    }
                    else
                    {
                        cbSourceDocument.SelectedIndex = 0;
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.UnableUpdateListOfDocumentTypes, this.GetType().Name, MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// The embedded control for the shared settings. It is the source of the publishing
        /// application and the document-type update flag, and it raises
        /// PublishingApplicationChanged.
        /// </summary>
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl { get; set; }

        /// <summary>
        /// The configuration passed to the constructor. It is read only to seed the clone and to
        /// fill the controls, and no handler writes to it.
        /// </summary>
        private BaseSpecificConfiguration Config { get; set; }

        /// <summary>
        /// The working copy that every handler writes to and that GetValues returns.
        /// </summary>
        private InventorRasterSpecificConfiguration TempSpecificConfig { get; set; }

        /// <summary>
        /// Kept so that saved resolutions can be matched by width and height to a combo index.
        /// </summary>
        private List<RasterResolutionItem> Resolutions { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out all child controls, applies localized resources, places the
        /// controls in table rows and wires their handlers. Compression starts at 99, and the From
        /// and To pages start at 1 with a minimum of 1. These initial values are set before the
        /// ValueChanged handlers are attached, so setting them fires no handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InventorRasterSpecificSettingControl));
            tlpMain = new TableLayoutPanel();
            gbRasterPublicationMethod = new GroupBox();
            cbRasterPublicationMethod = new ComboBox();
            lbRasterPublicationMethod = new Label();
            gbRasterSettings = new GroupBox();
            tlpRasterSettings = new TableLayoutPanel();
            chbRemoveThickness = new CheckBox();
            nudCompresion = new NumericUpDown();
            chbConvertToBlackAndWhite = new CheckBox();
            cbResolution = new ComboBox();
            cbRasterFormat = new ComboBox();
            nudOffset = new NumericUpDown();
            lbResolution = new Label();
            lbRasterFormat = new Label();
            lbCompresion = new Label();
            lbOffset = new Label();
            lbSourceDocument = new Label();
            cbSourceDocument = new ComboBox();
            tlpPublishingRange = new TableLayoutPanel();
            flpMain = new FlowLayoutPanel();
            lbPublishFrom = new Label();
            nudPublishFrom = new NumericUpDown();
            lbPublishTo = new Label();
            nudPublishTo = new NumericUpDown();
            cbPublishingRanges = new ComboBox();
            lbPublishingRange = new Label();
            tlpNameOfViews = new TableLayoutPanel();
            label1 = new Label();
            pnlNameOfViews = new Panel();
            chbUseDefaultLod = new CheckBox();
            tbNameOfLods = new TextBox();
            lbNameOfLod = new Label();
            chbIsoView = new CheckBox();
            tbNameOfViews = new TextBox();
            lbNameOfViews = new Label();
            tlpMain.SuspendLayout();
            gbRasterPublicationMethod.SuspendLayout();
            gbRasterSettings.SuspendLayout();
            tlpRasterSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudCompresion).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudOffset).BeginInit();
            tlpPublishingRange.SuspendLayout();
            flpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudPublishFrom).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudPublishTo).BeginInit();
            tlpNameOfViews.SuspendLayout();
            pnlNameOfViews.SuspendLayout();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbRasterPublicationMethod, 0, 0);
            tlpMain.Controls.Add(gbRasterSettings, 0, 2);
            tlpMain.Name = "tlpMain";
            // 
            // gbRasterPublicationMethod
            // 
            resources.ApplyResources(gbRasterPublicationMethod, "gbRasterPublicationMethod");
            gbRasterPublicationMethod.Controls.Add(cbRasterPublicationMethod);
            gbRasterPublicationMethod.Controls.Add(lbRasterPublicationMethod);
            gbRasterPublicationMethod.Name = "gbRasterPublicationMethod";
            gbRasterPublicationMethod.TabStop = false;
            // 
            // cbRasterPublicationMethod
            // 
            resources.ApplyResources(cbRasterPublicationMethod, "cbRasterPublicationMethod");
            cbRasterPublicationMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRasterPublicationMethod.FormattingEnabled = true;
            cbRasterPublicationMethod.Name = "cbRasterPublicationMethod";
            cbRasterPublicationMethod.SelectedIndexChanged += ComboBoxRasterPublicationMethod_SelectedIndexChanged;
            // 
            // lbRasterPublicationMethod
            // 
            resources.ApplyResources(lbRasterPublicationMethod, "lbRasterPublicationMethod");
            lbRasterPublicationMethod.Name = "lbRasterPublicationMethod";
            // 
            // gbRasterSettings
            // 
            resources.ApplyResources(gbRasterSettings, "gbRasterSettings");
            gbRasterSettings.Controls.Add(tlpRasterSettings);
            gbRasterSettings.Name = "gbRasterSettings";
            gbRasterSettings.TabStop = false;
            // 
            // tlpRasterSettings
            // 
            resources.ApplyResources(tlpRasterSettings, "tlpRasterSettings");
            tlpRasterSettings.Controls.Add(chbRemoveThickness, 0, 13);
            tlpRasterSettings.Controls.Add(nudCompresion, 0, 9);
            tlpRasterSettings.Controls.Add(chbConvertToBlackAndWhite, 0, 12);
            tlpRasterSettings.Controls.Add(cbResolution, 0, 3);
            tlpRasterSettings.Controls.Add(cbRasterFormat, 0, 7);
            tlpRasterSettings.Controls.Add(nudOffset, 0, 11);
            tlpRasterSettings.Controls.Add(lbResolution, 0, 2);
            tlpRasterSettings.Controls.Add(lbRasterFormat, 0, 6);
            tlpRasterSettings.Controls.Add(lbCompresion, 0, 8);
            tlpRasterSettings.Controls.Add(lbOffset, 0, 10);
            tlpRasterSettings.Controls.Add(lbSourceDocument, 0, 0);
            tlpRasterSettings.Controls.Add(cbSourceDocument, 0, 1);
            tlpRasterSettings.Controls.Add(tlpPublishingRange, 0, 4);
            tlpRasterSettings.Controls.Add(tlpNameOfViews, 0, 5);
            tlpRasterSettings.Name = "tlpRasterSettings";
            // 
            // chbRemoveThickness
            // 
            resources.ApplyResources(chbRemoveThickness, "chbRemoveThickness");
            chbRemoveThickness.Name = "chbRemoveThickness";
            chbRemoveThickness.UseVisualStyleBackColor = true;
            chbRemoveThickness.CheckedChanged += CheckBoxRemoveThickness_CheckedChanged;
            // 
            // nudCompresion
            // 
            resources.ApplyResources(nudCompresion, "nudCompresion");
            nudCompresion.Name = "nudCompresion";
            nudCompresion.Value = new decimal(new int[] { 99, 0, 0, 0 });
            nudCompresion.ValueChanged += NumericUpAndDownCompresion_ValueChanged;
            // 
            // chbConvertToBlackAndWhite
            // 
            resources.ApplyResources(chbConvertToBlackAndWhite, "chbConvertToBlackAndWhite");
            chbConvertToBlackAndWhite.Name = "chbConvertToBlackAndWhite";
            chbConvertToBlackAndWhite.UseVisualStyleBackColor = true;
            chbConvertToBlackAndWhite.CheckedChanged += CheckBoxConvertToBlackAndWhite_CheckedChanged;
            // 
            // cbResolution
            // 
            resources.ApplyResources(cbResolution, "cbResolution");
            cbResolution.DropDownStyle = ComboBoxStyle.DropDownList;
            cbResolution.FormattingEnabled = true;
            cbResolution.Name = "cbResolution";
            cbResolution.SelectedIndexChanged += ComboBoxResolution_SelectedIndexChanged;
            // 
            // cbRasterFormat
            // 
            resources.ApplyResources(cbRasterFormat, "cbRasterFormat");
            cbRasterFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbRasterFormat.FormattingEnabled = true;
            cbRasterFormat.Name = "cbRasterFormat";
            cbRasterFormat.SelectedIndexChanged += ComboBoxRasterFormat_SelectedIndexChanged;
            // 
            // nudOffset
            // 
            resources.ApplyResources(nudOffset, "nudOffset");
            nudOffset.Name = "nudOffset";
            nudOffset.ValueChanged += NumericUpAndDownOffset_ValueChanged;
            // 
            // lbResolution
            // 
            resources.ApplyResources(lbResolution, "lbResolution");
            lbResolution.Name = "lbResolution";
            // 
            // lbRasterFormat
            // 
            resources.ApplyResources(lbRasterFormat, "lbRasterFormat");
            lbRasterFormat.Name = "lbRasterFormat";
            // 
            // lbCompresion
            // 
            resources.ApplyResources(lbCompresion, "lbCompresion");
            lbCompresion.Name = "lbCompresion";
            // 
            // lbOffset
            // 
            resources.ApplyResources(lbOffset, "lbOffset");
            lbOffset.Name = "lbOffset";
            // 
            // lbSourceDocument
            // 
            resources.ApplyResources(lbSourceDocument, "lbSourceDocument");
            lbSourceDocument.Name = "lbSourceDocument";
            // 
            // cbSourceDocument
            // 
            resources.ApplyResources(cbSourceDocument, "cbSourceDocument");
            cbSourceDocument.DropDownStyle = ComboBoxStyle.DropDownList;
            cbSourceDocument.FormattingEnabled = true;
            cbSourceDocument.Name = "cbSourceDocument";
            cbSourceDocument.SelectedIndexChanged += ComboBoxSourceDocument_SelectedIndexChanged;
            // 
            // tlpPublishingRange
            // 
            resources.ApplyResources(tlpPublishingRange, "tlpPublishingRange");
            tlpPublishingRange.Controls.Add(flpMain, 0, 2);
            tlpPublishingRange.Controls.Add(cbPublishingRanges, 0, 1);
            tlpPublishingRange.Controls.Add(lbPublishingRange, 0, 0);
            tlpPublishingRange.Name = "tlpPublishingRange";
            // 
            // flpMain
            // 
            resources.ApplyResources(flpMain, "flpMain");
            flpMain.Controls.Add(lbPublishFrom);
            flpMain.Controls.Add(nudPublishFrom);
            flpMain.Controls.Add(lbPublishTo);
            flpMain.Controls.Add(nudPublishTo);
            flpMain.Name = "flpMain";
            // 
            // lbPublishFrom
            // 
            resources.ApplyResources(lbPublishFrom, "lbPublishFrom");
            lbPublishFrom.Name = "lbPublishFrom";
            // 
            // nudPublishFrom
            // 
            resources.ApplyResources(nudPublishFrom, "nudPublishFrom");
            nudPublishFrom.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudPublishFrom.Name = "nudPublishFrom";
            nudPublishFrom.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudPublishFrom.ValueChanged += NumericUpAndDownPublishFrom_ValueChanged;
            // 
            // lbPublishTo
            // 
            resources.ApplyResources(lbPublishTo, "lbPublishTo");
            lbPublishTo.Name = "lbPublishTo";
            // 
            // nudPublishTo
            // 
            resources.ApplyResources(nudPublishTo, "nudPublishTo");
            nudPublishTo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudPublishTo.Name = "nudPublishTo";
            nudPublishTo.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudPublishTo.ValueChanged += NumericUpAndDownPublishTo_ValueChanged;
            // 
            // cbPublishingRanges
            // 
            resources.ApplyResources(cbPublishingRanges, "cbPublishingRanges");
            cbPublishingRanges.DropDownStyle = ComboBoxStyle.DropDownList;
            cbPublishingRanges.FormattingEnabled = true;
            cbPublishingRanges.Name = "cbPublishingRanges";
            cbPublishingRanges.SelectedIndexChanged += ComboBoxPublishingRanges_SelectedIndexChanged;
            // 
            // lbPublishingRange
            // 
            resources.ApplyResources(lbPublishingRange, "lbPublishingRange");
            lbPublishingRange.Name = "lbPublishingRange";
            // 
            // tlpNameOfViews
            // 
            resources.ApplyResources(tlpNameOfViews, "tlpNameOfViews");
            tlpNameOfViews.Controls.Add(label1, 0, 0);
            tlpNameOfViews.Controls.Add(pnlNameOfViews, 0, 1);
            tlpNameOfViews.Name = "tlpNameOfViews";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            label1.UseCompatibleTextRendering = true;
            // 
            // pnlNameOfViews
            // 
            resources.ApplyResources(pnlNameOfViews, "pnlNameOfViews");
            pnlNameOfViews.Controls.Add(chbUseDefaultLod);
            pnlNameOfViews.Controls.Add(tbNameOfLods);
            pnlNameOfViews.Controls.Add(lbNameOfLod);
            pnlNameOfViews.Controls.Add(chbIsoView);
            pnlNameOfViews.Controls.Add(tbNameOfViews);
            pnlNameOfViews.Controls.Add(lbNameOfViews);
            pnlNameOfViews.Name = "pnlNameOfViews";
            // 
            // chbUseDefaultLod
            // 
            resources.ApplyResources(chbUseDefaultLod, "chbUseDefaultLod");
            chbUseDefaultLod.Name = "chbUseDefaultLod";
            chbUseDefaultLod.UseVisualStyleBackColor = true;
            chbUseDefaultLod.CheckedChanged += CheckBoxUseDefaultLod_CheckedChanged;
            // 
            // tbNameOfLods
            // 
            resources.ApplyResources(tbNameOfLods, "tbNameOfLods");
            tbNameOfLods.Name = "tbNameOfLods";
            this.tbNameOfLods.TextChanged += TextBoxNameOfLods_TextChanged;
            // 
            // lbNameOfLod
            // 
            resources.ApplyResources(lbNameOfLod, "lbNameOfLod");
            lbNameOfLod.Name = "lbNameOfLod";
            lbNameOfLod.UseCompatibleTextRendering = true;
            // 
            // chbIsoView
            // 
            resources.ApplyResources(chbIsoView, "chbIsoView");
            chbIsoView.Name = "chbIsoView";
            chbIsoView.UseVisualStyleBackColor = true;
            chbIsoView.CheckedChanged += CheckBoxIsoView_CheckedChanged;
            // 
            // tbNameOfViews
            // 
            resources.ApplyResources(tbNameOfViews, "tbNameOfViews");
            tbNameOfViews.Name = "tbNameOfViews";
            this.tbNameOfViews.TextChanged += TextBoxNameOfViews_TextChanged;
            // 
            // lbNameOfViews
            // 
            resources.ApplyResources(lbNameOfViews, "lbNameOfViews");
            lbNameOfViews.Name = "lbNameOfViews";
            lbNameOfViews.UseCompatibleTextRendering = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "InventorRasterSpecificSettingControl";
            Load += LoadControl;
            tlpMain.ResumeLayout(false);
            gbRasterPublicationMethod.ResumeLayout(false);
            gbRasterPublicationMethod.PerformLayout();
            gbRasterSettings.ResumeLayout(false);
            tlpRasterSettings.ResumeLayout(false);
            tlpRasterSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudCompresion).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudOffset).EndInit();
            tlpPublishingRange.ResumeLayout(false);
            tlpPublishingRange.PerformLayout();
            flpMain.ResumeLayout(false);
            flpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudPublishFrom).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudPublishTo).EndInit();
            tlpNameOfViews.ResumeLayout(false);
            tlpNameOfViews.PerformLayout();
            pnlNameOfViews.ResumeLayout(false);
            pnlNameOfViews.PerformLayout();
            ResumeLayout(false);
        }
    }
}
