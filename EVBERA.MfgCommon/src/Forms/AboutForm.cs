/*
 * Shows a fixed-size dialog that describes one assembly. A constructor chooses the assembly,
 * either given directly or as the entry, executing or calling assembly, and the language of the
 * labels; InitializeComponent then builds the controls and hooks up the event handlers. When the
 * form is shown, AboutForm_Shown reads the assembly's attributes, file version and location
 * through the Assembly* properties. It appends them, with Czech or English labels, to the
 * read-only text box using format strings from the Resource class. Both link labels share one
 * handler that opens their text through the shell, and the OK button closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EVBERA.MfgCommon.Properties;

namespace EVBERA.MfgCommon.Forms
{
    /// <summary>
    /// Shared About form
    /// Place it in common so other apps can use it
    /// </summary>
    public class AboutForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// The first value, cz, is the enum default of 0, so a form built without a language shows
        /// Czech labels.
        /// </summary>
        public enum Language { cz, en };
        public enum AssemblyType { Entry, Executing, Calling };

        /// <summary>
        /// Read by every Assembly* property, so it must be set before the form is shown or those
        /// properties fail on a null reference.
        /// </summary>
        private Assembly m_assembly;        // Assembly whose information is displayed
        private Language m_language;        // Display localized text

        /// <summary>
        /// Stays null unless the designer adds components to it, which is why Dispose checks it
        /// before disposing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pPicture;
        private System.Windows.Forms.TextBox tbAbout;
        private System.Windows.Forms.LinkLabel llWeb;
        private System.Windows.Forms.LinkLabel llEmail;
        private System.Windows.Forms.Button btnOk;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="assembly">Assembly thats information will be displayed when the form opens.</param>
        // Used to link to an object's AssemblyInfo metatdata
        public AboutForm(Assembly assembly)
        {
            // Runs first in every constructor because it creates the controls and subscribes
            // Shown, LinkClicked and Click; without it AboutForm_Shown would never fill the text
            // box.
            InitializeComponent();

            // m_language is left at its default, cz.
            m_assembly = assembly;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="assembly">Assembly thats information will be displayed when the form opens.</param>
        /// <param name="lang">Language of the displayed text</param>
        // Used to link to an object's AssemblyInfo metatdata
        public AboutForm(Assembly assembly, Language lang)
        {
            InitializeComponent();

            m_assembly = assembly;
            m_language = lang;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="assemblyType">Which assembly's information will be displayed</param>
        /// <param name="lang">Language of the displayed text</param>
        // Used to link to an object's AssemblyInfo metatdata
        public AboutForm(AssemblyType assemblyType, Language lang)
        {
            InitializeComponent();

            // The chosen assembly is fixed here; later changes to the running program do not
            // change what the form shows.
            switch (assemblyType)
            {
                case AssemblyType.Entry:
                    m_assembly = Assembly.GetEntryAssembly();
                    break;
                case AssemblyType.Executing:
                    // Returns the assembly that contains AboutForm itself, not the application
                    // that opens it.
                    m_assembly = Assembly.GetExecutingAssembly();
                    break;
                case AssemblyType.Calling:
                    // Returns the assembly whose code called this constructor, which is the
                    // assembly that creates the form.
                    m_assembly = Assembly.GetCallingAssembly();
                    break;
                // Reached only for an integer cast to AssemblyType that matches none of the three
                // members.
                default: throw new NotImplementedException("Unknown assembly type: " + assemblyType.ToString());
            }
            m_language = lang;
        }

        /// <summary>
        /// The assembly's localized title.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                // GetCustomAttributes returns an empty array when the attribute is absent, so only
                // the Length check is needed before taking info[0].
                Object[] info = m_assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (info.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)info[0];
                    if (!string.IsNullOrEmpty(titleAttribute.Title))
                        return titleAttribute.Title;
                }
                // Used when the title attribute is missing or empty; a code base ending in
                // Tool.exe yields "Tool".
                return System.IO.Path.GetFileNameWithoutExtension(m_assembly.CodeBase);
            }
        }

        /// <summary>
        /// The assembly's version number.
        /// </summary>
        public string AssemblyVersion
        {
            get
            {
                // Get version from file
                FileVersionInfo fileInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(m_assembly.Location);
                // Takes the product version from the file's version resource, which can differ
                // from the assembly version in the metadata.
                return fileInfo.ProductVersion;
            }
        }

        /// <summary>
        /// The assembly's full file name
        /// </summary>
        public string AssemblyFullFileName
        {
            get
            {
                return m_assembly.Location;
            }
        }

        /// <summary>
        /// The assembly's description.
        /// </summary>
        public string AssemblyDescription
        {
            get
            {
                Object[] info = m_assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                // An absent attribute gives the literal text "Not found!" rather than null, so the
                // formatted line still prints; AssemblyProduct, AssemblyCopyright and
                // AssemblyCompany follow the same rule.
                if (info.Length == 0)
                    return "Not found!";
                else
                    return ((AssemblyDescriptionAttribute)info[0]).Description;
            }
        }

        /// <summary>
        /// The assembly's product.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                Object[] info = m_assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (info.Length == 0)
                    return "Not found!";
                else
                    return ((AssemblyProductAttribute)info[0]).Product;
            }
        }

        /// <summary>
        /// The assembly's copyright.
        /// </summary>
        public string AssemblyCopyright
        {
            get
            {
                Object[] info = m_assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (info.Length == 0)
                    return "Not found!";
                else
                    return ((AssemblyCopyrightAttribute)info[0]).Copyright;
            }
        }

        /// <summary>
        /// The assembly's company.
        /// </summary>
        public string AssemblyCompany
        {
            get
            {
                Object[] info = m_assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (info.Length == 0)
                    return "Not found!";
                else
                    return ((AssemblyCompanyAttribute)info[0]).Company;
            }
        }

        //EventHandlers

        private void Link_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Both llWeb and llEmail use this handler, so the target is taken from the clicked
            // label's own text.
            string target = ((System.Windows.Forms.Label)sender).Text;
            if (!target.StartsWith("http://") && !target.StartsWith("mailto:"))
                target = "http://" + target;

            // With UseShellExecute the shell picks the program registered for the scheme, such as
            // the default browser for http or the mail client for mailto.
            Process.Start(new ProcessStartInfo()
            {
                FileName = target,              // use shell command
                UseShellExecute = true,         // use shell command
                WorkingDirectory = Path.GetTempPath() // use user's temp working folder
            });
        }

        /// <summary>
        /// Ok-Button: Close the dialog!
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            // Enter and Esc reach this button too, because the designer code sets it as both
            // AcceptButton and CancelButton.
            Close();
        }

        // Form Initialization - Primarily the message text (edit to meet your needs)
        private void AboutForm_Shown(object sender, System.EventArgs e)
        {
            // Localization
            string strInNacteno = m_language == Language.cz ? "načteno dne" : "loaded on";
            // Each label is chosen once from m_language and passed to the format strings below as
            // the first argument.
            string strComputerName = m_language == Language.cz ? "Computer name:" : "Name of the Computer:";
            string strAssemblyInfo = m_language == Language.cz ? "Informace o aplikaci:" : "Assembly Information:";
            string strTitle = m_language == Language.cz ? "Aplikace" : "Assembly";
            string strVersion = m_language == Language.cz ? "Verze" : "Version";
            string strFileName = m_language == Language.cz ? "Jméno souboru" : "File Name";
            string strDir = m_language == Language.cz ? "Adresář" : "Dir";

            // Info box
            Text = string.Format(Resource.About_Text_1);
            // Each line is appended to whatever the text box already holds, so the order of these
            // calls is the order of the lines in the dialog.
            tbAbout.Text += string.Format(Resource.About_Text_2, strInNacteno, AssemblyDescription);
            tbAbout.Text += string.Format(Resource.About_Text_3, strComputerName, Environment.MachineName);
            tbAbout.Text += string.Format(Resource.About_Text_2, strAssemblyInfo, AssemblyProduct);
            tbAbout.Text += string.Format(Resource.About_Text_3, strTitle, AssemblyTitle);
            tbAbout.Text += string.Format(Resource.About_Text_3, strVersion, AssemblyVersion);
            // Splits the path at the last directory separator. For "C:\Apps\Tool.exe", nPomlcMalos is 7,
            // the name is "Tool.exe" and the directory is "C:\Apps".
            int nPomlcMalos = AssemblyFullFileName.LastIndexOf(Path.DirectorySeparatorChar);
            // Everything after the last separator is the file name; when there is no separator,
            // nPomlcMalos is -1 and the whole string becomes the name.
            tbAbout.Text += string.Format(Resource.About_Text_2, strFileName, AssemblyFullFileName.Substring(nPomlcMalos + 1));
            // Requires a directory separator in the location, because an index of -1 makes
            // Substring(0, -1) throw ArgumentOutOfRangeException.
            tbAbout.Text += string.Format(Resource.About_Text_5, strDir, AssemblyFullFileName.Substring(0, nPomlcMalos));
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pPicture = new System.Windows.Forms.PictureBox();
            this.tbAbout = new System.Windows.Forms.TextBox();
            this.llWeb = new System.Windows.Forms.LinkLabel();
            this.llEmail = new System.Windows.Forms.LinkLabel();
            this.btnOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // pPicture
            // 
            this.pPicture.BackColor = System.Drawing.Color.Transparent;
            this.pPicture.Image = Graphics.ixsato152x152;
            this.pPicture.Location = new System.Drawing.Point(13, 12);
            this.pPicture.Name = "pPicture";
            this.pPicture.Size = new System.Drawing.Size(152, 152);
            this.pPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pPicture.TabIndex = 13;
            this.pPicture.TabStop = false;
            // 
            // tbAbout
            // 
            this.tbAbout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbAbout.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.tbAbout.Location = new System.Drawing.Point(175, 12);
            this.tbAbout.Margin = new System.Windows.Forms.Padding(7, 3, 3, 3);
            this.tbAbout.Multiline = true;
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.ReadOnly = true;
            this.tbAbout.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbAbout.Size = new System.Drawing.Size(435, 249);
            this.tbAbout.TabIndex = 24;
            this.tbAbout.TabStop = false;
            // 
            // llWeb
            // 
            this.llWeb.AutoSize = true;
            this.llWeb.Location = new System.Drawing.Point(10, 243);
            this.llWeb.Name = "llWeb";
            this.llWeb.Size = new System.Drawing.Size(145, 14);
            this.llWeb.TabIndex = 27;
            this.llWeb.TabStop = true;
            this.llWeb.Text = "http://www.vendor.example";
            this.llWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_LinkClicked);
            // 
            // llEmail
            // 
            this.llEmail.AutoSize = true;
            this.llEmail.Location = new System.Drawing.Point(10, 279);
            this.llEmail.Name = "llEmail";
            this.llEmail.Size = new System.Drawing.Size(163, 14);
            this.llEmail.TabIndex = 28;
            this.llEmail.TabStop = true;
            this.llEmail.Text = "mailto:helpdesk@vendor.example";
            this.llEmail.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Link_LinkClicked);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnOk.Location = new System.Drawing.Point(521, 267);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 30);
            this.btnOk.TabIndex = 29;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AboutForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOk;
            this.ClientSize = new System.Drawing.Size(624, 306);
            this.ControlBox = false;
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.llWeb);
            this.Controls.Add(this.llEmail);
            this.Controls.Add(this.tbAbout);
            this.Controls.Add(this.pPicture);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.Padding = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutForm";
            this.Shown += new System.EventHandler(this.AboutForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.pPicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
