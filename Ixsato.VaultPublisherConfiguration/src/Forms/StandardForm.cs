using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.Services;
using Ixsato.VaultPublisherConfiguration.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.Forms
{
    /// <summary>
    /// Represents the standard form for the Vault Publisher Configuration user interface.
    /// </summary>
    public partial class StandardForm : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StandardForm"/> class.
        /// </summary>
        /// <param name="vpcCore">The core component responsible for managing the Vault Publisher Configuration.</param>
        /// <param name="userControl">The user control representing the configuration interface.</param>
        /// <param name="setSize">A boolean value indicating whether to explicitly set the dialog size.</param>
        /// <remarks>
        /// This constructor initializes the form with the specified core component, user control, and size setting.
        /// It then calls the internal initialization logic to set up the form's components and properties.
        /// </remarks>
        public StandardForm(PublisherConfigurationCore vpcCore, IConfigControl userControl, bool setSize)
        {
            VPCCore = vpcCore;
            VaultPublisherControl = userControl;
            SetSize = setSize;
            InitializeComponents();
        }

        /// <summary>
        /// Gets the configuration control hosted in the form.
        /// </summary>
        public IConfigControl VaultPublisherControl { get; }

        /// <summary>
        /// Indicates whether the dialog size should be explicitly set.
        /// </summary>
        public bool SetSize { get; }

        /// <summary>
        /// Gets or sets the title of the form.
        /// </summary>
        public string FormTitle { get; set; }

        /// <summary>
        /// Gets or sets the icon used for the form.
        /// </summary>
        public Icon FormIcon { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the "OK" button is enabled.
        /// </summary>
        public bool ButtonOkEnable { get; set; }

        /// <summary>
        /// Gets or sets the text displayed on the "OK" button.
        /// </summary>
        public string ButtonOkText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the "Help" button is enabled.
        /// </summary>
        public bool ButtonHelpEnable { get; set; }

        /// <summary>
        /// Gets or sets the text displayed on the "Help" button.
        /// </summary>
        public string ButtonHelpText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the "Cancel" button is enabled.
        /// </summary>
        public bool ButtonCancelEnable { get; set; }

        /// <summary>
        /// Gets or sets the text displayed on the "Cancel" button.
        /// </summary>
        public string ButtonCancelText { get; set; }

        /// <summary>
        /// Gets or sets the tooltip text for the "OK" button.
        /// </summary>
        public string ButtonOkToolTipText { get; set; }

        /// <summary>
        /// Gets or sets the tooltip text for the "Help" button.
        /// </summary>
        public string ButtonHelpToolTipText { get; set; }

        /// <summary>
        /// Gets or sets the tooltip text for the "Cancel" button.
        /// </summary>
        public string ButtonCancelToolTipText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the "OK" button is enabled.
        /// </summary>
        public bool EnableControl { get; set; }

        #region PublisherConfigurationCore

        /// <summary>
        /// Gets the core component responsible for the Vault Publisher Configuration.
        /// </summary>
        internal PublisherConfigurationCore VPCCore { get; }

        /// <summary>
        /// Gets the result object associated with the form.
        /// </summary>
        internal Results Result { get; private set; }

        #endregion

        #region Other

        private void InitializeComponents()
        {
            try
            {
                InitializeComponent();

                // These are only defaults. Load applies them after the caller has had a chance to
                // change them.
                EnableControl = true;

                // default -> show OK, Cancel and Help
                ButtonOkEnable = true;
                ButtonCancelEnable = true;
                ButtonHelpEnable = true;

                Result = new Results(VPCCore, "");

                // With no control or no BaseControl, the panel stays empty and OK accepts without
                // validation.
                if (VaultPublisherControl?.BaseControl is not null)
                {
                    // Docking to Fill makes the hosted control resize with the panel.
                    VaultPublisherControl.BaseControl.Dock = DockStyle.Fill;
                    pnl.Controls.Add(VaultPublisherControl.BaseControl);
                }
            }
            catch (Exception ex)
            {
                // Construction errors are shown, not rethrown, so the form is still returned to
                // the caller.
                string msg = string.Format("{0}/{1}:  Initializing error in 'Standard Vault Publisher Form'",
                                           GetType().Name,
                                           System.Reflection.MethodBase.GetCurrentMethod().Name);

                // The control name is added only when it is non-blank.
                if (!string.IsNullOrWhiteSpace(VaultPublisherControl?.DisplayName))
                {
                    msg += string.Format(" of '{0}'", VaultPublisherControl.DisplayName);
                }

                msg += string.Format(".\r\n{0}", ex.Message);
                Messages.ShowErrorMessageBox(msg, "", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Sets the texts and icon for various elements in the form.
        /// </summary>
        /// <remarks>
        /// This method updates the form's title, button labels, tooltips, and other UI elements 
        /// based on the current configuration settings. If specific text or tooltip values are not 
        /// provided, default values are used. The method also handles the initialization of 
        /// properties related to form buttons and their respective tooltips.
        /// </remarks>
        private void SetTextsAndIconInForm()
        {
            try
            {
                // When no icon is set, the application logo is used.
                Icon = FormIcon ?? IconManager.ApplicationLogo;

                // A blank or whitespace title counts as unset. The fallback order is FormTitle,
                // then the control's DisplayName, then the application name.
                if (!string.IsNullOrWhiteSpace(FormTitle))
                {
                    Text = FormTitle;
                }
                else
                {
                    Text = VaultPublisherControl != null && !string.IsNullOrWhiteSpace(VaultPublisherControl.DisplayName)
                           ? VaultPublisherControl.DisplayName
                           : PublisherConfigurationCore.AppNameStatic;
                }

                // The Button…Enable properties control visibility. Whether OK can be clicked is
                // set separately from EnableControl at the end of Load.
                btnOk.Visible = ButtonOkEnable;

                // A blank caption keeps the text applied from resources.
                if (!string.IsNullOrWhiteSpace(ButtonOkText))
                {
                    btnOk.Text = ButtonOkText;
                }

                // The default is written back into the property, so after Load the property holds
                // the tooltip actually shown.
                if (string.IsNullOrWhiteSpace(ButtonOkToolTipText))
                {
                    ButtonOkToolTipText = Resources.CommonControls_ConfirmSettings;
                }

                VPCCore.ToolTips.SetToolTip(btnOk, ButtonOkToolTipText);

                btnHelp.Visible = ButtonHelpEnable;
                if (!string.IsNullOrWhiteSpace(ButtonHelpText))
                {
                    btnHelp.Text = ButtonHelpText;
                }

                if (string.IsNullOrWhiteSpace(ButtonHelpToolTipText))
                {
                    ButtonHelpToolTipText = Resources.CommonControls_Help;
                }

                VPCCore.ToolTips.SetToolTip(btnHelp, ButtonHelpToolTipText);

                btnCancel.Visible = ButtonCancelEnable;
                if (!string.IsNullOrWhiteSpace(ButtonCancelText))
                {
                    btnCancel.Text = ButtonCancelText;
                }

                if (string.IsNullOrWhiteSpace(ButtonCancelToolTipText))
                {
                    ButtonCancelToolTipText = Resources.CommonControls_LeaveSettingsUnchanged;
                }

                VPCCore.ToolTips.SetToolTip(btnCancel, ButtonCancelToolTipText);
            }
            catch (Exception ex)
            {
                string msg = "{0}/{1}: Error while setting texts in StandardForm for '{2}'.\r\n{3}";
                // Only the message text is carried into the new exception, not the original
                // exception. The Load handler catches it and displays it.
                throw new Exception(string.Format(msg,
                                                  GetType().Name,
                                                  System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                  VaultPublisherControl?.DisplayName,
                                                  ex.Message));
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only a bare Escape closes the form. Escape with Shift, Ctrl or Alt goes to the base
            // handling.
            if (ModifierKeys == Keys.None)
            {
                if (keyData == Keys.Escape)
                {
                    Close();
                    // Returning true marks the key as handled, so it is not processed further.
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void LoadForm(object sender, EventArgs e)
        {
            try
            {
                // This must run in Load, not in the constructor, so that the title, icon, caption
                // and tooltip properties a caller sets after construction take effect. If it
                // throws, the size and OK-enabled steps below are skipped.
                SetTextsAndIconInForm();

                // Overwrite ConfigControl size and set dialog size
                if (VaultPublisherControl is not null)
                {
                    // The window is sized from the control and adds 30 px of width and 100 px of
                    // height. For example, a 400×300 control gives a 430×400 window. This happens
                    // whether or not SetSize is true.
                    Size = new Size(VaultPublisherControl.ControlSize.Width + 30,
                                    VaultPublisherControl.ControlSize.Height + 100);

                    if (SetSize)
                    {
                        pnl.AutoScroll = true;
                        pnl.VerticalScroll.Enabled = true;
                        pnl.HorizontalScroll.Enabled = true;
                        // A width of 0 sets no horizontal minimum. The panel scrolls vertically
                        // once it is shorter than the control's height.
                        pnl.AutoScrollMinSize = new Size(0, VaultPublisherControl.ControlSize.Height);
                        pnl.ResumeLayout();
                    }
                }

                // EnableControl decides whether OK is clickable. OK stays visible either way.
                btnOk.Enabled = EnableControl;
            }
            catch (Exception ex)
            {
                string msg = "{0}/{1}: StandardForm load error for '{2}'.\r\n{3}";
                Messages.ShowErrorMessageBox(string.Format(msg,
                                                           GetType().Name,
                                                           System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                           VaultPublisherControl?.DisplayName,
                                                           ex.Message),
                                             "",
                                             MessageBoxButtons.OK);
            }
        }

        private void StandardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting None first keeps the modal dialog open on every path that does not reach
                // the OK assignment below. That includes failed validation and exceptions. The
                // designer gives btnOk no DialogResult of its own.
                DialogResult = DialogResult.None;
                Cursor = Cursors.WaitCursor;
                // Result is created once and reused across OK clicks. Clearing it stops messages
                // from an earlier attempt being shown again.
                Result.ClearResultItems();

                if (VaultPublisherControl?.BaseControl is not null)
                {
                    // Validation runs only when a control with a BaseControl is hosted. Without
                    // one, OK always accepts.
                    if (!VaultPublisherControl.IsValidate)
                    {
                        // If validation fails but the control supplies no result items, the dialog
                        // stays open without any message.
                        if (VaultPublisherControl?.ResultItems is not null)
                        {
                            Result.AddItems(VaultPublisherControl?.ResultItems);
                            Result.ShowResults();
                        }

                        return;
                    }
                }

                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                string msg = "{0}/{1}: Error during confirmation 'StandardForm' for '{2}'.\r\n{3}.";
                Messages.ShowErrorMessageBox(string.Format(msg,
                                                           GetType().Name,
                                                           System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                           VaultPublisherControl?.DisplayName,
                                                           ex.Message),
                                                           "",
                                                           MessageBoxButtons.OK);
            }
            finally
            {
                // The cursor is restored here on every path, including the early return after
                // failed validation and the exception path.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The Cancel button is also the form's CancelButton and carries DialogResult.Cancel.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                string msg = "{0}/{1}: Error during StandardForm closure for '{2}'.\r\n{3}";
                Messages.ShowErrorMessageBox(string.Format(msg,
                                                           GetType().Name,
                                                           System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                           VaultPublisherControl?.DisplayName,
                                                           ex.Message),
                                                           "",
                                                           MessageBoxButtons.OK);
            }
        }

        private void ButtonHelp_Click(object sender, EventArgs e)
        {
            try
            {
                FileLibrary.OpenHelpLink();
            }
            catch (Exception ex)
            {
                // Errors are shown rather than propagated, so a failure to open help leaves the
                // dialog open.
                string msg = "{0}/{1}: Error while opening help for '{2}'.\r\n{3}";
                Messages.ShowErrorMessageBox(string.Format(msg,
                                                           GetType().Name,
                                                           System.Reflection.MethodBase.GetCurrentMethod().Name,
                                                           VaultPublisherControl?.DisplayName,
                                                           ex.Message),
                                                           "",
                                                           MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// This repeats the bare-Escape rule for keys that reach dialog-key processing.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (ModifierKeys == Keys.None)
            {
                if (keyData == Keys.Escape)
                {
                    Close();
                    return true;
                }
            }

            return base.ProcessDialogKey(keyData);
        }
        #endregion
    }
}
