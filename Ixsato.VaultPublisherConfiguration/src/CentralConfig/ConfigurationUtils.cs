using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>Defaults that new configurations start with.</summary>
    public static class ConfigurationUtils
    {
        /// <summary>The flat pattern DXF export options, in the sections the DXF publisher reads.</summary>
        public static string DxfDefaultPublishingSettings =>
            "[FP EXPORT SELECT OPTIONS]\r\n" +
            "AUTOCAD VERSION=AutoCAD 2013\r\n" +
            "USE CUSTOMIZE=No\r\n";

        /// <summary>The paper formats a watermark can be placed for: ISO A0 to A4 and US Letter and Legal.</summary>
        public static List<PaperFormat> GetPaperFormats => new List<PaperFormat>
        {
            new PaperFormat(1, "A0", 841, 1189, MeasuringUnits.Millimeters),
            new PaperFormat(2, "A1", 594, 841, MeasuringUnits.Millimeters),
            new PaperFormat(3, "A2", 420, 594, MeasuringUnits.Millimeters),
            new PaperFormat(4, "A3", 297, 420, MeasuringUnits.Millimeters),
            new PaperFormat(5, "A4", 210, 297, MeasuringUnits.Millimeters),
            new PaperFormat(6, "Letter", 8.5, 11, MeasuringUnits.Inches),
            new PaperFormat(7, "Legal", 8.5, 14, MeasuringUnits.Inches),
        };
    }
}
