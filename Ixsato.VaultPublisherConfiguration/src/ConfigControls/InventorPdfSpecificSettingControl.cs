/*
 * Shows and edits the Inventor PDF module's specific settings. The constructor keeps the given
 * configuration, builds a working copy and the controls, then loads the copy into the controls.
 * That order matters because UpdateValuesBySaveConfig reads both the copy and the controls. The
 * shared Inventor options control gets the same copy, so its edits and this page's fields land in
 * one object. GetValues writes the page's fields into that copy and hands back the same instance
 * on every call.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Inventor PDF module: the Inventor options, the range of sheets, black
    /// and white, line thickness and vector resolution. Edits go to a copy of the module's specific
    /// configuration (the defaults when it was given another type); GetValues writes the fields into
    /// the copy and returns it.
    /// </summary>
    public class InventorPdfSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl;
        private EnumComboBox2<InventorDrawingPublishRanges> cbPublishingRange;
        private NumericUpDown nudPublishFromPage;
        private NumericUpDown nudPublishToPage;
        private CheckBox chbSheetAsSeparateFile;
        private CheckBox chbBlackAndWhiteConversion;
        private CheckBox chbRemoveThickness;
        private NumericUpDown nudVectorResolution;

        public InventorPdfSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private InventorPdfSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // A null configuration, one of another type, or a Clone result of another type all
                // fall back to a new default object.
                TempSpecificConfig = (Config as InventorPdfSpecificConfiguration)?.Clone() as InventorPdfSpecificConfiguration ?? new InventorPdfSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.InventorPdf.GetDescription();
                // The shared Inventor options write straight into the same working copy.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig) { Dock = DockStyle.Top, Height = 68 };
                Controls.Add(CommonSpecificConfigurationCtrl);
            }
            catch (Exception ex)
            {
                // A failure here is only reported; the constructor still goes on to
                // UpdateValuesBySaveConfig, which then reports its own error if the controls or
                // the copy were not created.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Sealed, so the call from the constructor runs this body and no subclass override. It
        /// fills every control from the working copy, not from Config, so after GetValues it shows
        /// what was last written back.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbPublishingRange.SelectedEnumValue = TempSpecificConfig.PublishingRange;
                ConfigControlLayout.SetNumber(nudPublishFromPage, TempSpecificConfig.PublishFromPage);
                ConfigControlLayout.SetNumber(nudPublishToPage, TempSpecificConfig.PublishToPage);
                chbSheetAsSeparateFile.Checked = TempSpecificConfig.SheetAsSeparateFile;
                chbBlackAndWhiteConversion.Checked = TempSpecificConfig.BlackAndWhiteConversion;
                chbRemoveThickness.Checked = TempSpecificConfig.RemoveThickness;
                ConfigControlLayout.SetNumber(nudVectorResolution, TempSpecificConfig.VectorResolution);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Copies each control's value into the working copy and returns that copy. Unlike the
        /// other methods, a failure is rethrown as a new exception whose text carries the original
        /// message, so the caller must handle it.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                TempSpecificConfig.PublishingRange = cbPublishingRange.SelectedEnumValue;
                // The cast to int drops any fraction; the box limits the value to 1–9999, so it
                // always fits.
                TempSpecificConfig.PublishFromPage = (int)nudPublishFromPage.Value;
                TempSpecificConfig.PublishToPage = (int)nudPublishToPage.Value;
                TempSpecificConfig.SheetAsSeparateFile = chbSheetAsSeparateFile.Checked;
                TempSpecificConfig.BlackAndWhiteConversion = chbBlackAndWhiteConversion.Checked;
                TempSpecificConfig.RemoveThickness = chbRemoveThickness.Checked;
                TempSpecificConfig.VectorResolution = (int)nudVectorResolution.Value;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Builds the table row by row: each AddRow call puts a labelled control into tlpMain and
        /// returns it for its field. The range list offers AllSheets, CurrentSheet and SheetRange
        /// only, so NA and AllSeparated can't be picked here. Page numbers run from 1 to 9999 and
        /// the vector resolution from 100 to 4800. Layout is suspended while the rows are added.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbPublishingRange = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishingRange,
                ConfigControlLayout.EnumCombo<InventorDrawingPublishRanges>(v => v.GetDescription(), InventorDrawingPublishRanges.AllSheets, InventorDrawingPublishRanges.CurrentSheet, InventorDrawingPublishRanges.SheetRange));
            nudPublishFromPage = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishPageFrom, ConfigControlLayout.Number(1, 9999));
            nudPublishToPage = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_PublishTo, ConfigControlLayout.Number(1, 9999));
            chbSheetAsSeparateFile = ConfigControlLayout.AddRow(tlpMain, Resources.PageAsSeparateFile, new CheckBox());
            chbBlackAndWhiteConversion = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_ConvertToBlackAndWhite, new CheckBox());
            chbRemoveThickness = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_RemoveThickness, new CheckBox());
            nudVectorResolution = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_VectorResolution, ConfigControlLayout.Number(100, 4800));
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(InventorPdfSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
