namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Properties;

    /// <summary>
    /// Represents a paper‑format entry (e.g. A4, Letter) with its width/height values
    /// and the unit used to interpret those values.
    /// </summary>
    public class PaperFormat
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaperFormat"/> class with default values
        /// (zero id, no description, zero dimensions and millimetres as default unit).
        /// </summary>
        public PaperFormat()
        {
            // Id stays 0, the description null and both axes 0.0, so ToString shows the "not
            // defined" text until a description is set.
            MeasuringUnit = MeasuringUnits.Millimeters;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperFormat"/> class with explicit values.
        /// </summary>
        /// <param name="id">Unique identifier for the paper format.</param>
        /// <param name="formatDescription">Human‑readable name of the format (e.g. "A4").</param>
        /// <param name="axisX">Width of the paper in the specified <paramref name="measuringUnit"/>.</param>
        /// <param name="axisY">Height of the paper in the specified <paramref name="measuringUnit"/>.</param>
        /// <param name="measuringUnit">Unit used to express <paramref name="axisX"/> and <paramref name="axisY"/>.</param>
        public PaperFormat(
            int id,
            string formatDescription,
            double axisX,
            double axisY,
            MeasuringUnits measuringUnit)
        {
            Id = id;
            FormatDescription = formatDescription;
            AxisX = axisX;
            AxisY = axisY;
            MeasuringUnit = measuringUnit;
        }

        /// <summary>
        /// Gets or sets the numeric identifier of this paper format.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the human‑readable description (e.g. "A4", "Letter").
        /// </summary>
        public string FormatDescription { get; set; }

        /// <summary>
        /// Gets or sets the horizontal dimension (width) of the paper.
        /// </summary>
        public double AxisX { get; set; }

        /// <summary>
        /// Gets or sets the vertical dimension (height) of the paper.
        /// </summary>
        public double AxisY { get; set; }

        /// <summary>
        /// Gets or sets the unit used to measure <see cref="AxisX"/> and <see cref="AxisY"/>.
        /// </summary>
        public MeasuringUnits MeasuringUnit { get; set; }

        /// <summary>
        /// Returns a concise string representation such as:
        /// <example>
        /// "A4 (210x297 mm)"
        /// </example>
        /// If the description is missing, returns the localized “Format not defined” text.
        /// </summary>
        public override string ToString()
        {
            // Axes are rounded to two decimals, so 210.004 x 297.0 in millimetres becomes "A4
            // (210x297 mm)"; a blank or whitespace description hides the dimensions entirely.
            return string.IsNullOrWhiteSpace(this.FormatDescription)
                       ? Resources.FormatIsNotDefined
                       : $"{this.FormatDescription} ({Math.Round(this.AxisX, 2)}x{Math.Round(this.AxisY, 2)} {this.MeasuringUnit.GetUnitShortcut()})";
        }
    }
}
