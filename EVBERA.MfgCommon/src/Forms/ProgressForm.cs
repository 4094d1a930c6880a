/*
 * Shows a borderless progress window in the centre of the screen, with a header line, a status
 * line and an optional percentage bar. A caller on the UI thread runs its long work and calls
 * _ShowAdditionalInfo between steps, which updates the labels, repaints the form and processes
 * pending window messages. The header text is stored in MessageHeader and copied to its label on
 * Load.
 */
namespace EVBERA.MfgCommon.Forms
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public class ProgressForm : Form
    {
        private string _MessageHeader;
        public string MessageHeader
        {
            get { return (_MessageHeader); }
            set { _MessageHeader = value;  }
        }

        private System.ComponentModel.Container components = null;
        private Label _MessageHeader_Label;
        private Label _Message_Label;
        private ProgressBar progressBar;

        public ProgressForm(string messageHeader, string appName = "-")
        {
            this.MessageHeader   = messageHeader;
            this.Text            = appName;
            this.Icon            = Graphics.ixsato;

            InitializeComponent();
        }

        /// <summary>
        /// Centres the header in the form; with a form width of 452 and a label width of 100, Left
        /// becomes 176.
        /// </summary>
        private void ProgressForm_Load(object sender, EventArgs e)
        {
            this._Message_Label.Text = "Starting...";

            this._MessageHeader_Label.Text = MessageHeader;
            this._MessageHeader_Label.Left = (this.Size.Width - _MessageHeader_Label.Width) / 2;
            this._MessageHeader_Label.Top  = (this.Height - this._MessageHeader_Label.Height)/ 2;
        }

        /// <summary>
        /// Leaving percent at its default of -1 hides the bar, and values above 100 are capped, so
        /// 150 shows as 100.
        /// </summary>
        public void _ShowAdditionalInfo(string infoMessage, int percent = -1)
        {
            // A null or empty message leaves the labels and bar as they are, but the form is still
            // repainted below.
            if (infoMessage != null && infoMessage.Length > 0)
            {
                this._Message_Label.Text       = infoMessage;
                this._Message_Label.Left       = (this.Size.Width - this._Message_Label.Width) / 2;
                // The status line is placed two header heights below the header's top edge.
                this._Message_Label.Top        = this._MessageHeader_Label.Top + (2* this._MessageHeader_Label.Height);

                if (percent < 0)
                {
                    this.progressBar.Visible = false;
                }
                else
                {
                    this.progressBar.Visible = true;
                    this.progressBar.Maximum = 100;
                    if (percent > this.progressBar.Maximum)
                        percent = this.progressBar.Maximum;
                    else if (percent < 0)
                        percent = 0;
                    this.progressBar.Value = percent;
                }
            }
            // Refresh and DoEvents let the form repaint and respond while the caller keeps the UI
            // thread busy between calls.
            this.Refresh();
            System.Windows.Forms.Application.DoEvents();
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
            this._MessageHeader_Label   = new Label();
            this._Message_Label         = new Label();
            this.progressBar            = new ProgressBar();
            this.SuspendLayout();

            // _MessageHeader_Label
            this._MessageHeader_Label.AutoSize = true;
            this._MessageHeader_Label.Font         = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this._MessageHeader_Label.Location     = new Point(224, 56);
            this._MessageHeader_Label.Name         = "_MessageHeader_Label";
            this._MessageHeader_Label.Size         = new Size(19, 14);
            this._MessageHeader_Label.TabIndex     = 1;
            this._MessageHeader_Label.Text         = "-";
            this._MessageHeader_Label.TextAlign    = ContentAlignment.MiddleCenter;

            // _Message_Label
            this._Message_Label.AutoSize = true;
            this._Message_Label.Font     = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 238);
            this._Message_Label.Location = new Point(224, 86);
            this._Message_Label.Name     = "_Message_Label";
            this._Message_Label.Size     = new Size(19, 14);
            this._Message_Label.TabIndex = 2;
            this._Message_Label.Text     = "-";
            this._Message_Label.TextAlign= ContentAlignment.MiddleCenter;

            // progressBar
            this.progressBar.Dock     = DockStyle.Bottom;
            this.progressBar.Location = new Point(0, 118);
            this.progressBar.Name     = "progressBar";
            this.progressBar.Size     = new Size(452, 10);
            this.progressBar.TabIndex = 3;
            this.progressBar.Visible  = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode       = AutoScaleMode.Font;
            this.ClientSize          = new Size(452, 128);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this._Message_Label);
            this.Controls.Add(this._MessageHeader_Label);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name            = "ProgressForm";
            this.StartPosition   = FormStartPosition.CenterScreen;
            this.Text            = "Ixsato";
            this.Load           += new EventHandler(this.ProgressForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
