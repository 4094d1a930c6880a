/*
 * Shows a message in a resizable dialog whose read-only, vertically scrolling text box can hold
 * long, multi-line text. The window's position and size are restored by Utils on Load and saved on
 * FormClosing. The single button is both AcceptButton and CancelButton, so Enter, Escape and a
 * click all close the dialog.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public class MsgBoxMultiLine : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btn_OK;
        /// <summary>
        /// Public, so callers can change the text box after construction.
        /// </summary>
        public TextBox textBox_Msg;

        public MsgBoxMultiLine(string message, string caption)
        {
            InitializeComponent();
            this.Text                   = caption;
            this.textBox_Msg.Text       = message;
            this.Icon                   = Graphics.ixsato;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MsgBoxMultiLine_Load(object sender, EventArgs e)
        {
            Utils.FormRestore(this);
        }

        private void MsgBoxMultiLine_FormClosing(object sender, FormClosingEventArgs e)
        {
            Utils.FormSave(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btn_OK     = new Button();
            this.textBox_Msg= new TextBox();
            this.SuspendLayout();

            this.btn_OK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btn_OK.DialogResult = DialogResult.Cancel;
            this.btn_OK.Location = new Point(392, 138);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new Size(90, 30);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "&Cancel";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);

            this.textBox_Msg.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox_Msg.Location = new Point(12, 12);
            this.textBox_Msg.Multiline = true;
            this.textBox_Msg.Name = "textBox_Msg";
            this.textBox_Msg.ReadOnly = true;
            this.textBox_Msg.ScrollBars = ScrollBars.Vertical;
            this.textBox_Msg.Size = new Size(470,120);
            this.textBox_Msg.TabIndex = 1;

            this.AcceptButton        = this.btn_OK;
            this.AutoScaleDimensions = new SizeF(8F, 18F);
            this.AutoScaleMode       = AutoScaleMode.Font;
            this.CancelButton        = this.btn_OK;
            this.ClientSize          = new Size(494, 180);
            this.Controls.Add(this.textBox_Msg);
            this.Controls.Add(this.btn_OK);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this.Name = "MsgBoxMultiLine";
            this.Text = "Ixsato";
            this.FormClosing += new FormClosingEventHandler(this.MsgBoxMultiLine_FormClosing);
            this.Load += new EventHandler(this.MsgBoxMultiLine_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
