/*
 * A WinForms settings panel that edits the options for publishing Inventor files as STEP
 * (application protocol, tolerance, sketches, which part and assembly kinds to publish, and header
 * text). The constructor stores the passed configuration, builds the controls, then copies the
 * stored values into them. Every change handler writes into TempSpecificConfig, a clone taken
 * during initialisation, not into Config. GetValues copies two fields from the embedded common
 * Inventor control into that clone and returns it. Controls must exist and the combobox must be
 * filled before UpdateValuesBySaveConfig runs, which is why the constructor calls the two methods
 * in that order.
 */
using System;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Properties;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    public class InventorStepSpecificSettingControl : BaseConfigControl
    {
        private System.ComponentModel.IContainer components;
        private GroupBox gbSettings;
        private Label lbIncludeSketches;
        private Label lbTolerance;
        private Label lbApplicationProtocol;
        private NumericUpDown nudTolerance;
        private CheckBox chbIncludeSketches;
        private ComboBox cbApplicationProtocol;
        private TableLayoutPanel tlpMain;
        private GroupBox gbPublishingCompoments;
        private CheckBox chbEnableWeldmentAssemblies;
        private CheckBox chbEnableStandardAssemblies;
        private CheckBox chbEnableSheetMetalParts;
        private CheckBox chbEnableStandardParts;
        private GroupBox gbStepInformation;
        private Label lbOrganization;
        private Label lbDescription;
        private Label lbAuthorization;
        private Label lbAuthor;
        private TextBox tbDescription;
        private TextBox tbAuthorization;
        private TextBox tbOrganization;
        private TextBox tbAuthor;

        public InventorStepSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config) : base(vpcCore)
        {
            // Config must be assigned before InitializeComponents, because that method clones it
            // into the working copy.
            Config = config;
            InitializeComponents();
            UpdateValuesBySaveConfig();
        }

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                DisplayName = Properties.Resources.InvStepSpecificSettingControl_DisplayName;
                // The nested common control is placed in the layout through its own BaseControl at
                // row 0, so setting it to this instance lets a parent host this panel the same
                // way.
                BaseControl = this;

                // With no configuration passed, a default one is used, so both Config and the
                // clone start from default values.
                if (Config == null)
                {
                    Config = new InventorStepSpecificConfiguration();
                }
                // The fallback covers a Config of another BaseSpecificConfiguration type or a
                // Clone that returns another type. Then the working copy is a fresh default, and
                // UpdateValuesBySaveConfig loads nothing because its cast fails.
                TempSpecificConfig = ((Config as InventorStepSpecificConfiguration)?.Clone() as InventorStepSpecificConfiguration) ?? new InventorStepSpecificConfiguration();

                // TempSpecificConfig is already set here. Selecting index 0 inside the fill raises
                // SelectedIndexChanged, and that handler writes into the clone.
                InitializeApplicationProtocolCombobox();

                // Inventor Common Specific control
                CommonSpecificConfigurationCtrl = new InventorCommonSpecificConfigurationControl(VPCCore, TempSpecificConfig)
                {
                    Dock = DockStyle.Fill,
                    Padding = new Padding(0, base.Padding.Top, 0, base.Padding.Bottom)
                };
                // The designer fills rows 1 to 3 of tlpMain, so row 0 is left for the shared
                // Inventor settings.
                tlpMain.Controls.Add(CommonSpecificConfigurationCtrl.BaseControl, 0, 0);

                // The STEP information box is hidden unconditionally. Its text boxes are still
                // loaded, and their handlers still write Author, Organization, Authorization and
                // Description into the working copy.
                gbStepInformation.Visible = false;
            }
            catch (Exception e)
            {
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_InitializeComponents, DisplayName, e.Message));
            }
        }

        private void InitializeApplicationProtocolCombobox()
        {
            try
            {
                // With no protocol list the combobox stays empty, and the protocol in the working
                // copy keeps its cloned value.
                if (VPCCore.Utils.StepApplicationProtocols == null)
                {
                    return;
                }
                // Items are later matched with Contains against GetDescription strings, which
                // compares with Equals. A saved protocol is only reselected if these items equal
                // those description strings.
                cbApplicationProtocol.Items.AddRange(VPCCore.Utils.StepApplicationProtocols.ToArray());
                if (cbApplicationProtocol.Items.Count > 0)
                {
                    // Example: with three protocols, index 0 is selected and the handler stores
                    // the first protocol in the working copy. UpdateValuesBySaveConfig then
                    // reselects the saved one only if its description is in the list. Otherwise
                    // the first protocol stays.
                    cbApplicationProtocol.SelectedIndex = 0;
                }
            }
            catch (Exception e)
            {
                // The exception is wrapped with the class, method and field names and rethrown to
                // InitializeComponents, whose catch shows it.
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableSetValueInCombobox, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, Properties.Resources.CommonControls_ApplicationProtocol, e.Message));
            }
        }

        /// <summary>
        /// Sealed because the constructor calls it, which prevents a derived override from running
        /// on a half-built object.
        /// </summary>
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (Config != null)
                {
                    var config = Config as InventorStepSpecificConfiguration;
                    if (config != null)
                    {
                        // If the saved description is missing, the selection set during
                        // initialisation is kept. That selection is either index 0 or none at all.
                        if (cbApplicationProtocol != null && cbApplicationProtocol.Items.Count > 0 && cbApplicationProtocol.Items.Contains(config.ApplicationProtocol.GetDescription()))
                        {
                            cbApplicationProtocol.SelectedItem = config.ApplicationProtocol.GetDescription();
                        }
                        
                        // NumericUpDown throws if the value lies outside its Minimum to Maximum
                        // range. The catch below then reports it, and the checkboxes and text
                        // boxes after this line keep their previous state.
                        nudTolerance.Value = config.Tolerance;
                        // Each assignment that changes a control raises its change handler, which
                        // writes the same value back into the working copy.
                        chbIncludeSketches.Checked = config.IncludeSketches;
                        chbEnableStandardParts.Checked = config.EnableStandardParts;
                        chbEnableSheetMetalParts.Checked = config.EnableSheetMetalParts;
                        chbEnableStandardAssemblies.Checked = config.EnableStandardAssemblies;
                        chbEnableWeldmentAssemblies.Checked = config.EnableWeldmentAssemblies;

                        tbAuthor.Text = config.Author;
                        tbOrganization.Text = config.Organization;
                        tbAuthorization.Text = config.Authorization;
                        tbDescription.Text = config.Description;
                    }
                }
            }
            catch (Exception e)
            {
                // Load errors are shown in a message box, so construction never fails because of a
                // bad saved value.
                Messages.ShowErrorMessageBox(string.Format(Properties.Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, DisplayName, e.Message));
            }
        }

        /// <summary>
        /// Returns the same working-copy instance on every call. Callers receive a reference, not a
        /// snapshot.
        /// </summary>
        public sealed override object GetValues()
        {
            try
            {
                // The common control's GetValues is called once per field. Only these two fields
                // are taken from its result, and the other STEP fields come from the handlers.
                TempSpecificConfig.UpdateInventorDocumentType = ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).UpdateInventorDocumentType;
                TempSpecificConfig.InventorPublishingApplication = ((BaseInventorSpecificConfiguration)CommonSpecificConfigurationCtrl.GetValues()).InventorPublishingApplication;

                return TempSpecificConfig;
            }
            catch (Exception e)
            {
                // If initialisation stopped before the common control was created, the property is
                // null here. The resulting exception is wrapped and rethrown.
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, e.Message));
            }
        }

        /// <summary>
        /// Accepts every combination of values. No range or text checks are made here.
        /// </summary>
        public sealed override bool ValidateValues()
        {
            try
            {
                return true;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Properties.Resources.CommonControls_UnableValidateValues, GetType().Name, System.Reflection.MethodBase.GetCurrentMethod()?.Name, DisplayName, e.Message));
            }
        }

        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                SetTextInControl();
            }
            catch (Exception exception)
            {
                Messages.ShowErrorMessageBox(string.Format(
                    Properties.Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName,
                    exception.Message));
            }
        }

        private void ComboBoxApplicationProtocol_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // SelectedItem is null when nothing is selected, for example when the protocol
                // list was empty.
                if (cbApplicationProtocol.SelectedItem == null)
                {
                    return;
                }

                // The displayed description string is turned back into the protocol value, which
                // mirrors the GetDescription lookup used when loading.
                TempSpecificConfig.ApplicationProtocol = cbApplicationProtocol.SelectedItem.ToString().ToStepApplicationProtocol();
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_ApplicationProtocol}", "", MessageBoxButtons.OK);
            }
        }

        private void NumberUpDownTolerance_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The value is a decimal with the two decimal places and the step set in the
                // designer.
                TempSpecificConfig.Tolerance = nudTolerance.Value;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_Tolerance}", "", MessageBoxButtons.OK);
            }
        }

        private void CheckBoxIncludeSketches_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.IncludeSketches = chbIncludeSketches.Checked;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_IncludeSketches}", "", MessageBoxButtons.OK);
            }
        }

        private void CheckBoxEnableStandardParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.EnableStandardParts = chbEnableStandardParts.Checked;
            }
            catch (Exception ex)
            {
                // This message includes the exception text, while the other handlers show only the
                // field name.
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_EnablePublishingOfStandardParts}.\r\n{ex.Message}", "", MessageBoxButtons.OK);
            }
        }

        private void CheckBoxEnableSheetMetalParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.EnableSheetMetalParts = chbEnableSheetMetalParts.Checked;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_EnablePublishingOfSheetMetalParts}", "", MessageBoxButtons.OK);
            }
        }

        private void CheckBoxEnableStandardAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.EnableStandardAssemblies = chbEnableStandardAssemblies.Checked;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_EnablePublishingOfStandardAssemblies}", "", MessageBoxButtons.OK);
            }
        }

        private void CheckBoxEnableWeldementAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.EnableWeldmentAssemblies = chbEnableWeldmentAssemblies.Checked;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox(
                    $"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_EnablePublishingOfWeldmentAssemblies}", "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxAuthor_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Text boxes raise TextChanged on every keystroke, so the working copy always
                // holds the current text.
                TempSpecificConfig.Author = tbAuthor.Text;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_Author}", "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxOrganization_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.Organization = tbOrganization.Text;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_Organization}", "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxAuthorization_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.Authorization = tbAuthorization.Text;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_Authorization}", "", MessageBoxButtons.OK);
            }
        }

        private void TextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            try
            {
                TempSpecificConfig.Description = tbDescription.Text;
            }
            catch (Exception)
            {
                Messages.ShowErrorMessageBox($"{Properties.Resources.CommonControls_ErrorDuringChangeValueFor}.\r\n{Properties.Resources.CommonControls_Description}", "", MessageBoxButtons.OK);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Only container-owned components are released here. Child controls are disposed
                // through the base class's Controls collection.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventorStepSpecificSettingControl));
            gbSettings = new GroupBox();
            lbIncludeSketches = new Label();
            lbTolerance = new Label();
            lbApplicationProtocol = new Label();
            nudTolerance = new NumericUpDown();
            chbIncludeSketches = new CheckBox();
            cbApplicationProtocol = new ComboBox();
            tlpMain = new TableLayoutPanel();
            gbPublishingCompoments = new GroupBox();
            chbEnableWeldmentAssemblies = new CheckBox();
            chbEnableStandardAssemblies = new CheckBox();
            chbEnableSheetMetalParts = new CheckBox();
            chbEnableStandardParts = new CheckBox();
            gbStepInformation = new GroupBox();
            lbOrganization = new Label();
            lbDescription = new Label();
            lbAuthorization = new Label();
            lbAuthor = new Label();
            tbDescription = new TextBox();
            tbAuthorization = new TextBox();
            tbOrganization = new TextBox();
            tbAuthor = new TextBox();
            gbSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudTolerance).BeginInit();
            tlpMain.SuspendLayout();
            gbPublishingCompoments.SuspendLayout();
            gbStepInformation.SuspendLayout();
            SuspendLayout();
            // 
            // gbSettings
            // 
            resources.ApplyResources(gbSettings, "gbSettings");
            gbSettings.Controls.Add(lbIncludeSketches);
            gbSettings.Controls.Add(lbTolerance);
            gbSettings.Controls.Add(lbApplicationProtocol);
            gbSettings.Controls.Add(nudTolerance);
            gbSettings.Controls.Add(chbIncludeSketches);
            gbSettings.Controls.Add(cbApplicationProtocol);
            gbSettings.Name = "gbSettings";
            gbSettings.TabStop = false;
            // 
            // lbIncludeSketches
            // 
            resources.ApplyResources(lbIncludeSketches, "lbIncludeSketches");
            lbIncludeSketches.Name = "lbIncludeSketches";
            // 
            // lbTolerance
            // 
            resources.ApplyResources(lbTolerance, "lbTolerance");
            lbTolerance.Name = "lbTolerance";
            // 
            // lbApplicationProtocol
            // 
            resources.ApplyResources(lbApplicationProtocol, "lbApplicationProtocol");
            lbApplicationProtocol.Name = "lbApplicationProtocol";
            // 
            // nudTolerance
            // 
            resources.ApplyResources(nudTolerance, "nudTolerance");
            nudTolerance.DecimalPlaces = 2;
            nudTolerance.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            nudTolerance.Name = "nudTolerance";
            nudTolerance.ValueChanged += NumberUpDownTolerance_ValueChanged;
            // 
            // chbIncludeSketches
            // 
            resources.ApplyResources(chbIncludeSketches, "chbIncludeSketches");
            chbIncludeSketches.Name = "chbIncludeSketches";
            chbIncludeSketches.UseVisualStyleBackColor = true;
            chbIncludeSketches.CheckedChanged += CheckBoxIncludeSketches_CheckedChanged;
            // 
            // cbApplicationProtocol
            // 
            resources.ApplyResources(cbApplicationProtocol, "cbApplicationProtocol");
            cbApplicationProtocol.DropDownStyle = ComboBoxStyle.DropDownList;
            cbApplicationProtocol.FormattingEnabled = true;
            cbApplicationProtocol.Name = "cbApplicationProtocol";
            cbApplicationProtocol.SelectedIndexChanged += ComboBoxApplicationProtocol_SelectedIndexChanged;
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbSettings, 0, 1);
            tlpMain.Controls.Add(gbPublishingCompoments, 0, 2);
            tlpMain.Controls.Add(gbStepInformation, 0, 3);
            tlpMain.Name = "tlpMain";
            // 
            // gbPublishingCompoments
            // 
            resources.ApplyResources(gbPublishingCompoments, "gbPublishingCompoments");
            gbPublishingCompoments.Controls.Add(chbEnableWeldmentAssemblies);
            gbPublishingCompoments.Controls.Add(chbEnableStandardAssemblies);
            gbPublishingCompoments.Controls.Add(chbEnableSheetMetalParts);
            gbPublishingCompoments.Controls.Add(chbEnableStandardParts);
            gbPublishingCompoments.Name = "gbPublishingCompoments";
            gbPublishingCompoments.TabStop = false;
            // 
            // chbEnableWeldmentAssemblies
            // 
            resources.ApplyResources(chbEnableWeldmentAssemblies, "chbEnableWeldmentAssemblies");
            chbEnableWeldmentAssemblies.Name = "chbEnableWeldmentAssemblies";
            chbEnableWeldmentAssemblies.UseVisualStyleBackColor = true;
            chbEnableWeldmentAssemblies.CheckedChanged += CheckBoxEnableWeldementAssemblies_CheckedChanged;
            // 
            // chbEnableStandardAssemblies
            // 
            resources.ApplyResources(chbEnableStandardAssemblies, "chbEnableStandardAssemblies");
            chbEnableStandardAssemblies.Name = "chbEnableStandardAssemblies";
            chbEnableStandardAssemblies.UseVisualStyleBackColor = true;
            chbEnableStandardAssemblies.CheckedChanged += CheckBoxEnableStandardAssemblies_CheckedChanged;
            // 
            // chbEnableSheetMetalParts
            // 
            resources.ApplyResources(chbEnableSheetMetalParts, "chbEnableSheetMetalParts");
            chbEnableSheetMetalParts.Name = "chbEnableSheetMetalParts";
            chbEnableSheetMetalParts.UseVisualStyleBackColor = true;
            chbEnableSheetMetalParts.CheckedChanged += CheckBoxEnableSheetMetalParts_CheckedChanged;
            // 
            // chbEnableStandardParts
            // 
            resources.ApplyResources(chbEnableStandardParts, "chbEnableStandardParts");
            chbEnableStandardParts.Name = "chbEnableStandardParts";
            chbEnableStandardParts.UseVisualStyleBackColor = true;
            chbEnableStandardParts.CheckedChanged += CheckBoxEnableStandardParts_CheckedChanged;
            // 
            // gbStepInformation
            // 
            resources.ApplyResources(gbStepInformation, "gbStepInformation");
            gbStepInformation.Controls.Add(lbOrganization);
            gbStepInformation.Controls.Add(lbDescription);
            gbStepInformation.Controls.Add(lbAuthorization);
            gbStepInformation.Controls.Add(lbAuthor);
            gbStepInformation.Controls.Add(tbDescription);
            gbStepInformation.Controls.Add(tbAuthorization);
            gbStepInformation.Controls.Add(tbOrganization);
            gbStepInformation.Controls.Add(tbAuthor);
            gbStepInformation.Name = "gbStepInformation";
            gbStepInformation.TabStop = false;
            // 
            // lbOrganization
            // 
            resources.ApplyResources(lbOrganization, "lbOrganization");
            lbOrganization.Name = "lbOrganization";
            // 
            // lbDescription
            // 
            resources.ApplyResources(lbDescription, "lbDescription");
            lbDescription.Name = "lbDescription";
            // 
            // lbAuthorization
            // 
            resources.ApplyResources(lbAuthorization, "lbAuthorization");
            lbAuthorization.Name = "lbAuthorization";
            // 
            // lbAuthor
            // 
            resources.ApplyResources(lbAuthor, "lbAuthor");
            lbAuthor.Name = "lbAuthor";
            // 
            // tbDescription
            // 
            resources.ApplyResources(tbDescription, "tbDescription");
            tbDescription.Name = "tbDescription";
            tbDescription.TextChanged += TextBoxDescription_TextChanged;
            // 
            // tbAuthorization
            // 
            resources.ApplyResources(tbAuthorization, "tbAuthorization");
            tbAuthorization.Name = "tbAuthorization";
            tbAuthorization.TextChanged += TextBoxAuthorization_TextChanged;
            // 
            // tbOrganization
            // 
            resources.ApplyResources(tbOrganization, "tbOrganization");
            tbOrganization.Name = "tbOrganization";
            tbOrganization.TextChanged += TextBoxOrganization_TextChanged;
            // 
            // tbAuthor
            // 
            resources.ApplyResources(tbAuthor, "tbAuthor");
            tbAuthor.Name = "tbAuthor";
            tbAuthor.TextChanged += TextBoxAuthor_TextChanged;
            // 
            // InventorStepSpecificSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tlpMain);
            Name = "InventorStepSpecificSettingControl";
            Load += LoadControl;
            gbSettings.ResumeLayout(false);
            gbSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudTolerance).EndInit();
            tlpMain.ResumeLayout(false);
            gbPublishingCompoments.ResumeLayout(false);
            gbPublishingCompoments.PerformLayout();
            gbStepInformation.ResumeLayout(false);
            gbStepInformation.PerformLayout();
            ResumeLayout(false);
        }

        private void SetTextInControl()
        {
        }

        /// <summary>
        /// Set once in InitializeComponents. It wraps the same TempSpecificConfig instance and is
        /// read again in GetValues.
        /// </summary>
        private InventorCommonSpecificConfigurationControl CommonSpecificConfigurationCtrl { get; set; }

        /// <summary>
        /// The configuration as passed, or a default. UpdateValuesBySaveConfig reads it, and no
        /// handler writes to it.
        /// </summary>
        private BaseSpecificConfiguration Config { get; set; }
        /// <summary>
        /// The working copy that every change handler edits and GetValues returns.
        /// </summary>
        private InventorStepSpecificConfiguration TempSpecificConfig { get; set; }
    }
}
