/*
 * Turns a loosely typed value into a bool by trimming its text and matching a fixed set of words
 * case-insensitively, falling back to integer parsing.
 */
using System;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class Conversions
    {
        public static bool ToBool(object value)
        {
            // Null, empty or whitespace text gives false.
            if (value == null)
                return false;
            string str = value.ToString().Trim();
            if (str.Length == 0)
                return false;
            if (str.Equals("False", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (str.Equals("N", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (str.Equals("Ne", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (str.Equals("No", StringComparison.InvariantCultureIgnoreCase))
                return false;
            if (str.Equals("True", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (str.Equals("A", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (str.Equals("Ano", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (str.Equals("Y", StringComparison.InvariantCultureIgnoreCase))
                return true;
            if (str.Equals("Yes", StringComparison.InvariantCultureIgnoreCase))
                return true;
            // Any other text is true only if it parses as a positive integer. For example, "3"
            // gives true, "0" and "-2" give false, and "maybe" gives false because parsing fails.
            int result = 0;
            return int.TryParse(str, out result) && result > 0;
        }
    }
}
