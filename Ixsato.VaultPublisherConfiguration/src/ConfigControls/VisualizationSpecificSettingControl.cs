/*
 * A Windows Forms settings page that edits eight DWF publishing flags, two for each of assemblies,
 * parts, drawings and presentations, and hands them back as a VisualizationSpecificConfiguration.
 * The constructor stores the saved configuration, builds the controls and a working configuration
 * from it, and then pushes the saved flags into the check boxes. After that, every CheckedChanged
 * handler writes its box's state into TempSpecificConfig rather than into Config, and GetValues
 * returns that working object. Each "only system" box is enabled only while its matching publish
 * box is checked, and this pairing is set both on load and on each toggle.
 */
namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Ixsato.VaultPublisherConfiguration.CentralConfig;
    using Autodesk.Connectivity.WebServices;
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
    using Properties;

    /// <summary>
    /// User interface for Visualization Specific Configuration.
    /// </summary>
    [SuppressMessage("Major Bug", "S3877:Exceptions should not be thrown from unexpected methods", Justification = "Methods with the same name but different parameters are not a problem.")]
    public class VisualizationSpecificSettingControl : BaseConfigControl
    {
        /// <summary>
        /// Passed to Dispose together with the control; it is released only when it is not null.
        /// </summary>
        private IContainer components;
        private GroupBox gbSettings;
        private CheckBox chbParts;
        private CheckBox chbAssemblies;
        private CheckBox chbDrawings;
        private TableLayoutPanel tlpMain;
        private TableLayoutPanel tlpSettings;
        /// <summary>
        /// In tlpSettings, column 0 holds the four publish boxes and column 1 their "only system"
        /// partners, with rows 0 to 3 being assemblies, parts, drawings and presentations.
        /// </summary>
        private CheckBox chbOnlySystemPartsDwf;
        private CheckBox chbOnlySystemAssembliesDwf;
        private CheckBox chbPresentations;
        private CheckBox chbOnlySystemDrawingsDwf;
        private CheckBox chbOnlySystemPresentationsDwf;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisualizationSpecificSettingControl"/> class.
        /// </summary>
        /// <param name="vpcCore">Core of Publisher configuration.</param>
        /// <param name="config">Saved configuration in Category rules. If null than not configuration loaded from file yet.</param>
        [SuppressMessage("Major Code Smell", "S1699:Constructors should only call non-overridable methods", Justification = "UpdateValuesBySaveConfig is also overridable in other classes.")]
        public VisualizationSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            // Config may be null here; InitializeComponents replaces null with a default
            // configuration before anything reads it.
            this.Config = config;
            // This must run before UpdateValuesBySaveConfig, because setting Checked there raises
            // handlers that need both the check boxes and TempSpecificConfig to exist.
            this.InitializeComponents();
            this.UpdateValuesBySaveConfig();
        }

        /// <summary>
        /// Method for load and initialize components to control.
        /// </summary>
        private void InitializeComponents()
        {
            // Any failure is reported in a message box instead of thrown, so the constructor still
            // finishes and still calls UpdateValuesBySaveConfig.
            try
            {
                this.InitializeComponent();

                this.DisplayName = Resources.VisualizationSpecificSettingControl_DisplayName;

                this.BaseControl = this;

                // A null configuration means nothing has been loaded from file yet, so a default
                // one takes its place and the type test below succeeds.
                if (Config == null)
                {
                    Config = new VisualizationSpecificConfiguration();
                }

                // If Config is some other BaseSpecificConfiguration subtype, the working copy
                // becomes a fresh default VisualizationSpecificConfiguration while Config keeps
                // its own type; UpdateValuesBySaveConfig then skips loading and the boxes stay at
                // their designer states.
                TempSpecificConfig = Config is VisualizationSpecificConfiguration config ? config.Clone() as VisualizationSpecificConfiguration : new VisualizationSpecificConfiguration();
            }
            catch (Exception e)
            {
                // The message is built from the display name and the exception text.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, e.Message));
            }
        }

        #region common management controls from BaseConfigControl

        /// <summary>
        /// Get values from save configuration in file.
        /// </summary>
        [SuppressMessage("Major Code Smell", "S1644:\"null\" should not be used when type is generic", Justification = "Because it is a standard call of the form \"ex.Message\".")]
        public sealed override void UpdateValuesBySaveConfig()
        {
            try
            {
                if (this.Config != null)
                {
                    // Only a VisualizationSpecificConfiguration carries these flags; any other
                    // type leaves every check box untouched.
                    if (this.Config is VisualizationSpecificConfiguration visualizationSpecificConfiguration)
                    {
                        // Setting Checked raises CheckedChanged only when the value actually
                        // changes; in that case the handler writes the same value back into
                        // TempSpecificConfig and updates the partner box's Enabled state.
                        this.chbAssemblies.Checked = visualizationSpecificConfiguration.EnablePublishAssembliesDwf;
                        this.chbParts.Checked = visualizationSpecificConfiguration.EnablePublishPartsDwf;
                        this.chbDrawings.Checked = visualizationSpecificConfiguration.EnablePublishDrawingsDwf;
                        this.chbPresentations.Checked = visualizationSpecificConfiguration.EnablePublishPresentationsDwf;
                        this.chbOnlySystemAssembliesDwf.Checked = visualizationSpecificConfiguration.EnableOnlySystemDwfAssemblies;
                        this.chbOnlySystemPartsDwf.Checked = visualizationSpecificConfiguration.EnableOnlySystemDwfParts;
                        this.chbOnlySystemDrawingsDwf.Checked = visualizationSpecificConfiguration.EnableOnlySystemDwfDrawings;
                        this.chbOnlySystemPresentationsDwf.Checked = visualizationSpecificConfiguration.EnableOnlySystemDwfPresentations;

                        // These lines are still needed because a box whose saved value equals its
                        // current state raises no event, so its partner's Enabled state would
                        // otherwise stay as the designer left it.
                        this.chbOnlySystemAssembliesDwf.Enabled = this.chbAssemblies.Checked;
                        this.chbOnlySystemPartsDwf.Enabled = this.chbParts.Checked;
                        this.chbOnlySystemDrawingsDwf.Enabled = this.chbDrawings.Checked;
                        this.chbOnlySystemPresentationsDwf.Enabled = this.chbPresentations.Checked;
                    }
                }
            }
            catch (Exception e)
            {
                // The message is built from the class name, method name, display name and
                // exception text.
                Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, e.Message));
            }
        }

        /// <summary>
        /// Method returns values from control.
        /// </summary>
        /// <returns>Object with values from controls.</returns>
        [SuppressMessage("Major Code Smell", "S1644:\"null\" should not be used when type is generic", Justification = "Because it is a standard call of the form \"ex.Message\".")]
        public sealed override object GetValues()
        {
            try
            {
                // This returns the same working object that the handlers keep changing, not
                // Config, so the caller sees later toggles through this reference.
                return TempSpecificConfig;
            }
            catch (Exception ex)
            {
                // Any exception is rewrapped as a plain Exception whose message names the page,
                // class and method and includes the original message.
                throw new Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Method checks if values in control are correct.
        /// </summary>
        /// <returns>If values is corrects then true in otherway false.</returns>
        [SuppressMessage("Major Code Smell", "S1644:\"null\" should not be used when type is generic", Justification = "Because it is a standard call of the form \"ex.Message\".")]
        public sealed override bool ValidateValues()
        {
            try
            {
                // No flag combination is rejected; the method only empties the result list and
                // always reports success unless Clear throws.
                this.ResultItems.Clear();

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CommonControls_UnableValidateValues, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, DisplayName, ex.Message));
            }
        }
        #endregion

        #region control events

        /// <summary>
        /// Wired to the Load event in InitializeComponent; SetTextInControl has an empty body, so
        /// the error branch is reached only if that call throws.
        /// </summary>
        private void LoadControl(object sender, EventArgs e)
        {
            try
            {
                this.SetTextInControl();
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message));
            }
        }

        /// <summary>
        /// The four publish handlers follow one pattern: store the flag, then enable or disable the
        /// matching "only system" box.
        /// </summary>
        private void CheckBoxAssemblies_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnablePublishAssembliesDwf = this.chbAssemblies.Checked;

                // Disabling the partner box leaves its Checked value and its flag in
                // TempSpecificConfig as they were, so an unchecked publish box can still sit
                // beside a stored "only system" value of true.
                this.chbOnlySystemAssembliesDwf.Enabled = this.chbAssemblies.Checked;
            }
            catch (Exception ex)
            {
                // The error text names the affected file type through a shared resource format.
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueFor, Resources.CommonControls_Assemblies, ex.Message));
            }
        }

        private void CheckBoxParts_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnablePublishPartsDwf = this.chbParts.Checked;

                this.chbOnlySystemPartsDwf.Enabled = this.chbParts.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueFor, Resources.CommonControls_Parts, ex.Message));
            }
        }

        private void CheckBoxDrawings_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnablePublishDrawingsDwf = this.chbDrawings.Checked;

                this.chbOnlySystemDrawingsDwf.Enabled = this.chbDrawings.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueFor, Resources.CommonControls_Drawings, ex.Message));
            }
        }

        private void CheckBoxPresentations_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnablePublishPresentationsDwf = this.chbPresentations.Checked;

                this.chbOnlySystemPresentationsDwf.Enabled = this.chbPresentations.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueFor, Resources.CommonControls_Presentations, ex.Message));
            }
        }

        /// <summary>
        /// The four "only system" handlers store only their own flag and do not look at whether the
        /// matching publish flag is set.
        /// </summary>
        private void CheckBoxOnlySystemAssembliesDwf_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableOnlySystemDwfAssemblies = this.chbOnlySystemAssembliesDwf.Checked;
            }
            catch (Exception ex)
            {
                // Each "only system" box has its own resource message, which receives only the
                // exception text.
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromAssemblies, ex.Message));
            }
        }

        private void CheckBoxOnlySystemPartsDwf_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableOnlySystemDwfParts = this.chbOnlySystemPartsDwf.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromParts, ex.Message));
            }
        }

        private void CheckBoxOnlySystemDrawingsDwf_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableOnlySystemDwfDrawings = this.chbOnlySystemDrawingsDwf.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromDrawings, ex.Message));
            }
        }

        private void CheckBoxOnlySystemPresentationsDwf_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.TempSpecificConfig.EnableOnlySystemDwfPresentations = this.chbOnlySystemPresentationsDwf.Checked;
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromPresentations, ex.Message));
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Save configuration from variable in file.
        /// </summary>
        private BaseSpecificConfiguration Config { get; set; }

        /// <summary>
        /// The working configuration that the handlers edit and that GetValues returns; it is
        /// either a clone of Config or a new default object.
        /// </summary>
        private VisualizationSpecificConfiguration TempSpecificConfig { get; set; }

        /// <summary>
        /// Set text to controls
        /// </summary>
        private void SetTextInControl()
        {
        }
        #endregion

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Components from the container are released only on explicit disposal, not when the
            // finalizer runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base class gets to release its own resources whatever the value of disposing.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Major Code Smell", "S1854:Unused assignments should be removed", Justification = "Variable 'resources' is used in code generated by Visual Studio (for example lines: resources.ApplyResources(...)).")]
        [SuppressMessage("Major Code Smell", "S1481:Unused local variables should be removed", Justification = "Variable 'resources' is used in code generated by Visual Studio (for example lines: resources.ApplyResources(...)).")]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VisualizationSpecificSettingControl));
            this.gbSettings = new System.Windows.Forms.GroupBox();
            this.tlpSettings = new System.Windows.Forms.TableLayoutPanel();
            this.chbOnlySystemPartsDwf = new System.Windows.Forms.CheckBox();
            this.chbOnlySystemAssembliesDwf = new System.Windows.Forms.CheckBox();
            this.chbDrawings = new System.Windows.Forms.CheckBox();
            this.chbParts = new System.Windows.Forms.CheckBox();
            this.chbPresentations = new System.Windows.Forms.CheckBox();
            this.chbAssemblies = new System.Windows.Forms.CheckBox();
            this.chbOnlySystemDrawingsDwf = new System.Windows.Forms.CheckBox();
            this.chbOnlySystemPresentationsDwf = new System.Windows.Forms.CheckBox();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.gbSettings.SuspendLayout();
            this.tlpSettings.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSettings
            // 
            resources.ApplyResources(this.gbSettings, "gbSettings");
            this.gbSettings.Controls.Add(this.tlpSettings);
            this.gbSettings.Name = "gbSettings";
            this.gbSettings.TabStop = false;
            // 
            // tlpSettings
            // 
            resources.ApplyResources(this.tlpSettings, "tlpSettings");
            this.tlpSettings.Controls.Add(this.chbOnlySystemPartsDwf, 1, 1);
            this.tlpSettings.Controls.Add(this.chbOnlySystemAssembliesDwf, 1, 0);
            this.tlpSettings.Controls.Add(this.chbDrawings, 0, 2);
            this.tlpSettings.Controls.Add(this.chbParts, 0, 1);
            this.tlpSettings.Controls.Add(this.chbPresentations, 0, 3);
            this.tlpSettings.Controls.Add(this.chbAssemblies, 0, 0);
            this.tlpSettings.Controls.Add(this.chbOnlySystemDrawingsDwf, 1, 2);
            this.tlpSettings.Controls.Add(this.chbOnlySystemPresentationsDwf, 1, 3);
            this.tlpSettings.Name = "tlpSettings";
            // 
            // chbOnlySystemPartsDwf
            // 
            resources.ApplyResources(this.chbOnlySystemPartsDwf, "chbOnlySystemPartsDwf");
            this.chbOnlySystemPartsDwf.Name = "chbOnlySystemPartsDwf";
            this.chbOnlySystemPartsDwf.UseVisualStyleBackColor = true;
            this.chbOnlySystemPartsDwf.CheckedChanged += new System.EventHandler(this.CheckBoxOnlySystemPartsDwf_CheckedChanged);
            // 
            // chbOnlySystemAssembliesDwf
            // 
            resources.ApplyResources(this.chbOnlySystemAssembliesDwf, "chbOnlySystemAssembliesDwf");
            this.chbOnlySystemAssembliesDwf.Name = "chbOnlySystemAssembliesDwf";
            this.chbOnlySystemAssembliesDwf.UseVisualStyleBackColor = true;
            this.chbOnlySystemAssembliesDwf.CheckedChanged += new System.EventHandler(this.CheckBoxOnlySystemAssembliesDwf_CheckedChanged);
            // 
            // chbDrawings
            // 
            resources.ApplyResources(this.chbDrawings, "chbDrawings");
            this.chbDrawings.Name = "chbDrawings";
            this.chbDrawings.UseVisualStyleBackColor = true;
            this.chbDrawings.CheckedChanged += new System.EventHandler(this.CheckBoxDrawings_CheckedChanged);
            // 
            // chbParts
            // 
            resources.ApplyResources(this.chbParts, "chbParts");
            this.chbParts.Name = "chbParts";
            this.chbParts.UseVisualStyleBackColor = true;
            this.chbParts.CheckedChanged += new System.EventHandler(this.CheckBoxParts_CheckedChanged);
            // 
            // chbPresentations
            // 
            resources.ApplyResources(this.chbPresentations, "chbPresentations");
            this.chbPresentations.Name = "chbPresentations";
            this.chbPresentations.UseVisualStyleBackColor = true;
            this.chbPresentations.CheckedChanged += new System.EventHandler(this.CheckBoxPresentations_CheckedChanged);
            // 
            // chbAssemblies
            // 
            resources.ApplyResources(this.chbAssemblies, "chbAssemblies");
            this.chbAssemblies.Name = "chbAssemblies";
            this.chbAssemblies.UseVisualStyleBackColor = true;
            this.chbAssemblies.CheckedChanged += new System.EventHandler(this.CheckBoxAssemblies_CheckedChanged);
            // 
            // chbOnlySystemDrawingsDwf
            // 
            resources.ApplyResources(this.chbOnlySystemDrawingsDwf, "chbOnlySystemDrawingsDwf");
            this.chbOnlySystemDrawingsDwf.Name = "chbOnlySystemDrawingsDwf";
            this.chbOnlySystemDrawingsDwf.UseVisualStyleBackColor = true;
            this.chbOnlySystemDrawingsDwf.CheckedChanged += new System.EventHandler(this.CheckBoxOnlySystemDrawingsDwf_CheckedChanged);
            // 
            // chbOnlySystemPresentationsDwf
            // 
            resources.ApplyResources(this.chbOnlySystemPresentationsDwf, "chbOnlySystemPresentationsDwf");
            this.chbOnlySystemPresentationsDwf.Name = "chbOnlySystemPresentationsDwf";
            this.chbOnlySystemPresentationsDwf.UseVisualStyleBackColor = true;
            this.chbOnlySystemPresentationsDwf.CheckedChanged += new System.EventHandler(this.CheckBoxOnlySystemPresentationsDwf_CheckedChanged);
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.gbSettings, 0, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // VisualizationSpecificSettingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpMain);
            this.Name = "VisualizationSpecificSettingControl";
            this.Load += new System.EventHandler(this.LoadControl);
            this.gbSettings.ResumeLayout(false);
            this.tlpSettings.ResumeLayout(false);
            this.tlpSettings.PerformLayout();
            this.tlpMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
