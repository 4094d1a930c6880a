namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    partial class WatermarkTextSettingControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WatermarkTextSettingControl));
            tlpMain = new System.Windows.Forms.TableLayoutPanel();
            gbFormat = new System.Windows.Forms.GroupBox();
            btnSettingFormats = new System.Windows.Forms.Button();
            chbEnableSpecificFormatSettings = new System.Windows.Forms.CheckBox();
            cbFormats = new System.Windows.Forms.ComboBox();
            lbFormat = new System.Windows.Forms.Label();
            gbLocation = new System.Windows.Forms.GroupBox();
            tlpSpecificLocation = new System.Windows.Forms.TableLayoutPanel();
            lbSpecificLocationAxisX = new System.Windows.Forms.Label();
            lbSpecificLocationAxisY = new System.Windows.Forms.Label();
            lbSpecificLocationRotation = new System.Windows.Forms.Label();
            nudSpecificLocationAxisX = new System.Windows.Forms.NumericUpDown();
            nudSpecificLocationAxisY = new System.Windows.Forms.NumericUpDown();
            nudSpecificLocationRotation = new System.Windows.Forms.NumericUpDown();
            cbLocations = new System.Windows.Forms.ComboBox();
            lbLocation = new System.Windows.Forms.Label();
            gbWatermarkText = new System.Windows.Forms.GroupBox();
            btnSettings = new System.Windows.Forms.Button();
            lbWatermarkText = new System.Windows.Forms.Label();
            tbWatermarkText = new System.Windows.Forms.TextBox();
            gbFont = new System.Windows.Forms.GroupBox();
            lbFontSize = new System.Windows.Forms.Label();
            lbAlpha = new System.Windows.Forms.Label();
            cbFontSize = new System.Windows.Forms.ComboBox();
            chbUnderline = new System.Windows.Forms.CheckBox();
            chbItalic = new System.Windows.Forms.CheckBox();
            nudAlpha = new System.Windows.Forms.NumericUpDown();
            chbBold = new System.Windows.Forms.CheckBox();
            lbColor = new System.Windows.Forms.Label();
            lbSelectFont = new System.Windows.Forms.Label();
            cbColors = new System.Windows.Forms.ComboBox();
            cbFonts = new System.Windows.Forms.ComboBox();
            tlpMain.SuspendLayout();
            gbFormat.SuspendLayout();
            gbLocation.SuspendLayout();
            tlpSpecificLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationAxisX).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationAxisY).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationRotation).BeginInit();
            gbWatermarkText.SuspendLayout();
            gbFont.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudAlpha).BeginInit();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(gbFormat, 0, 3);
            tlpMain.Controls.Add(gbLocation, 0, 2);
            tlpMain.Controls.Add(gbWatermarkText, 0, 0);
            tlpMain.Controls.Add(gbFont, 0, 1);
            tlpMain.Name = "tlpMain";
            // 
            // gbFormat
            // 
            resources.ApplyResources(gbFormat, "gbFormat");
            gbFormat.Controls.Add(btnSettingFormats);
            gbFormat.Controls.Add(chbEnableSpecificFormatSettings);
            gbFormat.Controls.Add(cbFormats);
            gbFormat.Controls.Add(lbFormat);
            gbFormat.Name = "gbFormat";
            gbFormat.TabStop = false;
            // 
            // btnSettingFormats
            // 
            resources.ApplyResources(btnSettingFormats, "btnSettingFormats");
            btnSettingFormats.Name = "btnSettingFormats";
            btnSettingFormats.UseVisualStyleBackColor = true;
            btnSettingFormats.Click += ButtonSettingFormats_Click;
            // 
            // chbEnableSpecificFormatSettings
            // 
            resources.ApplyResources(chbEnableSpecificFormatSettings, "chbEnableSpecificFormatSettings");
            chbEnableSpecificFormatSettings.Name = "chbEnableSpecificFormatSettings";
            chbEnableSpecificFormatSettings.UseVisualStyleBackColor = true;
            chbEnableSpecificFormatSettings.CheckedChanged += CheckBoxEnableSpecificFormatSettings_CheckedChanged;
            // 
            // cbFormats
            // 
            resources.ApplyResources(cbFormats, "cbFormats");
            cbFormats.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFormats.FormattingEnabled = true;
            cbFormats.Name = "cbFormats";
            cbFormats.SelectedIndexChanged += ComboBoxFormats_SelectedIndexChanged;
            // 
            // lbFormat
            // 
            resources.ApplyResources(lbFormat, "lbFormat");
            lbFormat.Name = "lbFormat";
            // 
            // gbLocation
            // 
            resources.ApplyResources(gbLocation, "gbLocation");
            gbLocation.Controls.Add(tlpSpecificLocation);
            gbLocation.Controls.Add(cbLocations);
            gbLocation.Controls.Add(lbLocation);
            gbLocation.Name = "gbLocation";
            gbLocation.TabStop = false;
            // 
            // tlpSpecificLocation
            // 
            resources.ApplyResources(tlpSpecificLocation, "tlpSpecificLocation");
            tlpSpecificLocation.Controls.Add(lbSpecificLocationAxisX, 0, 0);
            tlpSpecificLocation.Controls.Add(lbSpecificLocationAxisY, 1, 0);
            tlpSpecificLocation.Controls.Add(lbSpecificLocationRotation, 2, 0);
            tlpSpecificLocation.Controls.Add(nudSpecificLocationAxisX, 0, 1);
            tlpSpecificLocation.Controls.Add(nudSpecificLocationAxisY, 1, 1);
            tlpSpecificLocation.Controls.Add(nudSpecificLocationRotation, 2, 1);
            tlpSpecificLocation.Name = "tlpSpecificLocation";
            // 
            // lbSpecificLocationAxisX
            // 
            resources.ApplyResources(lbSpecificLocationAxisX, "lbSpecificLocationAxisX");
            lbSpecificLocationAxisX.Name = "lbSpecificLocationAxisX";
            // 
            // lbSpecificLocationAxisY
            // 
            resources.ApplyResources(lbSpecificLocationAxisY, "lbSpecificLocationAxisY");
            lbSpecificLocationAxisY.Name = "lbSpecificLocationAxisY";
            // 
            // lbSpecificLocationRotation
            // 
            resources.ApplyResources(lbSpecificLocationRotation, "lbSpecificLocationRotation");
            lbSpecificLocationRotation.Name = "lbSpecificLocationRotation";
            // 
            // nudSpecificLocationAxisX
            // 
            resources.ApplyResources(nudSpecificLocationAxisX, "nudSpecificLocationAxisX");
            nudSpecificLocationAxisX.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nudSpecificLocationAxisX.Name = "nudSpecificLocationAxisX";
            nudSpecificLocationAxisX.ValueChanged += NumericUpDownSpecificLocationAxisX_ValueChanged;
            // 
            // nudSpecificLocationAxisY
            // 
            resources.ApplyResources(nudSpecificLocationAxisY, "nudSpecificLocationAxisY");
            nudSpecificLocationAxisY.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            nudSpecificLocationAxisY.Name = "nudSpecificLocationAxisY";
            nudSpecificLocationAxisY.ValueChanged += NumericUpDownSpecificLocationAxisYValueChangedLocationAxisYValueChanged;
            // 
            // nudSpecificLocationRotation
            // 
            resources.ApplyResources(nudSpecificLocationRotation, "nudSpecificLocationRotation");
            nudSpecificLocationRotation.Maximum = new decimal(new int[] { 359, 0, 0, 0 });
            nudSpecificLocationRotation.Name = "nudSpecificLocationRotation";
            nudSpecificLocationRotation.ValueChanged += NumericUpDownSpecificLocationRotation_ValueChanged;
            // 
            // cbLocations
            // 
            resources.ApplyResources(cbLocations, "cbLocations");
            cbLocations.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbLocations.FormattingEnabled = true;
            cbLocations.Name = "cbLocations";
            cbLocations.SelectedIndexChanged += ComboBoxLocation_SelectedIndexChanged;
            // 
            // lbLocation
            // 
            resources.ApplyResources(lbLocation, "lbLocation");
            lbLocation.Name = "lbLocation";
            // 
            // gbWatermarkText
            // 
            resources.ApplyResources(gbWatermarkText, "gbWatermarkText");
            gbWatermarkText.Controls.Add(btnSettings);
            gbWatermarkText.Controls.Add(lbWatermarkText);
            gbWatermarkText.Controls.Add(tbWatermarkText);
            gbWatermarkText.Name = "gbWatermarkText";
            gbWatermarkText.TabStop = false;
            // 
            // btnSettings
            // 
            resources.ApplyResources(btnSettings, "btnSettings");
            btnSettings.Name = "btnSettings";
            btnSettings.UseVisualStyleBackColor = true;
            btnSettings.Click += ButtonSettings_Click;
            // 
            // lbWatermarkText
            // 
            resources.ApplyResources(lbWatermarkText, "lbWatermarkText");
            lbWatermarkText.Name = "lbWatermarkText";
            // 
            // tbWatermarkText
            // 
            resources.ApplyResources(tbWatermarkText, "tbWatermarkText");
            tbWatermarkText.Name = "tbWatermarkText";
            tbWatermarkText.ReadOnly = true;
            tbWatermarkText.TextChanged += TextBoxWatermarkText_TextChanged;
            // 
            // gbFont
            // 
            resources.ApplyResources(gbFont, "gbFont");
            gbFont.Controls.Add(lbFontSize);
            gbFont.Controls.Add(lbAlpha);
            gbFont.Controls.Add(cbFontSize);
            gbFont.Controls.Add(chbUnderline);
            gbFont.Controls.Add(chbItalic);
            gbFont.Controls.Add(nudAlpha);
            gbFont.Controls.Add(chbBold);
            gbFont.Controls.Add(lbColor);
            gbFont.Controls.Add(lbSelectFont);
            gbFont.Controls.Add(cbColors);
            gbFont.Controls.Add(cbFonts);
            gbFont.Name = "gbFont";
            gbFont.TabStop = false;
            // 
            // lbFontSize
            // 
            resources.ApplyResources(lbFontSize, "lbFontSize");
            lbFontSize.Name = "lbFontSize";
            // 
            // lbAlpha
            // 
            resources.ApplyResources(lbAlpha, "lbAlpha");
            lbAlpha.Name = "lbAlpha";
            // 
            // cbFontSize
            // 
            resources.ApplyResources(cbFontSize, "cbFontSize");
            cbFontSize.FormattingEnabled = true;
            cbFontSize.Name = "cbFontSize";
            // 
            // chbUnderline
            // 
            resources.ApplyResources(chbUnderline, "chbUnderline");
            chbUnderline.Name = "chbUnderline";
            chbUnderline.UseVisualStyleBackColor = true;
            chbUnderline.CheckedChanged += CheckBoxUnderline_CheckedChanged;
            // 
            // chbItalic
            // 
            resources.ApplyResources(chbItalic, "chbItalic");
            chbItalic.Name = "chbItalic";
            chbItalic.UseVisualStyleBackColor = true;
            chbItalic.CheckedChanged += CheckBoxItalic_CheckedChanged;
            // 
            // nudAlpha
            // 
            resources.ApplyResources(nudAlpha, "nudAlpha");
            nudAlpha.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            nudAlpha.Name = "nudAlpha";
            nudAlpha.Value = new decimal(new int[] { 128, 0, 0, 0 });
            nudAlpha.ValueChanged += NumericUpDownAlpha_ValueChanged;
            // 
            // chbBold
            // 
            resources.ApplyResources(chbBold, "chbBold");
            chbBold.Name = "chbBold";
            chbBold.UseVisualStyleBackColor = true;
            chbBold.CheckedChanged += CheckBoxBold_CheckedChanged;
            // 
            // lbColor
            // 
            resources.ApplyResources(lbColor, "lbColor");
            lbColor.Name = "lbColor";
            // 
            // lbSelectFont
            // 
            resources.ApplyResources(lbSelectFont, "lbSelectFont");
            lbSelectFont.Name = "lbSelectFont";
            // 
            // cbColors
            // 
            resources.ApplyResources(cbColors, "cbColors");
            cbColors.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cbColors.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbColors.FormattingEnabled = true;
            cbColors.Name = "cbColors";
            cbColors.DrawItem += ComboBoxColor_DrawItem;
            cbColors.SelectedIndexChanged += ComboBoxColor_SelectedIndexChanged;
            // 
            // cbFonts
            // 
            resources.ApplyResources(cbFonts, "cbFonts");
            cbFonts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbFonts.FormattingEnabled = true;
            cbFonts.Name = "cbFonts";
            cbFonts.SelectedIndexChanged += ComboBoxSelectFont_SelectedIndexChanged;
            // 
            // WatermarkTextSettingControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(tlpMain);
            Name = "WatermarkTextSettingControl";
            Load += LoadControl;
            tlpMain.ResumeLayout(false);
            gbFormat.ResumeLayout(false);
            gbFormat.PerformLayout();
            gbLocation.ResumeLayout(false);
            gbLocation.PerformLayout();
            tlpSpecificLocation.ResumeLayout(false);
            tlpSpecificLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationAxisX).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationAxisY).EndInit();
            ((System.ComponentModel.ISupportInitialize)nudSpecificLocationRotation).EndInit();
            gbWatermarkText.ResumeLayout(false);
            gbWatermarkText.PerformLayout();
            gbFont.ResumeLayout(false);
            gbFont.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudAlpha).EndInit();
            ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.GroupBox gbFormat;
        private System.Windows.Forms.GroupBox gbLocation;
        private System.Windows.Forms.GroupBox gbWatermarkText;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Label lbWatermarkText;
        private System.Windows.Forms.TextBox tbWatermarkText;
        private System.Windows.Forms.GroupBox gbFont;
        private System.Windows.Forms.Label lbSelectFont;
        private System.Windows.Forms.ComboBox cbFonts;
        private System.Windows.Forms.Label lbColor;
        private System.Windows.Forms.ComboBox cbColors;
        private System.Windows.Forms.CheckBox chbUnderline;
        private System.Windows.Forms.CheckBox chbItalic;
        private System.Windows.Forms.CheckBox chbBold;
        private System.Windows.Forms.ComboBox cbLocations;
        private System.Windows.Forms.Label lbLocation;
        private System.Windows.Forms.ComboBox cbFormats;
        private System.Windows.Forms.Label lbFormat;
        private System.Windows.Forms.Button btnSettingFormats;
        private System.Windows.Forms.CheckBox chbEnableSpecificFormatSettings;
        private System.Windows.Forms.Label lbFontSize;
        private System.Windows.Forms.ComboBox cbFontSize;
        private System.Windows.Forms.TableLayoutPanel tlpSpecificLocation;
        private System.Windows.Forms.Label lbSpecificLocationAxisX;
        private System.Windows.Forms.Label lbSpecificLocationAxisY;
        private System.Windows.Forms.Label lbSpecificLocationRotation;
        private System.Windows.Forms.NumericUpDown nudSpecificLocationAxisX;
        private System.Windows.Forms.NumericUpDown nudSpecificLocationAxisY;
        private System.Windows.Forms.NumericUpDown nudSpecificLocationRotation;
        private System.Windows.Forms.Label lbAlpha;
        private System.Windows.Forms.NumericUpDown nudAlpha;
    }
}
