/*
 * Converts loosely formatted values (strings, numbers, null) into bool, int, long and double
 * without throwing on junk input. Parsing stops at the first unexpected character and keeps what
 * was read so far. Null and blank inputs give false or zero. The obsolete helpers at the end
 * forward to the current methods.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace EVBERA.MfgCommon
{
    public class Conversions
    {
        /// <summary>
        /// Null, blank, "0", "0.0", "false" and "f" give false; "1", "1.0", "true", "t" and "ano"
        /// give true. Matching ignores case and surrounding spaces.
        /// </summary>
        public static bool ToBool(object value)
        {
            if (value == null)
                return false;
            var stringValue = value.ToString().Trim();
            if (stringValue.Length == 0)
                return false;
            if (stringValue.Equals("0", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (stringValue.Equals("0.0", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (stringValue.Equals("false", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (stringValue.Equals("f", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (stringValue.Equals("1", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (stringValue.Equals("1.0", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (stringValue.Equals("true", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (stringValue.Equals("t", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (stringValue.Equals("ano", StringComparison.InvariantCultureIgnoreCase))
                return true;
            // Any other text is true only if it is a positive integer: "5" gives true, while "-3"
            // and "yes" give false.
            var iVal = 0;
            return int.TryParse(stringValue, out iVal) && iVal > 0;
        }

        public static int ToInt(object value)
        {
            // The long result is range-checked, so "3000000000" throws OverflowException.
            long lng = ToLong(value);
            if (lng > Int32.MaxValue || lng < Int32.MinValue)
                throw new OverflowException();
            return (int)lng;
        }

        /// <summary>
        /// Reads an optional leading minus and then digits up to the first non-digit, so "12abc"
        /// gives 12 and "12.7" gives 12.
        /// </summary>
        public static long ToLong(object value)
        {
            if (value == null)
                return 0;

            string sValue = value.ToString().Trim();
            if (String.IsNullOrEmpty(sValue))
                return 0;

            long val = 0;
            var loopStart = 0;
            var isNegative = false;

            // A lone "-" is not taken as a sign; it stops the digit loop at once and gives 0.
            if (sValue.StartsWith("-") && sValue.Length > 1)
            {
                isNegative = true;
                loopStart = 1;
            }

            for (int i = loopStart; i < sValue.Length; i++)
            {
                if (!Char.IsDigit(sValue, i))
                    break;

                val = val * 10 + Convert.ToInt32(sValue.Substring(i, 1));
            }

            if (isNegative)
                val = -1 * val;
            return val;
        }

        /// <summary>
        /// Rebuilds a clean numeric string from the input's prefix and parses it. Either comma or
        /// dot counts as the decimal mark.
        /// </summary>
        public static double ToDouble(object value)
        {
            // Handle nulls and empties
            if (value == null)
                return 0.0;
            string sValue = value.ToString().Trim();
            if (string.IsNullOrEmpty(sValue))
                return 0.0;

            bool bHadSeparator = false;
            // The leading "0" keeps the result parseable for inputs like ".5" ("0.5") or "-"
            // ("-0").
            string newVal = "0";
            // Remove Everything in the string after any alpha values
            for (int i = 0, loopTo = sValue.Length - 1; i <= loopTo; i++)
            {
                bool bBreak = false;
                switch (sValue.Substring(i, 1))
                {
                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                        {
                            newVal += sValue.Substring(i, 1);
                            break;
                        }

                    case "," :
                    case "." // If we are French, we need to flip
                   :
                        {
                            // A second separator ends parsing, so "1.234,5" gives 1.234; thousands
                            // grouping is not supported.
                            if (bHadSeparator)
                                bBreak = true; // Allow only 1 number separator
                            else
                            {
                                bHadSeparator = true;
                                newVal += NumberFormatInfo.CurrentInfo.NumberDecimalSeparator; 
                            }
                            break;
                        }

                    case "-":
                        {
                            // A minus is honoured only as the first character; later, as in "5-3",
                            // it ends parsing.
                            if (i == 0)
                                newVal = "-" + newVal; 
                            else 
                                bBreak = true;
                            break;
                        }

                    default:
                        {
                            bBreak = true;
                            break;
                        }
                }
                if (bBreak)
                    break;
            }

            return Convert.ToDouble(newVal);
        }

        /// <summary>
        ///     Rounds a double to a specific number of significant digits
        /// </summary>
        public static double RoundToSignificantFigures(double number, int figureCount)
        {
            if (number == 0.0)
                return 0.0;
            double val = Math.Abs(number);
            var figure = 0;

            for (; val < 1; val *= 10)                
                figure -= 1;
            

            for (; val > 10; val /= 10)                
                figure += 1;
            

            // Math.Round uses round-half-to-even here and requires figureCount - 1 between 0 and
            // 15, otherwise it throws.
            val = Math.Round(val, figureCount - 1);
            if (number < 0)
                val = -1.0 * val;                       
            return val * Math.Pow(10, figure);
        }

        /// <summary>
        /// The obsolete wrappers below only forward to the current conversion methods.
        /// </summary>
        [Obsolete("použij ToInt")]
        public static int StringToInt(string sVal)
        {
            return ToInt(sVal);
        }

        [Obsolete("použij ToDouble")]
        public static double StringToDouble(string sVal)
        {
            return ToDouble(sVal);
        }

        [Obsolete("použij ToBool")]
        public static bool ObjectToBoolean(object oVal)
        {
            return ToBool(oVal);
        }

        [Obsolete("použij ToBool")]
        public static bool StringToBoolean(string sVal)
        {
            return ToBool(sVal);
        }

        [Obsolete("použij ToLong")]
        public static long StringToLong(string sVal)
        {
            return ToInt(sVal);
        }
    }
}
