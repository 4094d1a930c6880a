namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class NumericSliderBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NumericSliderBox));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLabel = new System.Windows.Forms.Label();
            this.lblUnits = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblMinValue = new System.Windows.Forms.Label();
            this.lblMaxValue = new System.Windows.Forms.Label();
            this.tbValue = new System.Windows.Forms.TextBox();
            this.doubleTrackBar1 = new DoubleTrackBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleTrackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUnits, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.tbValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.doubleTrackBar1, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblLabel
            // 
            resources.ApplyResources(this.lblLabel, "lblLabel");
            this.lblLabel.Name = "lblLabel";
            // 
            // lblUnits
            // 
            resources.ApplyResources(this.lblUnits, "lblUnits");
            this.lblUnits.Name = "lblUnits";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblMinValue, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblMaxValue, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblMinValue
            // 
            resources.ApplyResources(this.lblMinValue, "lblMinValue");
            this.lblMinValue.Name = "lblMinValue";
            // 
            // lblMaxValue
            // 
            resources.ApplyResources(this.lblMaxValue, "lblMaxValue");
            this.lblMaxValue.Name = "lblMaxValue";
            // 
            // tbValue
            // 
            resources.ApplyResources(this.tbValue, "tbValue");
            this.tbValue.Name = "tbValue";
            this.tbValue.TextChanged += new System.EventHandler(this.tbValue_TextChanged);
            this.tbValue.Leave += new System.EventHandler(this.tbValue_Leave);
            // 
            // doubleTrackBar1
            // 
            resources.ApplyResources(this.doubleTrackBar1, "doubleTrackBar1");
            this.doubleTrackBar1.LargeChangeDouble = 0.005D;
            this.doubleTrackBar1.Maximum = 0;
            this.doubleTrackBar1.MaximumDouble = 0D;
            this.doubleTrackBar1.MinimumDouble = 0D;
            this.doubleTrackBar1.Name = "doubleTrackBar1";
            this.doubleTrackBar1.SmallChangeDouble = 0.001D;
            this.doubleTrackBar1.ValueDouble = 0D;
            this.doubleTrackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // NumericSliderBox
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "NumericSliderBox";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.doubleTrackBar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblLabel;
        private System.Windows.Forms.Label lblUnits;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label lblMinValue;
        private System.Windows.Forms.Label lblMaxValue;
        private System.Windows.Forms.TextBox tbValue;
        private DoubleTrackBar doubleTrackBar1;
    }
}
