/*
 * A settings panel that edits a working copy of an Inventor SAT publishing configuration and hands
 * that copy back when asked. The constructor stores the configuration, builds the controls, then
 * copies its flags into the checkboxes. Each checkbox handler writes its new state straight into
 * the working copy. A nested common-settings control is hosted in the first layout row and gets
 * the same working copy. GetValues copies two properties from that control's result into the
 * working copy and returns it.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using System;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class InventorSatSpecificSettingControl : BaseConfigControl
    {
        #region .ctor.

        /// <summary>
        /// Инициализирует объект <see cref="InventorSatSpecificSettingControl"/>
        /// </summary>
        /// <param name="vpcCore">Класс ядра.</param>
        /// <param name="config">Класс данных.</param>
        public InventorSatSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config) : base(vpcCore)
        {
            // Config must be set before InitializeComponents, because that method reads it to
            // build the working copy.
            Config = config;
            // Загрузка.
            InitializeComponents();
            // Runs after the controls exist so the checkboxes can be filled; setting Checked may
            // fire the handlers, which write the same values back into the working copy.
            UpdateValuesBySaveConfig();
        }

        #endregion .ctor.
        #region Methodes

        #region Initialize

        /// <summary>
        /// Инициализирует сомпоненты.
        /// </summary>
        private void InitializeComponents()
        {
            // Инициализация.
            try
            {
                InitializeComponent();

                this.DisplayName = Properties.Resources.InvSatSpecificSettingControl_DisplayName;
                this.BaseControl = this;

                // A null configuration is replaced by a default one, so later code reading Config
                // does not need a null check.
                if (this.Config == null)
                    this.Config = new InventorSatSpecificConfiguration();

                // Edits go to a clone, so Config keeps its original values while the user works.
                // If Config is not the Inventor SAT type, the `as` cast gives null and a default
                // configuration is used instead.
                TempSpecificConfig = (this.Config as InventorSatSpecificConfiguration)?.Clone() as InventorSatSpecificConfiguration ?? new InventorSatSpecificConfiguration();
                // The nested control gets the same working-copy instance. Its padding keeps this
                // control's top and bottom padding but drops the sides, so it lines up when
                // docked.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(this.VPCCore, TempSpecificConfig)
                {
                    Dock = DockStyle.Fill,
                    Padding = new Padding(0, this.Padding.Top, 0, this.Padding.Bottom)
                };

                // Row 0 puts the common settings above the settings group (row 1) and the
                // component group (row 2) placed by the designer.
                this.tlpMain.Controls.Add(CommonSpecificConfigurationCtrl.BaseControl, 0, 0);

            }
            catch (Exception ex)
            {
                // Failures are shown to the user rather than rethrown, so construction goes on and
                // UpdateValuesBySaveConfig still runs.
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
            }
        }

        #endregion Initialize

        /// <inheritdoc/>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (this.Config != null)
                {
                    // For any other configuration type the checkboxes keep their designer
                    // defaults.
                    if (this.Config is InventorSatSpecificConfiguration inventorSatSpecificConfig)
                    {
                        this.chbIncludeSketches.Checked = inventorSatSpecificConfig.IncludeSketches;
                        this.chbEnableStandardParts.Checked = inventorSatSpecificConfig.EnableStandardParts;
                        this.chbEnableSheetMetalParts.Checked = inventorSatSpecificConfig.EnableSheetMetalParts;
                        this.chbEnableStandardAssemblies.Checked = inventorSatSpecificConfig.EnableStandardAssemblies;
                        this.chbEnableWeldmentAssemblies.Checked = inventorSatSpecificConfig.EnableWeldmentAssemblies;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }


        /// <inheritdoc/>
        public sealed override object GetValues()
        {
            try
            {
                // The nested control's result is cast to the Inventor base type, and only the
                // document-type update flag and the publishing application are taken from it; the
                // checkbox flags are already in the working copy.
                TempSpecificConfig.UpdateInventorDocumentType = ((BaseInventorSpecificConfiguration)(this.CommonSpecificConfigurationCtrl.GetValues())).UpdateInventorDocumentType;
                TempSpecificConfig.InventorPublishingApplication = ((BaseInventorSpecificConfiguration)(this.CommonSpecificConfigurationCtrl.GetValues())).InventorPublishingApplication;

                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed cast, is rethrown with the control name, type
                // and method added so the caller can report it.
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <inheritdoc/>
        public sealed override bool ValidateValues()
        {
            try
            {

                // No checks are made here, so this method always returns true.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableValidateValues, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, this.DisplayName, ex.Message));
            }
        }

        /// <summary>
        ///  Загрузка данных.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                // Runs on the Load event, after construction, so it sees fully built controls.
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message));
            }
        }

        private void CheckBoxIncludeSketches_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Each checkbox handler updates only its own flag, so the working copy always
                // matches what is on screen.
                this.TempSpecificConfig.IncludeSketches = this.chbIncludeSketches.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_IncludeSketches, ex.Message));
            }
        }

        private void CheckBoxEnableStandardParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableStandardParts = this.chbEnableStandardParts.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_EnablePublishingOfStandardParts, ex.Message));
            }
        }

        private void CheckBoxEnableSheetMetalParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableSheetMetalParts = this.chbEnableSheetMetalParts.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_EnablePublishingOfSheetMetalParts, ex.Message));
            }
        }

        private void CheckBoxEnableStandardAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableStandardAssemblies = this.chbEnableStandardAssemblies.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_EnablePublishingOfStandardAssemblies, ex.Message));
            }
        }

        private void CheckBoxEnableWeldmentAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableWeldmentAssemblies = this.chbEnableWeldmentAssemblies.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_EnablePublishingOfWeldmentAssemblies, ex.Message));
            }
        }

        #endregion Methodes

        #region Set values

        /// <summary>
        /// Установка текста в контроле.
        /// </summary>
        private void SetTextInControl()
        {
        }

        #endregion Set values

        #region Properties

        /// <summary>
        /// Created in InitializeComponents. GetValues reads two settings from it.
        /// </summary>
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl { get; set; }

        /// <summary>
        /// The configuration passed to the constructor, or a default one if none was given.
        /// </summary>
        private BaseSpecificConfiguration Config { get; set; }
        /// <summary>
        /// The object GetValues returns: a clone of Config or a new default, changed in place by
        /// the handlers.
        /// </summary>
        private InventorSatSpecificConfiguration TempSpecificConfig { get; set; }

        #endregion
    }
}
