/*
 * Lays out a fixed-size dialog of four labelled text boxes, stacked 30 pixels apart, above OK and
 * Cancel buttons that Enter and Esc also trigger, and masks the password box.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// SQL Server login dialog used by DbData.SqlConnect. The caller fills and reads the public text
    /// boxes; server and database can be edited only when allowServerDb is set.
    /// </summary>
    public class SqlLoginForm : Form
    {
        public TextBox m_tb_server;
        public TextBox m_tb_database;
        public TextBox m_tb_user;
        public TextBox m_tb_pass;
        private Button btn_OK;
        private Button btn_Cancel;

        public SqlLoginForm(string caption, bool allowServerDb)
        {
            // Runs first, as the lines below set properties of the text boxes it creates.
            InitializeComponent();
            this.Text                   = caption;
            this.Icon                   = Graphics.ixsato;
            this.m_tb_server.ReadOnly   = !allowServerDb;
            this.m_tb_database.ReadOnly = !allowServerDb;
        }

        private TextBox AddField(string label, int top)
        {
            // The label starts 3 pixels below the box's top so its text lines up with the box
            // text.
            this.Controls.Add(new Label { Text = label, Location = new Point(12, top + 3), AutoSize = true });
            var textBox = new TextBox { Location = new Point(110, top), Size = new Size(220, 22) };
            this.Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.m_tb_server   = AddField("Server", 12);
            this.m_tb_database = AddField("Databáze", 42);
            this.m_tb_user     = AddField("Uživatel", 72);
            this.m_tb_pass     = AddField("Heslo", 102);
            this.m_tb_pass.UseSystemPasswordChar = true;

            this.btn_OK     = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(154, 140), Size = new Size(85, 28) };
            this.btn_Cancel = new Button { Text = "Storno", DialogResult = DialogResult.Cancel, Location = new Point(245, 140), Size = new Size(85, 28) };
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);

            this.AcceptButton    = this.btn_OK;
            this.CancelButton    = this.btn_Cancel;
            this.ClientSize      = new Size(344, 180);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox     = false;
            this.MinimizeBox     = false;
            this.Name            = "SqlLoginForm";
            this.StartPosition   = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
