/*
 * Edits the Inventor STL export settings, such as output format, units, file structure, resolution
 * preset, the four mesh sliders and two mesh options, without touching the configuration it was
 * given. The application constructor stores the saved configuration, clones it into
 * TempSpecificConfig, fills the combo boxes and presets, and embeds the shared Inventor control
 * that gets the same working copy. It then pushes the saved values into the controls. Every event
 * handler writes the user's change straight into TempSpecificConfig, which GetValues returns. The
 * internalChange flag lets code set slider values without the slider handlers switching the
 * resolution to CUSTOM.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public partial class InventorStlSpecificSettingControl : BaseConfigControl
    {
        #region Konstruktoren
        /// <summary>
        /// konstruktor für den Designer
        /// </summary>
        public InventorStlSpecificSettingControl()
        {
            // Only the designer layout is built here. Config, the working copy, the combo items
            // and the embedded control stay unset.
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor für die Anwendung
        /// </summary>
        /// <param name="vpcCore"></param>
        public InventorStlSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config) : base(vpcCore)
        {
            // Config must be assigned before InitializeComponents, because that method clones it
            // into the working copy.
            Config = config;
            InitializeComponents();
            // Runs after InitializeComponents so the combo boxes are already filled. Saved values
            // can then replace the defaults chosen there.
            UpdateValuesBySaveConfig();
        }
        #endregion Konstruktoren

        #region Privates
        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                // BaseControl points to this control itself, the same way the embedded common
                // control exposes its own BaseControl below.
                DisplayName = "Inventor STL";
                BaseControl = this;

                // Without a saved configuration, the working copy starts from a fresh
                // InventorStlSpecificConfiguration.
                if (Config == null)
                {
                    // create new instance
                    Config = new InventorStlSpecificConfiguration();
                }
                // Edits go to a clone, so Config keeps the saved state. If Config is some other
                // configuration type, the working copy starts fresh and its contents are not used.
                TempSpecificConfig =
                    Config is InventorStlSpecificConfiguration
                        ? ((InventorStlSpecificConfiguration)Config).Clone() as InventorStlSpecificConfiguration
                        : new InventorStlSpecificConfiguration();


                // Each of these helpers wraps its own failure in a new exception. The catch below
                // turns that into a message box, so construction itself does not throw.
                InitializeExportUnits();
                InitializeExportFileStructure();
                InitializeResolutionType();
                InitializeResolutionsTypesDescription();

                // The shared Inventor settings edit the same TempSpecificConfig instance.
                // GetValues reads two of their values back from this control.
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig)
                {
                    Dock = DockStyle.Fill,
                    Padding = new Padding(0, Padding.Top, 0, Padding.Bottom)
                };
                // The embedded control goes into column 0, row 0 of the main table.
                tlpMain.Controls.Add(CommonSpecificConfigurationCtrl.BaseControl, 0, 0);
            }
            catch (Exception ex)
            {
                // Fehlerbehandlung
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, ex.Message), "", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Fills the units combo with the seven StlExportUnits values and their resource display
        /// names, then selects a default.
        /// </summary>
        private void InitializeExportUnits()
        {
            try
            {
                // Without a core, as when the control is built for the designer, the combo keeps
                // the designer's setup.
                if (VPCCore == null)
                {
                    return;
                }
                var itemsInEnum = new Dictionary<StlExportUnits, string>
                {
                    {StlExportUnits.SOURCE_UNIT, Properties.Resources.ValueStlSourceUnit},
                    {StlExportUnits.INCH, Properties.Resources.ValueStlUnitInch},
                    {StlExportUnits.FOOT, Properties.Resources.ValueStlUnitFoot},
                    {StlExportUnits.METER, Properties.Resources.ValueStlUnitMeter},
                    {StlExportUnits.CENTIMETER, Properties.Resources.ValueStlUnitCentimeter},
                    {StlExportUnits.MILLIMETER, Properties.Resources.ValueStlUnitMillimeter},
                    {StlExportUnits.MICRON, Properties.Resources.ValueStlUnitMicron}
                };

                cbStlExportUnitsEnum.SetItemsWithDisplayNames(itemsInEnum);

                // default values
                if (cbStlExportUnitsEnum.Items.Count > 0)
                {
                    // Index 5 is the sixth of the seven entries above. This replaces the
                    // SOURCE_UNIT default set in the designer, and UpdateValuesBySaveConfig may
                    // replace it again with the saved unit.
                    cbStlExportUnitsEnum.SelectedIndex = 5; // setzt StlExportUnits.MILLIMETER
                }
            }
            catch (Exception ex)
            {
                // The failure is reported with the class name, method name and the units resource
                // text, then thrown on to InitializeComponents.
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValueInCombobox,
                    GetType().Name, MethodInfo.GetCurrentMethod().Name,
                    Properties.Resources.CommonControls_StlExportUnits,
                    ex.Message));
            }
        }


        /// <summary>
        /// Fills the file structure combo with its single ONE_FILE entry, selects it and disables
        /// the combo.
        /// </summary>
        private void InitializeExportFileStructure()
        {
            try
            {
                if (VPCCore == null)
                {
                    return;
                }
                var itemsInEnum = new Dictionary<StlExportFileStructure, string>
                {
                    {StlExportFileStructure.ONE_FILE, Properties.Resources.ValueStlFileStructureOneFile}
                };

                // Selecting index 0 raises SelectedIndexChanged, so the working copy's
                // ExportFileStructure becomes ONE_FILE.
                cbStlExportFileStructure.SetItemsWithDisplayNames(itemsInEnum);

                // default values
                if (cbStlExportFileStructure.Items.Count > 0)
                {
                    cbStlExportFileStructure.SelectedIndex = 0; // setzt StlExportFileStructure.ONE_FILE
                }

                // Dropdown soll im Moment nicht aktiv sein, da nur der Wert OneFile zur Verfügung steht. 
                cbStlExportFileStructure.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValueInCombobox,
                    GetType().Name, MethodInfo.GetCurrentMethod().Name,
                    Properties.Resources.CommonControls_StlExportFileStructure,
                    ex.Message));
            }
        }


        /// <summary>
        /// Puts the resolution group into the BREP state, where the four sliders are locked.
        /// </summary>
        private void InitializeResolutionType()
        {
            try
            {
                if (VPCCore == null)
                {
                    return;
                }

                // Checking BREP raises RbResolutionBrep_CheckedChanged only if the button was not
                // already checked. The designer checks it already, so the sliders are disabled
                // explicitly below.
                rbResolutionBrep.Checked = true;
                nsbSurfaceDeviation.Enabled = false;
                nsbNormalDeviation.Enabled = false;
                nsbMaxEdgeLength.Enabled = false;
                nsbAspectRatio.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValuesOnRadioButton,
                    GetType().Name, MethodInfo.GetCurrentMethod().Name,
                    Properties.Resources.CommonControls_StlResolutionType,
                    ex.Message));
            }
        }

        /// <summary>
        /// Replaces the designer's fixed slider captions with texts from the resources.
        /// </summary>
        private void InitializeResolutionsTypesDescription()
        {
            try
            {
                if (VPCCore == null)
                {
                    return;
                }

                nsbAspectRatio.Description = Properties.Resources.Description_StlAspectRatio;
                nsbMaxEdgeLength.Description = Properties.Resources.Description_StlMaxEdgeLength;
                nsbNormalDeviation.Description = Properties.Resources.Description_StlNormalDeviation;
                nsbSurfaceDeviation.Description = Properties.Resources.Description_StlSurfaceDeviation;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValuesOnNumericSliderBox,
                    GetType().Name, MethodInfo.GetCurrentMethod().Name,
                    Properties.Resources.CommonControls_StlResolutionValues,
                    ex.Message));
            }
        }


        /// <summary>
        /// Working copy of the STL settings. All handlers write here, and GetValues returns this
        /// same instance, not a copy.
        /// </summary>
        private Ixsato.VaultPublisherConfiguration.CentralConfig.InventorStlSpecificConfiguration TempSpecificConfig
        {
            get;
            set;
        }

        /// <summary>
        /// Saved configuration passed in by the caller. This control only reads it, in the
        /// constructor and in UpdateValuesBySaveConfig.
        /// </summary>
        private Ixsato.VaultPublisherConfiguration.CentralConfig.BaseSpecificConfiguration Config
        {
            get;
            set;
        }
        /// <summary>
        /// Embedded shared Inventor settings control, which shares TempSpecificConfig.
        /// </summary>
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl
        {
            get;
            set;
        }

        #endregion
        #region Public
        /// <summary>
        /// Loads the saved Config into the controls. Nothing happens when Config is null or not an
        /// InventorStlSpecificConfiguration, and failures are shown in a message box.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (Config != null)
                {
                    var stlSetup = Config as InventorStlSpecificConfiguration;
                    if (stlSetup != null)
                    {
                        // Setting these radio buttons raises their handlers. The binary handler
                        // shows and checks the colour box, which is why the saved ExportColor is
                        // applied last.
                        rbFormatBinary.Checked = (stlSetup.OutputFileType == StlOutputFileType.BINARY);
                        rbFormatAscii.Checked = (stlSetup.OutputFileType == StlOutputFileType.ASCII);

                        // Each comparison yields at most one true value, so only the saved
                        // resolution's button ends up checked. For HIGH, MEDIUM or LOW, its
                        // handler loads that preset into the sliders and the working copy first.
                        rbResolutionBrep.Checked = stlSetup.Resolution == Enums.StlResolution.BREP;
                        rbResolutionCustom.Checked = stlSetup.Resolution == Enums.StlResolution.CUSTOM;
                        rbResolutionHigh.Checked = stlSetup.Resolution == Enums.StlResolution.HIGH;
                        rbResolutionLow.Checked = stlSetup.Resolution == Enums.StlResolution.LOW;
                        rbResolutionMedium.Checked = stlSetup.Resolution == Enums.StlResolution.MEDIUM;

                        // The flag stops the slider handlers from switching the resolution to
                        // CUSTOM. The saved values then overwrite any preset loaded by the radio
                        // handlers above.
                        internalChange = true;
                        nsbSurfaceDeviation.Value = stlSetup.SurfaceDeviation;
                        nsbNormalDeviation.Value = stlSetup.NormalDeviation;
                        nsbMaxEdgeLength.Value = stlSetup.MaxEdgeLength;
                        nsbAspectRatio.Value = stlSetup.AspectRatio;
                        internalChange = false;
                        // The working copy is updated directly because the slider handlers were
                        // suppressed.
                        TempSpecificConfig.SurfaceDeviation = stlSetup.SurfaceDeviation;
                        TempSpecificConfig.NormalDeviation = stlSetup.NormalDeviation;
                        TempSpecificConfig.MaxEdgeLength = stlSetup.MaxEdgeLength;
                        TempSpecificConfig.AspectRatio = stlSetup.AspectRatio;
                        // The combo has items only when InitializeExportUnits ran with a core.
                        // Otherwise it keeps its designer default.
                        if (cbStlExportUnitsEnum.Items.Count > 0)
                        {
                            cbStlExportUnitsEnum.SelectedEnumValue = stlSetup.ExportUnits;
                        }

                        chbAllowToMoveInternalMesh.Checked = stlSetup.AllowMoveMeshNode;
                        chbExportColors.Checked = stlSetup.ExportColor;
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig,
                    GetType().Name,
                    MethodInfo.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message);
                Messages.ShowErrorMessageBox(message, "", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Returns TempSpecificConfig after taking the document type and publishing application
        /// from the embedded common control. That control's values must be a
        /// BaseInventorSpecificConfiguration, or the cast throws and a wrapped exception is raised.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                TempSpecificConfig.UpdateInventorDocumentType =
                    ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).UpdateInventorDocumentType;
                TempSpecificConfig.InventorPublishingApplication =
                    ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).InventorPublishingApplication;
                // The caller gets the live working copy. Later edits in this control keep changing
                // that same object.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                string message = string.Format(Properties.Resources.CommonControls_UnableGetValues,
                    DisplayName,
                    GetType().Name,
                    MethodInfo.GetCurrentMethod().Name,
                    ex.Message);

                throw new Exception(message);
            }

        }

        /// <summary>
        /// Accepts every state and returns true.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                return true;

            }
            catch (Exception ex)
            {
                string message = string.Format(Properties.Resources.CommonControls_UnableValidateValues,
                    GetType().Name,
                    MethodInfo.GetCurrentMethod().Name,
                    DisplayName,
                    ex.Message);

                throw new Exception(message);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Calls SetTextInControl and reports any failure in a message box.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            // stellt sicher, dass die Werte in die Controls eingefügt und somit dann angezeigt werden. Ohne das wären 
            // keine Werte in einem statischen Control.
            try
            {
                SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Copies the selected unit into the working copy. A null selection, such as while items
        /// are being replaced, is ignored.
        /// </summary>
        private void CbStlExportUnitsEnum_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbStlExportUnitsEnum.SelectedItem == null)
                {
                    return;
                }

                //selectedItem not null
                TempSpecificConfig.ExportUnits = cbStlExportUnitsEnum.SelectedEnumValue;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlExportUnits, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same pattern as the units combo, for the file structure.
        /// </summary>
        private void CbStlExportFileStructure_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cbStlExportFileStructure.SelectedItem == null)
                {
                    return;
                }

                //selectedItem not null
                TempSpecificConfig.ExportFileStructure = cbStlExportFileStructure.SelectedEnumValue;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlExportFileStructure, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on every change of the button's state, checked or unchecked, with no check of
        /// Checked. It sets BINARY, then shows and checks the colour box, which in turn sets
        /// ExportColor to true through its own handler.
        /// </summary>
        private void RbFormatBinary_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.OutputFileType = StlOutputFileType.BINARY;
                chbExportColors.Visible = true;
                chbExportColors.Checked = true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlFormatBinary, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Runs on every change of the button's state. It sets ASCII, clears ExportColor and hides
        /// the colour box.
        /// </summary>
        private void RbFormatAscii_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.OutputFileType = StlOutputFileType.ASCII;
                TempSpecificConfig.ExportColor = false;
                chbExportColors.Checked = false;
                chbExportColors.Visible = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_FormatASCII, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Ignores the uncheck event, so only the newly selected preset applies its values.
        /// </summary>
        private void RbResolutionHigh_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbResolutionHigh.Checked)
            {
                return;
            }

            // High preset values. Each one lies within the slider ranges set in the designer: 0 to
            // 100, 0 to 41, 0 to 100 and 0 to 21.5.
            var cr = new ConfigurationResolution
            {
                StlResolution = StlResolution.HIGH,
                SurfaceDeviation = 0.005,
                NormalDeviation = 10,
                MaxEdgeLength = 100,
                AspectRatio = 21.5
            };

            SetResolutionEnable(cr);
        }

        private void RbResolutionMedium_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbResolutionMedium.Checked)
            {
                return;
            }

            // Medium preset: surface deviation 0.016 and normal deviation 15. Max edge length and
            // aspect ratio match the other presets.
            var cr = new ConfigurationResolution
            {
                StlResolution = StlResolution.MEDIUM,
                SurfaceDeviation = 0.016,
                NormalDeviation = 15,
                MaxEdgeLength = 100,
                AspectRatio = 21.5
            };

            SetResolutionEnable(cr);
        }

        private void RbResolutionLow_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbResolutionLow.Checked)
            {
                return;
            }

            // Low preset: surface deviation 0.051 and normal deviation 20.
            var cr = new ConfigurationResolution
            {
                StlResolution = StlResolution.LOW,
                SurfaceDeviation = 0.051,
                NormalDeviation = 20,
                MaxEdgeLength = 100,
                AspectRatio = 21.5
            };

            SetResolutionEnable(cr);
        }

        /// <summary>
        /// True while code is setting slider values. SetValueChangedOnCustom then does nothing, so
        /// a preset or a loaded value does not count as a custom edit.
        /// </summary>
        private bool internalChange = false;

        /// <summary>
        /// Sets CUSTOM and unlocks the sliders, keeping their current values. There is no Checked
        /// test, so this also runs when Custom is unchecked. The radio handler that runs next then
        /// sets its own resolution.
        /// </summary>
        private void RbResolutionCustom_CheckedChanged(object sender, EventArgs e)
        {
            internalChange = true;
            try
            {
                TempSpecificConfig.Resolution = StlResolution.CUSTOM;
                nsbSurfaceDeviation.Enabled = true;
                nsbNormalDeviation.Enabled = true;
                nsbMaxEdgeLength.Enabled = true;
                nsbAspectRatio.Enabled = true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlResolutionCustom, ex.Message), "", MessageBoxButtons.OK);
            }
            internalChange = false;

        }

        /// <summary>
        /// Sets BREP and locks all four sliders. Like the Custom handler, it has no Checked test.
        /// </summary>
        private void RbResolutionBrep_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.Resolution = StlResolution.BREP;
                nsbSurfaceDeviation.Enabled = false;
                nsbNormalDeviation.Enabled = false;
                nsbMaxEdgeLength.Enabled = false;
                nsbAspectRatio.Enabled = false;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlResolutionBREP, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Mirrors the colour box into the working copy, including changes made by code in the
        /// format handlers.
        /// </summary>
        private void ChbExportColors_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.ExportColor = chbExportColors.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlExportColors, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        private void ChbAllowToMoveInternalMesh_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.AllowMoveMeshNode = chbAllowToMoveInternalMesh.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlAllowToMoveInternalMesh, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// All four slider handlers share SetValueChangedOnCustom, so moving any slider stores all
        /// four values.
        /// </summary>
        private void NsbSurfaceDeviation_OnValueChanged(object sender, EventArgs e)
        {
            SetValueChangedOnCustom();
        }

        private void NsbNormalDeviation_OnValueChanged(object sender, EventArgs e)
        {
            SetValueChangedOnCustom();
        }

        private void NsbMaxEdgeLength_OnValueChanged(object sender, EventArgs e)
        {
            SetValueChangedOnCustom();
        }

        private void NsbAspectRatio_OnValueChanged(object sender, EventArgs e)
        {
            SetValueChangedOnCustom();
        }

        /// <summary>
        /// Turns a user's slider edit into a CUSTOM resolution.
        /// </summary>
        private void SetValueChangedOnCustom()
        {
            if (internalChange)
            {
                return;
            }

            try
            {
                // All four values are copied, not just the changed one. For example, moving
                // surface deviation after choosing Medium stores that value together with 15, 100
                // and 21.5.
                TempSpecificConfig.Resolution = StlResolution.CUSTOM;
                TempSpecificConfig.SurfaceDeviation = nsbSurfaceDeviation.Value;
                TempSpecificConfig.NormalDeviation = nsbNormalDeviation.Value;
                TempSpecificConfig.MaxEdgeLength = nsbMaxEdgeLength.Value;
                TempSpecificConfig.AspectRatio = nsbAspectRatio.Value;

                // Checking Custom runs its handler only if Custom was not already checked, and
                // that handler keeps the slider values just stored.
                rbResolutionCustom.Checked = true;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("{0}.\r\n{1}", Properties.Resources.CommonControls_ErrorDuringChangeValueFor, Properties.Resources.CommonControls_StlResolutionCustom, ex.Message), "", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Holds one preset: the resolution value and the four slider values that
        /// SetResolutionEnable applies.
        /// </summary>
        private class ConfigurationResolution
        {
            public StlResolution StlResolution { get; set; }
            public double SurfaceDeviation { get; set; }
            public double NormalDeviation { get; set; }
            public double MaxEdgeLength { get; set; }
            public double AspectRatio { get; set; }
        }

        /// <summary>
        /// Applies a preset to the sliders and the working copy, then unlocks the sliders. A later
        /// slider move then switches to CUSTOM through SetValueChangedOnCustom.
        /// </summary>
        private void SetResolutionEnable(ConfigurationResolution config)
        {
            // Setting the slider values below raises ValueChanged. Without the flag, each write
            // would switch the resolution to CUSTOM and check the Custom button.
            internalChange = true;
            try
            {
                TempSpecificConfig.Resolution = config.StlResolution;
                nsbSurfaceDeviation.Value = config.SurfaceDeviation;
                nsbNormalDeviation.Value = config.NormalDeviation;
                nsbMaxEdgeLength.Value = config.MaxEdgeLength;
                nsbAspectRatio.Value = config.AspectRatio;
                // The working copy is filled from the preset directly, because the slider handlers
                // are suppressed.
                TempSpecificConfig.SurfaceDeviation = config.SurfaceDeviation;
                TempSpecificConfig.NormalDeviation = config.NormalDeviation;
                TempSpecificConfig.MaxEdgeLength = config.MaxEdgeLength;
                TempSpecificConfig.AspectRatio = config.AspectRatio;
                nsbSurfaceDeviation.Enabled = true;
                nsbNormalDeviation.Enabled = true;
                nsbMaxEdgeLength.Enabled = true;
                nsbAspectRatio.Enabled = true;
            }
            catch (Exception)
            {
                throw;
            }
            internalChange = false;
        }

        /// <summary>
        /// set texts and contents
        /// </summary>
        private void SetTextInControl()
        {
        }

        #endregion

    }
}
