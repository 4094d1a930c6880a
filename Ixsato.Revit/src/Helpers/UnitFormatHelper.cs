using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using Ixsato.Revit.Extensions;


namespace Ixsato.Revit.Helpers
{
    /// <summary>
    /// A helper wrapper for <see cref="UnitFormatUtils"/>.
    /// </summary>
    public static class UnitFormatHelper
    {
        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.Format(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,double,bool,bool)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="value">Value that to get formatted.</param>
        /// <param name="forEditing">Flag to differentiate between display and editing purposes.</param>
        /// <returns>Formatted output string with the unit symbol.</returns>
        public static string Format(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            double value,
            bool forEditing)
        {
            return
                UnitFormatUtils.Format(
                    units,
                    unitType.ToUnitType(),
                    value,
                    forEditing);
        }

        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.Format(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,double,bool,bool)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="value">Value that to get formatted.</param>
        /// <param name="forEditing">Flag to differentiate between display and editing purposes.</param>
        /// <param name="formatValueOptions"><see cref="FormatValueOptions"/>.</param>
        /// <returns>Formatted output string with the unit symbol.</returns>
        public static string Format(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            double value,
            bool forEditing,
            FormatValueOptions formatValueOptions)
        {
            return
                UnitFormatUtils.Format(
                    units,
                    unitType.ToUnitType(),
                    value,
                    forEditing,
                    formatValueOptions);
        }

        public static string Format(
            this Document document,
            Ixsato.Revit.DB.UnitType unitType,
            double unitValue)
        {
            // A null document falls back to imperial units.
            return
                Format(
                    document
                        ?.GetUnits()
                    ?? new Units(
                        UnitSystem.Imperial),
                    unitType,
                    unitValue,
                    false,
                    new FormatValueOptions
                    {
                        AppendUnitSymbol = true
                    });
        }

        public static string Format(
               double unitValue,
               Ixsato.Revit.DB.UnitType unitType)
        {
            // Without a document the value is always formatted in imperial units, with the unit
            // symbol appended.
            return
                Format(
                    new Units(
                        UnitSystem.Imperial),
                    unitType,
                    unitValue,
                    false,
                    new FormatValueOptions
                    {
                        AppendUnitSymbol = true
                    });
        }

        public static string Format(
            this Document document,
            Ixsato.Revit.DB.DisplayUnitType displayUnitType,
            double unitValue,
            double? accuracy = null)
        {
            // The unit type is derived from the display unit type so the format options being
            // changed match the unit that is formatted.
            var ut = UnitsHelper.GetUnitType(displayUnitType);
            return
                Format(
                    _getUnits(document, ut, displayUnitType, accuracy),
                    ut,
                    unitValue,
                    false,
                    new FormatValueOptions
                    {
                        AppendUnitSymbol = true
                    });
        }

        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.TryParse(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,string,out double,out string)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="stringToParse">The string to parse.</param>
        /// <param name="value">Value that results from the parsing.</param>
        /// <param name="message">Warnings generated by this function.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        public static bool TryParse(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            string stringToParse,
            out double value,
            out string message)
        {
            return
                UnitFormatUtils.TryParse(
                    units,
                    unitType.ToUnitType(),
                    stringToParse,
                    out value,
                    out message);
        }

        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.TryParse(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,string,out double)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="stringToParse">The string to parse.</param>
        /// <param name="value">value that results from the parsing.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        public static bool TryParse(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            string stringToParse,
            out double value)
        {
            return
                UnitFormatUtils.TryParse(
                    units,
                    unitType.ToUnitType(),
                    stringToParse,
                    out value);
        }

        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.TryParse(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,string,Autodesk.Revit.DB.ValueParsingOptions,out double,out string)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="stringToParse">The string to parse.</param>
        /// <param name="valueParsingOptions"><see cref="ValueParsingOptions"/>.</param>
        /// <param name="value">Value that results from the parsing.</param>
        /// <param name="message">Warnings generated by this function.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>

        public static bool TryParse(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            string stringToParse,
            ValueParsingOptions valueParsingOptions,
            out double value,
            out string message)
        {
            return
                UnitFormatUtils.TryParse(
                    units,
                    unitType.ToUnitType(),
                    stringToParse,
                    valueParsingOptions,
                    out value,
                    out message);
        }

        /// <summary>
        /// A shortcut for the <see cref="UnitFormatUtils.TryParse(Autodesk.Revit.DB.Units,Autodesk.Revit.DB.UnitType,string,Autodesk.Revit.DB.ValueParsingOptions,out double)"/> function via <see cref="Ixsato.Revit.DB.UnitType"/>.
        /// </summary>
        /// <param name="units"><see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="Ixsato.Revit.DB.UnitType"/>.</param>
        /// <param name="stringToParse">The string to parse.</param>
        /// <param name="valueParsingOptions"><see cref="ValueParsingOptions"/>.</param>
        /// <param name="value">Value that results from the parsing.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        public static bool TryParse(
            Units units,
            Ixsato.Revit.DB.UnitType unitType,
            string stringToParse,
            ValueParsingOptions valueParsingOptions,
            out double value)
        {
            return
                UnitFormatUtils.TryParse(
                    units,
                    unitType.ToUnitType(),
                    stringToParse,
                    valueParsingOptions,
                    out value);
        }

        /// <summary>
        /// A helper wrapper for <see cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double, out string)"/>.
        /// </summary>
        /// <param name="document"><see cref="Document"/> to be used for <see cref="Units"/>.</param>
        /// <param name="displayUnitType"><see cref="DisplayUnitType"/> to be resolved to its <see cref="UnitType"/> by using <see cref="UnitsHelper.GetUnitType(DisplayUnitType)"/> and also to be set on the resulting <see cref="Units"/>.</param>
        /// <param name="stringUnit">The string to parse.</param>
        /// <param name="unitValue">Returned uhit value that results from the parsing.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        /// <seealso cref="Autodesk.Revit.Application.GetCreationUnits(UnitType)"/>
        /// <seealso cref="UnitFormatHelper.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double, out string)"/>
        /// <seealso cref="Document.GetUnits"/>
        /// <seealso cref="Autodesk.Revit.Application.GetUnits"/>
        public static bool TryParse(
            this Document document,
            Ixsato.Revit.DB.DisplayUnitType displayUnitType,
            string stringUnit,
            out double unitValue)
        {
            var ut = UnitsHelper.GetUnitType(displayUnitType);
            // The document units are adjusted to the given display unit before parsing, so the
            // text is read in that unit.
            return
                TryParse(
                    _getUnits(document, ut, displayUnitType),
                    ut,
                    stringUnit,
                    out unitValue);
        }

        /// <summary>
        /// A helper wrapper for <see cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double)"/>.
        /// </summary>
        /// <param name="document"><see cref="Document"/> to be used for <see cref="Units"/>.</param>
        /// <param name="unitType"><see cref="UnitType"/> .</param>
        /// <param name="stringUnit">The string to parse.</param>
        /// <param name="unitValue">Unit value of the resulting <see cref="UnitType"/>.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        /// <seealso cref="Autodesk.Revit.Application.GetCreationUnits(UnitType)"/>
        /// <seealso cref="UnitFormatHelper.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double, out string)"/>
        /// <seealso cref="Document.GetUnits"/>
        /// <seealso cref="Autodesk.Revit.Application.GetUnits"/>
        public static bool TryParse(
            this Document document,
            Ixsato.Revit.DB.UnitType unitType,
            string stringUnit,
            out double unitValue)
        {
            // A null document falls back to imperial units.
            return
                TryParse(
                    document
                        ?.GetUnits()
                    ?? new Units(
                        UnitSystem.Imperial),
                    unitType,
                    stringUnit,
                    out unitValue);
        }

        /// <summary>
        /// A helper wrapper for <see cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double)"/>.
        /// </summary>
        /// <param name="unitType"><see cref="UnitType"/> .</param>
        /// <param name="stringUnit">The string to parse.</param>
        /// <param name="unitValue">Unit value of the resulting <see cref="UnitType"/> in inches.</param>
        /// <returns>Returns true if the string was able to parse, false otherwise.</returns>
        /// <seealso cref="Autodesk.Revit.Application.GetCreationUnits(UnitType)"/>
        /// <seealso cref="UnitFormatHelper.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double)"/>
        /// <seealso cref="UnitFormatUtils.TryParse(Units, UnitType, string, out double, out string)"/>
        /// <seealso cref="Document.GetUnits"/>
        /// <seealso cref="Autodesk.Revit.Application.GetUnits"/>
        public static bool TryParse(
            Ixsato.Revit.DB.UnitType unitType,
            string stringUnit,
            out double unitValue)
        {
            // Parsing always uses imperial units here.
            return
                TryParse(
                    new Units(
                        UnitSystem.Imperial),
                    unitType,
                    stringUnit,
                    out unitValue);
        }

        private static Units _getUnits(
            Document document,
            Ixsato.Revit.DB.UnitType unitType,
            Ixsato.Revit.DB.DisplayUnitType displayUnitType,
            double? accuracy = null)
        {
            // The units come from the document, or are new imperial units when there is no
            // document.
            var units
                = document
                    ?.GetUnits()
                ?? new Units(
                    UnitSystem.Imperial);
            var formatOptions
                = units.GetFormatOptions(
                    unitType);
            // The display unit is set on the options for the unit type, so the result formats in
            // the requested unit.
            formatOptions.SetDisplayUnitType(
                displayUnitType);
            // The accuracy is only replaced when one is given; otherwise the accuracy from the
            // units is kept.
            if (accuracy != null)
            {
                formatOptions.Accuracy = (double)accuracy;
            }
            // Leading and trailing zeros are only suppressed where the options allow it, since
            // setting them otherwise is not supported.
            if (formatOptions.CanSuppressLeadingZeros())
            {
                formatOptions.SuppressLeadingZeros = true;
            }
            if (formatOptions.CanSuppressTrailingZeros())
            {
                formatOptions.SuppressTrailingZeros = true;
            }
            units.SetFormatOptions(
                unitType.ToUnitType(),
                formatOptions);

            return
                units;
        }
    }
}
