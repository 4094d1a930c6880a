/*
 * Applies a light or dark colour palette to a configuration control and its grid, following the
 * current Vault client UI theme. Update first fills the four colour fields from the palette that
 * matches the theme, then pushes them onto the control, the grid's cells, its grid lines and its
 * headers, so the palette setters must run before the apply steps. Nothing is coloured until
 * Update is called.
 */
namespace Ixsato.VaultPublisherConfiguration.ViewPublishedFile
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ixsato.VaultPublisherConfiguration.ConfigControls;
    using Autodesk.DataManagement.Client.Framework.Forms;
    using static global::Ixsato.VaultPublisherConfiguration.ConfigControls.BaseConfigControl;

    internal class ControlThemeMode
    {
        #region Fields

        private readonly DataGridView Dgv;
        private readonly BaseConfigControl Bcc;
        /// <summary>
        /// These stay Color.Empty until Update chooses a palette.
        /// </summary>
        private Color ControlBackColor;
        private Color ControlBackGroundColor;
        private Color ControlForeColor;
        private Color ControlGridColor;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Only stores the two controls; colours are applied later by Update.
        /// </summary>
        internal ControlThemeMode(BaseConfigControl _Bcc, DataGridView _Dgv)
        {
            this.Dgv = _Dgv;
            this.Bcc = _Bcc;
        }

        #endregion Constructors

        #region
        /// <summary>
        /// Can be called again after a theme change to recolour; any exception is swallowed, which
        /// can leave some properties set and others unchanged.
        /// </summary>
        internal void Update()
        {
            try
            {
                // Any theme other than Dark gets the light palette.
                if (Library.CurrentTheme == Library.UITheme.Dark)
                {
                    this.SetDarkBackGroundColor();
                }
                else
                {
                    this.SetLightBackGroundColor();
                }

                this.SetControlColor();
                this.SetGrid();
                this.SetHeader();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        /// <summary>
        /// Set the light turn back of the form
        /// </summary>
        private void SetLightBackGroundColor()
        {
            // Setting of the control color.
            ControlBackColor = Color.FromArgb(255, 235, 235, 235);
            ControlBackGroundColor = Color.FromArgb(255, 255, 255, 255);
            ControlForeColor = Color.FromArgb(255, 0, 0, 0);
            ControlGridColor = Color.FromArgb(255, 240, 240, 240);
        }

        /// <summary>
        /// Set the dark turn back of the form
        /// </summary>
        private void SetDarkBackGroundColor()
        {
            // Setting of the control color.
            ControlBackColor = Color.FromArgb(255, 52, 60, 74);
            // Grid lines are lighter than the dark cell background, while in the light palette
            // they are slightly darker than white, so they stay visible in both.
            ControlBackGroundColor = Color.FromArgb(255, 69, 79, 97);
            ControlForeColor = Color.FromArgb(255, 243, 243, 243);
            ControlGridColor = Color.FromArgb(255, 81, 93, 111);
        }

        /// <summary>
        /// Apply Color in the control and the DataGridView
        /// </summary>
        private void SetControlColor()
        {
            Bcc.BackColor = ControlBackColor;
            Bcc.ForeColor = ControlForeColor;

            this.Dgv.BackColor = ControlBackColor;
            this.Dgv.BackgroundColor = ControlBackGroundColor;
            this.Dgv.ForeColor = ControlForeColor;

            // Cells take the background colour, not the back colour, so rows match the empty area
            // of the grid.
            this.Dgv.DefaultCellStyle.BackColor = ControlBackGroundColor;
            this.Dgv.DefaultCellStyle.ForeColor = ControlForeColor;
        }

        /// <summary>
        /// Apply the grid color
        /// </summary>
        private void SetGrid()
        {
            this.Dgv.GridColor = ControlGridColor;
        }

        /// <summary>
        /// Apply Color in the headers
        /// </summary>
        private void SetHeader()
        {
            this.Dgv.ColumnHeadersDefaultCellStyle.BackColor = ControlBackColor;
            this.Dgv.ColumnHeadersDefaultCellStyle.ForeColor = ControlForeColor;
            this.Dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.Dgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.Dgv.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            // With header visual styles on, WinForms ignores the header cell style colours, so
            // this must be false for the header colours above to show.
            this.Dgv.EnableHeadersVisualStyles = false;
        }
    }
}
