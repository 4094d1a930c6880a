using System;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class OfficePdfSpecificSettingControl : BaseConfigControl
    {
        #region " ctor "

        /// <summary>
        /// Lädt das spezifische Konfigurationssteuerelement für die Einstellungen des Zeichnungsgenerators.
        /// </summary>
        /// <param name="vpcCore">Die Kernklasse des VaultPublisher.</param>
        /// <param name="config">Die Konfiguration.</param>
        public OfficePdfSpecificSettingControl(PublisherConfigurationCore vpcCore,
            CentralConfig.BaseSpecificConfiguration config) : base(vpcCore)
        {
            // Config is set first because InitializeComponents replaces a null value with a
            // default and clones it.
            Config = config;
            InitializeComponents();
            // Runs after the working copy exists, because setting Checked raises CheckedChanged,
            // and those handlers write into TempSpecificConfig.
            UpdateValuesBySaveConfig();
        }

        /// <summary>
        /// Initialisiert das spezifische Konfigurationssteuerelement.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = Properties.Resources.OfficePdfSpecificSettingControl_DisplayName;
                BaseControl = this;
                if (Config == null)
                {
                    Config = new CentralConfig.OfficePdfSpecificConfiguration();
                }

                // The edits go to a clone, so Config stays as saved until the caller stores what
                // GetValues returns. A configuration of another type is replaced by a new default
                // object here.
                TempSpecificConfig = Config is CentralConfig.OfficePdfSpecificConfiguration config
                    ? config.Clone() as CentralConfig.OfficePdfSpecificConfiguration
                    : new CentralConfig.OfficePdfSpecificConfiguration();
            }
            catch (Exception ex)
            {
                // The error is shown rather than rethrown, so the constructor still returns a
                // control even if TempSpecificConfig may be unset.
                Messages.ShowErrorMessageBox(
                    string.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// Einstellungen.
        /// </summary>
        private CentralConfig.BaseSpecificConfiguration Config { get; set; }

        /// <summary>
        /// Temporäre Einstellungen.
        /// </summary>
        private CentralConfig.OfficePdfSpecificConfiguration TempSpecificConfig { get; set; }

        #endregion

        #region "Interfaces"

        /// <summary>
        /// Aktualisiert die Steuerelementwerte
        /// nach Reset der Einstellungen.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (Config != null)
                {
                    // For any other configuration type the checkboxes keep their current state.
                    if (Config is CentralConfig.OfficePdfSpecificConfiguration specificConfig)
                    {
                        // Setting Checked raises CheckedChanged only when the value changes, so
                        // the working copy follows each checkbox. After a reset, both hold the
                        // saved values.
                        chbOnlyActiveSheets.Checked = specificConfig.OnlyActiveSheets;
                        chbPageAsSeparateFile.Checked = specificConfig.SheetAsSeparateFile;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig,
                    GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name,
                    DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Die spezifischen Einstellungen.
        /// </summary>
        /// <returns>Die spezifischen Einstellungen.</returns>
        public sealed override object GetValues()
        {
            try
            {
                // This returns the working copy itself, so later checkbox changes also alter the
                // object the caller holds.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableGetValues,
                    DisplayName, GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod()?.Name, ex.Message));
            }
        }

        /// <summary>
        /// Validiert die Eingabe der Einstellungen.
        /// </summary>
        /// <returns>
        /// <b>true</b> wenn Einstellungen korrekt sind, sonst <b>false</b>.
        /// </returns>
        public sealed override bool ValidateValues()
        {
            try
            {
                // Both settings are plain flags, so every combination is accepted.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableValidateValues,
                    GetType().Name,
                    System.Reflection.MethodBase.GetCurrentMethod()?.Name,
                    DisplayName, ex.Message));
            }
        }

        #endregion

        #region " Events "

        /// <summary>
        /// Lädt das Steuerelement für die PDF Generatorinstellungen.
        /// </summary>
        /// <param name="sender">Benachrichtigender Steuerelement.</param>
        /// <param name="e"><see cref="EventArgs"/>Parameterinstanz mit den Ereignisdaten.</param>
        void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CategoryRulesSettingControl_LoadErrorControl,
                    DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// Hier wird bestimmt, dass nur die aktiven Zeichnungsblätter veröffentlicht werden.
        /// </summary>
        /// <param name="sender">Benachrichtigender Steuerelement.</param>
        /// <param name="e">Parameterinstanz mit den Ereignisdaten.</param>
        private void CheckBoxOnlyActiveSheets_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the working copy changes here. Config is left untouched.
                TempSpecificConfig.OnlyActiveSheets = chbOnlyActiveSheets.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Properties.Resources.CommonControls_PublishOnlyActiveWorksheet}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Event für die Eigenschaft "Page als separate Datei.
        /// </summary>
        /// <param name="sender">Benachrichtigender Steuerelement.</param>
        /// <param name="e">Parameterinstanz mit den Ereignisdaten.</param>
        private void chbPageAsSeparateFile_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The checkbox named PageAsSeparateFile maps to the SheetAsSeparateFile property.
                TempSpecificConfig.SheetAsSeparateFile = chbPageAsSeparateFile.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(
                    $"{Properties.Resources.PageAsSeparateFile}.\r\n{ex.Message}");
            }
        }

        #endregion

        #region " Methods "

        /// <summary>
        /// Text in Steuerelement setzen.
        /// </summary>
        private void SetTextInControl()
        {
        }

        #endregion
    }
}
