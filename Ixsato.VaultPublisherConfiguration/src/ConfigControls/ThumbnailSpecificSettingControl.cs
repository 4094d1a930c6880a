/*
 * Shows and edits the thumbnail module's specific settings: raster format and size, JPEG quality
 * and the icon fallback. It follows the same order as the Inventor PDF page. The constructor keeps
 * the configuration, makes a working copy and the controls, then loads the copy into them.
 * GetValues writes the controls back into that copy and returns the same instance on every call.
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
    /// The settings page of the thumbnail module: the raster format, size and JPEG quality, and whether
    /// an icon is written when there is no thumbnail. Edits go to a copy of the module's specific
    /// configuration (the defaults when it was given another type); GetValues writes the fields into
    /// the copy and returns it.
    /// </summary>
    public class ThumbnailSpecificSettingControl : BaseConfigControl
    {
        private TableLayoutPanel tlpMain;
        private EnumComboBox2<SupportedRasterFormats> cbRasterFormat;
        private EnumComboBox2<RasterSize> cbRasterSize;
        private NumericUpDown nudJepgQuality;
        private CheckBox chbWriteIconWhenThumbnailNotAvailable;

        public ThumbnailSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private BaseSpecificConfiguration Config { get; }

        private ThumbnailSpecificConfiguration TempSpecificConfig { get; set; }

        private void InitializeComponents()
        {
            try
            {
                // Anything other than a ThumbnailSpecificConfiguration, including null, is
                // replaced by a new default object rather than cloned.
                TempSpecificConfig = (Config as ThumbnailSpecificConfiguration)?.Clone() as ThumbnailSpecificConfiguration ?? new ThumbnailSpecificConfiguration();
                InitializeComponent();
                BaseControl = this;
                DisplayName = PublishModuleTypes.PublishingThumbnail.GetDescription();
            }
            catch (Exception ex)
            {
                // The failure is only reported; construction continues, and
                // UpdateValuesBySaveConfig then reports its own error if the controls or the copy
                // are missing.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Sealed, so the constructor's call runs this body; it fills the controls from the working
        /// copy, not from Config.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                cbRasterFormat.SelectedEnumValue = TempSpecificConfig.RasterFormat;
                cbRasterSize.SelectedEnumValue = TempSpecificConfig.RasterSize;
                ConfigControlLayout.SetNumber(nudJepgQuality, TempSpecificConfig.JepgQuality);
                chbWriteIconWhenThumbnailNotAvailable.Checked = TempSpecificConfig.WriteIconWhenThumbnailNotAvailable;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }

        public sealed override object GetValues()
        {
            try
            {
                TempSpecificConfig.RasterFormat = cbRasterFormat.SelectedEnumValue;
                TempSpecificConfig.RasterSize = cbRasterSize.SelectedEnumValue;
                // nudJepgQuality is bounded 1–100, so the int cast always fits; any fraction is
                // dropped.
                TempSpecificConfig.JepgQuality = (int)nudJepgQuality.Value;
                TempSpecificConfig.WriteIconWhenThumbnailNotAvailable = chbWriteIconWhenThumbnailNotAvailable.Checked;
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // The failure is rethrown with the original message folded into the text, so
                // callers get an exception here rather than a message box.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// RasterSize entries are labelled by ToString, so WH254 appears under its own name, while
        /// raster formats are labelled by GetDescription. JPEG quality is limited to 1–100.
        /// </summary>
        private void InitializeComponent()
        {
            tlpMain = ConfigControlLayout.CreateTable();
            SuspendLayout();
            cbRasterFormat = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_RasterFormat, ConfigControlLayout.EnumCombo<SupportedRasterFormats>(v => v.GetDescription()));
            cbRasterSize = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_RasterSize, ConfigControlLayout.EnumCombo<RasterSize>(v => v.ToString()));
            nudJepgQuality = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_JpegQuality, ConfigControlLayout.Number(1, 100));
            chbWriteIconWhenThumbnailNotAvailable = ConfigControlLayout.AddRow(tlpMain, Resources.CommonControls_WriteIconWhenThumbnailNotAvailable, new CheckBox());
            ConfigControlLayout.Finish(tlpMain);
            Controls.Add(tlpMain);
            Name = nameof(ThumbnailSpecificSettingControl);
            Size = new System.Drawing.Size(500, 400);
            ResumeLayout(false);
        }
    }
}
