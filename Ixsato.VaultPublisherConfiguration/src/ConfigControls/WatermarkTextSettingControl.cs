using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using static Ixsato.VaultPublisherConfiguration.Extensions;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;
using System.Collections.Generic;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
	/// <summary>
	/// User control for the 'Watermark text' setting
	/// </summary>
	public partial class WatermarkTextSettingControl : BaseConfigControl
	{
		#region constructors

		/// <summary>
		/// User control for the 'Watermark text' setting
		/// </summary>
		/// <param name="vpcCore">An object for access to the basic components fo the Vault Publisher configuration</param>
		/// <param name="config">The configuration about a 'Watermark text'</param>
		/// <param name="formats">A list of paper formats documents</param>
		/// <param name="entityClassId">The entity class id for which this config control is intended</param>
		public WatermarkTextSettingControl(PublisherConfigurationCore vpcCore, WatermarkTextConfiguration config, List<PaperFormat> formats, EntityClassIds entityClassId) : base(vpcCore)
		{
			Config = config;
			Formats = formats;
			EntityClassId = entityClassId;

			// Fill the lists before loading the saved values, because the SelectedItem and
			// SelectedIndex assignments there can only pick entries that already exist. Setting
			// index 0 in each initializer also fires its change handler, which writes that first
			// entry into TempConfig. UpdateValuesBySaveConfig then overwrites it wherever the
			// saved value is found.
			InitializeComponents();
			UpdateValuesBySaveConfig();
			// CheckedChanged fires only when the value changes. If the saved flag is false, the
			// checkbox stays unchanged and no handler runs, so the format controls must be enabled
			// or disabled here explicitly.
			SetSpecificFormatSettingControls();
		}

		#endregion

		#region methods

		#region initialization combo boxes

		/// <summary>
		/// Initialize the 'Watermark text' setting
		/// </summary>
		private void InitializeComponents()
		{
			try
			{
				InitializeComponent();
				DisplayName = Resources.WatermarkTextSettingControl;

				BaseControl = this;

				Config ??= new WatermarkTextConfiguration();
				// Every handler writes into this clone, and Config keeps the saved state.
				// GetValues returns the clone.
				TempConfig = (WatermarkTextConfiguration)Config.Clone() ?? new WatermarkTextConfiguration();

				InitializeFontsCombobox();
				InitializeFontSizeCombobox();
				InitializeColorsCombobox();
				InitializeWatermarkLocationsCombobox();
			}
			catch (System.Exception ex)
			{
				// Errors from the initializers end up here as a message. Construction still
				// continues, so some lists may be only partly filled.
				Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_InitializeComponents, DisplayName, ex.Message));
			}
		}

		/// <summary>
		/// Initializes the fonts combobox.
		/// </summary>
		private void InitializeFontsCombobox()
		{
			try
			{
				// Without VPCCore the lists stay empty and nothing is selected.
				if (VPCCore == null)
				{
					return;
				}

				cbFonts.Items.AddRange(VPCCore.Utils.InstalledFontItems.ToArray());

				if (cbFonts.Items.Count > 0)
				{
					// This fires ComboBoxSelectFont_SelectedIndexChanged, so TempConfig.Font holds
					// the first installed font until a saved font is selected. If Config.Font
					// matches no item, the first font stays selected and stays in TempConfig.
					cbFonts.SelectedIndex = 0;
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod()?.Name, lbSelectFont.Text, ex.Message));
			}
		}

		/// <summary>
		/// Initialize the Drawing font size combobox.
		/// </summary>
		private void InitializeFontSizeCombobox()
		{
			try
			{
				if (VPCCore == null)
				{
					return;
				}

				cbFontSize.Items.AddRange(VPCCore.Utils.DefaultFontSizes.ToArray());

				if (cbFontSize.Items.Count > 0)
				{
					cbFontSize.SelectedIndex = 0;
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod()?.Name, lbFontSize.Text, ex.Message));
			}
		}

		/// <summary>
		/// Initializes the Drawing color combobox.
		/// </summary>
		private void InitializeColorsCombobox()
		{
			try
			{
				if (VPCCore == null)
				{
					return;
				}

				cbColors.Items.AddRange(VPCCore.Utils.SystemColorItems.ToArray());

				if (cbColors.Items.Count > 0)
				{
					cbColors.SelectedIndex = 0;

					// The color names are added after index 0 is selected, so the first
					// SystemColorItems entry remains the default. These entries are plain strings
					// and not ColorItem objects.
					foreach (PropertyInfo s in typeof(System.Drawing.Color).GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.Static))
					{
						cbColors.Items.Add(s.Name);
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod()?.Name, lbColor.Text, ex.Message));
			}
		}

		/// <summary>
		/// Initializes the watermark locations in the combobox.
		/// </summary>
		private void InitializeWatermarkLocationsCombobox()
		{
			try
			{
				if (VPCCore == null)
				{
					return;
				}

				cbLocations.Items.AddRange(VPCCore.Utils.WatermarksLocations.ToArray());

				if (cbLocations.Items.Count > 0)
				{
					cbLocations.SelectedIndex = 0;
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, MethodBase.GetCurrentMethod()?.Name, lbLocation.Text, ex.Message));
			}
		}

		#endregion

		#region overrides basecontrol functions

		/// <summary>
		/// Set values from save config in control elements
		/// </summary>
		public sealed override void UpdateValuesBySaveConfig()
		{
			try
			{
				if (Config != null)
				{
					// The textbox is read-only and is only set from code. Setting it fires
					// TextBoxWatermarkText_TextChanged, which copies the example name into
					// TempConfig.WatermarkText. WatermarkTextSettings must not be null here, or
					// the remaining fields are not loaded.
					tbWatermarkText.Text = Config.WatermarkTextSettings.ExampleName;

					cbFonts.SelectedItem = Config.Font;

					// if the saved element is not contained in the default list, add it
					if (!VPCCore.Utils.DefaultFontSizes.Exists(s => s.Size.Equals(Config.FntSize.Size)))
					{
						VPCCore.Utils.DefaultFontSizes.Add(Config.FntSize);
						VPCCore.Utils.DefaultFontSizes = VPCCore.Utils.DefaultFontSizes.OrderBy(s => s.Size).ToList();

						cbFontSize.Items.Clear();
						cbFontSize.Items.AddRange(VPCCore.Utils.DefaultFontSizes.ToArray());
					}

					if (cbFontSize.Items.Count > 0)
					{
						// The list index is used as the combobox index. This holds only while
						// cbFontSize was filled from DefaultFontSizes in the same order. In the
						// example above, 11 gives index 2.
						int index = VPCCore.Utils.DefaultFontSizes.FindIndex(s => s.Size.Equals(Config.FntSize.Size));

						if (index >= 0)
						{
							cbFontSize.SelectedIndex = index;
						}
					}

					chbBold.Checked = Config.Bold;
					chbItalic.Checked = Config.Italic;
					chbUnderline.Checked = Config.Underline;
					cbColors.SelectedItem = Config.Color;
					// NumericUpDown throws when the value is outside its range. The designer sets
					// the maximum to 255 here, 10000 for the X and Y axes and 359 for rotation. A
					// throw skips every assignment after it, and the catch below only shows a
					// message.
					nudAlpha.Value = Config.Alpha;
					// The location combobox holds description strings, so the saved enum is
					// matched by its description. The selection handler converts the description
					// back to the enum.
					cbLocations.SelectedItem = Config.LocationType.GetDescription();
					chbEnableSpecificFormatSettings.Checked = Config.EnableSpecificFormatSettings;
					cbFormats.Items.Clear();
					cbFormats.Items.AddRange(Formats.ToArray());

					if (cbFormats.Items.Count > 0 && Config.Format != null)
					{
						// If no format has the saved Id, SelectedItem becomes null. The selection
						// handler ignores null, so TempConfig.Format keeps the value from the
						// clone.
						cbFormats.SelectedItem = Formats.FirstOrDefault(w => w.Id == Config.Format.Id);
					}

					nudSpecificLocationAxisX.Value = Config.SpecificLocationAxisX;
					nudSpecificLocationAxisY.Value = Config.SpecificLocationAxisY;
					nudSpecificLocationRotation.Value = Config.SpecificLocationRotation;
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.CommonControls_UpdateValuesBySaveConfig, GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
			}
		}

		/// <summary>
		/// Updates the formats values combobox
		/// </summary>
		private void UpdateFormatsValuesCombobox()
		{
			try
			{
				// The current selection is read before Clear, because Clear drops it. It is
				// restored only when a format with the same description still exists; otherwise
				// the first entry is selected.
				PaperFormat pf = cbFormats.SelectedItem as PaperFormat;

				cbFormats.Items.Clear();
				cbFormats.Items.AddRange(Formats.ToArray());

				if (cbFormats.Items.Count > 0)
				{
					if (pf != null && Formats.Exists(f => f.FormatDescription.Equals(pf.FormatDescription)))
					{
						cbFormats.SelectedItem = pf;
					}
					else
					{
						cbFormats.SelectedIndex = 0;
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.UnableSetValuesTo, GetType().Name, lbFormat.Text, MethodBase.GetCurrentMethod()?.Name, ex.Message));
			}
		}

		/// <summary>
		/// Return values from control elements
		/// </summary>
		/// <returns></returns>
		public sealed override object GetValues()
		{
			try
			{
				// get the new value for the font size, if this is not a number ignore it.
				if (double.TryParse(cbFontSize.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out double result))
				{
					TempConfig.FntSize = new FontSize(System.Math.Round(result, 2));
				}

				// The same TempConfig instance is returned on every call. The caller therefore
				// sees later edits made through this control.
				return TempConfig;
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.CommonControls_UnableGetValues, DisplayName, GetType().Name, MethodBase.GetCurrentMethod()?.Name, ex.Message));
			}
		}

		#endregion

		#region events

		/// <summary>
		/// When the control is loaded, call 'SetTextInControl'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void LoadControl(object sender, System.EventArgs e)
		{
			try
			{
				// This runs on Load, after the constructor has applied the saved values, so the
				// checkbox tooltips show the loaded states.
				SetTextInControl();
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.CategoryRulesSettingControl_LoadErrorControl, DisplayName, ex.Message));
			}
		}

		/// <summary>
		/// When the button is clicked, naming preview is displayed
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ButtonSettings_Click(object sender, System.EventArgs e)
		{
			try
			{
				NamingControl control = new NamingControl(VPCCore, TempConfig.WatermarkTextSettings, EntityClassId)
				{
					Dock = DockStyle.Fill
				};

				using (StandardForm form = new StandardForm(VPCCore, control, true) { FormIcon = IconManager.Configuration })
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						TempConfig.WatermarkTextSettings = control.GetValues() as Namings;

						// A null result from the naming dialog clears the text. Through
						// TextChanged this also sets TempConfig.WatermarkText to an empty string.
						tbWatermarkText.Text = TempConfig.WatermarkTextSettings == null ? string.Empty : TempConfig.WatermarkTextSettings.ExampleName;
					}
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSetWatermarkText, ex.Message));
			}
		}

		/// <summary>
		/// When the watermark text is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void TextBoxWatermarkText_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.WatermarkText = tbWatermarkText.Text;
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbWatermarkText.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the font is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ComboBoxSelectFont_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cbFonts.SelectedItem != null)
				{
					if (cbFonts.SelectedItem is FontItem font)
					{
						TempConfig.Font = font;
					}
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbSelectFont.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the 'Bold' is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void CheckBoxBold_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.Bold = chbBold.Checked;

				SetBoldFontIcon();

				// The tooltip states the current check state, so it is rebuilt on every change.
				VPCCore.ToolTips.SetToolTip(chbBold, string.Format(Resources.BoldFontIs, chbBold.Checked ? Resources.Checked : Resources.Unchecked));
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, chbBold.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the 'Italic' is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void CheckBoxItalic_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.Italic = chbItalic.Checked;

				SetItalicFontIcon();

				VPCCore.ToolTips.SetToolTip(chbItalic, string.Format(Resources.ItalicFontIs, chbItalic.Checked ? Resources.Checked : Resources.Unchecked));
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, chbItalic.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the 'Underline' is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void CheckBoxUnderline_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.Underline = chbUnderline.Checked;

				SetUnderlineFontIcon();

				VPCCore.ToolTips.SetToolTip(chbUnderline, string.Format(Resources.UnderlineFontIs, chbUnderline.Checked ? Resources.Checked : Resources.Unchecked));
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, chbUnderline.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the color is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ComboBoxColor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cbColors.SelectedItem != null)
				{
					if (cbColors.SelectedItem is ColorItem color)
					{
						TempConfig.Color = color;
					}
					else if (VPCCore.Utils.SystemColorItems.Find(sc => sc.ToString().Equals(cbColors.SelectedItem)) is ColorItem named)
					{
						// An appended plain color name is stored as the listed color of that name, the
						// form in which a saved color is read back.
						TempConfig.Color = named;
					}
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbColor.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the 'Alpha' is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void NumericUpDownAlpha_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.Alpha = (int)nudAlpha.Value;
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbAlpha.Text, ex.Message));
			}
		}

		/// <summary>
		/// Call the event to draw each item in the color combobox.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ComboBoxColor_DrawItem(object sender, DrawItemEventArgs e)
		{
			try
			{
				System.Drawing.Graphics g = e.Graphics;
				System.Drawing.Rectangle rect = e.Bounds;
				if (e.Index >= 0)
				{
					// The item text is used as a color name for Color.FromName. A name that is not
					// a known color gives a fully transparent swatch.
					string s = ((ComboBox)sender).Items[e.Index].ToString();
					System.Drawing.Brush brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromName(s));
					g.DrawString(s, Font, System.Drawing.Brushes.Black, rect.X, rect.Top);
					// The swatch starts 110 pixels right of the text start and is inset 5 pixels
					// at the top and bottom. For a 20 pixel item that leaves a 10 pixel high bar.
					g.FillRectangle(brush, rect.X + 110, rect.Y + 5, rect.Width - 10, rect.Height - 10);
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbColor.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the location is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ComboBoxLocation_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cbLocations.SelectedItem == null)
				{
					return;
				}

				TempConfig.LocationType = cbLocations.SelectedItem.ToString().ToWatermarkLocationTypes();

				SetSpecificLocationControls();
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbLocation.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the value of location X, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void NumericUpDownSpecificLocationAxisX_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.SpecificLocationAxisX = (int)nudSpecificLocationAxisX.Value;
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbSpecificLocationAxisX.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the value of location Y, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void NumericUpDownSpecificLocationAxisYValueChangedLocationAxisYValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.SpecificLocationAxisY = (int)nudSpecificLocationAxisY.Value;
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbSpecificLocationAxisY.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the location of rotation degress is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void NumericUpDownSpecificLocationRotation_ValueChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.SpecificLocationRotation = (int)nudSpecificLocationRotation.Value;
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbSpecificLocationRotation.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the location of enable specific format is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void CheckBoxEnableSpecificFormatSettings_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				TempConfig.EnableSpecificFormatSettings = chbEnableSpecificFormatSettings.Checked;

				SetSpecificFormatSettingControls();
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueForEnableDisableSpecificFormatSettings, ex.Message));
			}
		}

		/// <summary>
		/// When the page format is changed, set the new value in 'TempConfig'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ComboBoxFormats_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (cbFormats.SelectedItem != null)
				{
					if (cbFormats.SelectedItem is PaperFormat pf)
					{
						TempConfig.Format = pf;
					}
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringChangeValueOfMessage, lbFormat.Text, ex.Message));
			}
		}

		/// <summary>
		/// When the button is clicked, Settings paper formats is displayed
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		private void ButtonSettingFormats_Click(object sender, System.EventArgs e)
		{
			try
			{
				SettingFormatControls control = new SettingFormatControls(VPCCore, Formats)
				{
					Dock = DockStyle.Fill
				};

				using (StandardForm form = new StandardForm(VPCCore, control, true) { FormIcon = IconManager.Configuration })
				{
					if (form.ShowDialog() == DialogResult.OK)
					{
						// The new list replaces Formats only after OK. If GetValues returns
						// something other than a List<PaperFormat>, Formats becomes null. The
						// refresh then throws, the catch below runs and FormatsChanged is not
						// raised. Subscribers receive the new list as the sender.
						Formats = control.GetValues() as List<PaperFormat>;
						UpdateFormatsValuesCombobox();

						FormatsChanged?.Invoke(Formats, e);
					}
				}
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDuringSetMessage, lbFormat.Text, ex.Message));
			}
		}

		#endregion

		#region set text/icon in the control

		/// <summary>
		/// Sets the text in control elements
		/// </summary>
		private void SetTextInControl()
		{
			try
			{
				VPCCore.ToolTips.SetToolTip(tbWatermarkText, Resources.TextToBeDisplayedAsAWatermark);
				VPCCore.ToolTips.SetToolTip(btnSettings, Resources.DisplaysADialogBoxForDefiningWatermarkTextFromForExampleVaultProperties);

				SetBoldFontIcon();
				SetItalicFontIcon();
				SetUnderlineFontIcon();

				VPCCore.ToolTips.SetToolTip(cbFonts, Resources.TheFontUsedToWriteTheWatermark);
				VPCCore.ToolTips.SetToolTip(cbFontSize, Resources.TheSizeOfFontUsedToWriteTheWatermark);
				VPCCore.ToolTips.SetToolTip(chbBold, string.Format(Resources.BoldFontIs, chbBold.Checked ? Resources.Checked : Resources.Unchecked));
				VPCCore.ToolTips.SetToolTip(chbItalic, string.Format(Resources.ItalicFontIs, chbItalic.Checked ? Resources.Checked : Resources.Unchecked));
				VPCCore.ToolTips.SetToolTip(chbUnderline, string.Format(Resources.UnderlineFontIs, chbUnderline.Checked ? Resources.Checked : Resources.Unchecked));
				VPCCore.ToolTips.SetToolTip(cbColors, Resources.TheColorUsedToWriteTheWatermark);
				VPCCore.ToolTips.SetToolTip(cbLocations, Resources.WatermarkPositionOnPdfPage);
				VPCCore.ToolTips.SetToolTip(chbEnableSpecificFormatSettings, Resources.IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPdfPageFormat);
				VPCCore.ToolTips.SetToolTip(cbFormats, Resources.ThePageFormatForWhichTheWatermarkIsWritten);
				VPCCore.ToolTips.SetToolTip(btnSettingFormats, Resources.DisplaysADialogForEditingDrawingFormats);
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.ErrorWhileSettingTextsInThe, GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
			}
		}

		/// <summary>
		/// Defines the 'Bold' check box icon        
		/// </summary>
		private void SetBoldFontIcon()
		{
		}

		/// <summary>
		/// Defines the 'Italic' check box icon
		/// </summary>
		private void SetItalicFontIcon()
		{
		}

		/// <summary>
		/// Defines the 'Underline' check box icon
		/// </summary>
		private void SetUnderlineFontIcon()
		{
		}

		/// <summary>
		/// Updates the formats.
		/// </summary>
		/// <param name="formats">The formats.</param>
		public void UpdateFormats(List<PaperFormat> formats)
		{
			try
			{
				// This only refreshes the list and the selection. It does not raise
				// FormatsChanged.
				Formats = formats;

				UpdateFormatsValuesCombobox();
			}
			catch (System.Exception ex)
			{
				Messages.ShowErrorMessageBox(ex.Message);
			}
		}

		#endregion

		#region validate values

		/// <summary>
		/// If all the conditions are met, return true. If not, return false
		/// </summary>
		/// <returns></returns>
		public sealed override bool ValidateValues()
		{
			try
			{
				ResultItems.Clear();

				if (!double.TryParse(cbFontSize.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out _))
				{
					ResultItems.Add(new ResultItem(string.Format(Resources.ConfigurationLabel, DisplayName), $"The value '{cbFontSize.Text}' in the 'Font size' field is not a number", Results.Error));
				}

				// Validation fails when any result ranks above Success. Only the font size is
				// checked, because the other fields are lists or bounded number fields.
				return !ResultItems.Exists(ri => ri.Result > Results.Success);
			}
			catch (System.Exception ex)
			{
				throw new System.Exception(string.Format(Resources.CommonControls_UnableValidateValues, GetType().Name, MethodBase.GetCurrentMethod()?.Name, DisplayName, ex.Message));
			}
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Enables or disables the specific format setting controls
		/// </summary>
		private void SetSpecificFormatSettingControls()
		{
			// The format list and its edit button apply only when the watermark is limited to one
			// format.
			cbFormats.Enabled = chbEnableSpecificFormatSettings.Checked;
			btnSettingFormats.Enabled = chbEnableSpecificFormatSettings.Checked;
		}

		/// <summary>
		/// Enables or disables the specific location controls
		/// </summary>
		private void SetSpecificLocationControls()
		{
			// The coordinate and rotation fields apply only to the specific-location type, so they
			// are disabled for every other type.
			tlpSpecificLocation.Enabled = TempConfig.LocationType == WatermarkLocationTypes.SpecificLocation;
		}

		#endregion

		#endregion        

		#region properties

		/// <summary>
		/// Config object to the watermark section config
		/// </summary>
		private WatermarkTextConfiguration Config { get; set; }
		
		/// <summary>
		/// The temporary config object to the watermark section config
		/// </summary>
		private WatermarkTextConfiguration TempConfig { get; set; }

		/// <summary>
		/// List of paper formats
		/// </summary>
		private List<PaperFormat> Formats { get; set; }

		#endregion

		#region events

		/// <summary> 
		/// Pre-event 'FormatsChanged'.
		/// </summary>
		/// <param name="sender">An object that specifies who is the sender of the event</param>
		/// <param name="e">Event arguments</param>
		public delegate void FormatsChangedEventHandler(object sender, System.EventArgs e);

		/// <summary> 
		/// Event occurs when mark formats is changed.
		/// </summary>
		public event FormatsChangedEventHandler FormatsChanged;

		#endregion        
	}
}
