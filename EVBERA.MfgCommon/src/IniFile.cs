/*
 * Scans an INI file line by line, tracking the current section, and returns the trimmed value of
 * the first matching key in the wanted section, or the default.
 */
using System;
using System.IO;

namespace EVBERA.MfgCommon
{
    /// <summary>
    /// cte hodnoty z INI souboru ([sekce], klic=hodnota); sekce a klice bez ohledu na velikost pismen
    /// </summary>
    public static class IniFile
    {
        public static string ReadIniValue(string sIniFfn, string sSection, string sKey, string sDefaultValue)
        {
            if (!File.Exists(sIniFfn))
            {
                return sDefaultValue;
            }

            // Null until the first header, so pairs above any section never match.
            string sActualSection = null;
            foreach (string sLine in File.ReadAllLines(sIniFfn))
            {
                string s = sLine.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    sActualSection = s.Substring(1, s.Length - 2).Trim();
                    continue;
                }
                int iEq = s.IndexOf('=');
                // iEq > 0 skips lines without '=' and ones like "=x" with an empty key.
                if (iEq > 0 && sSection.Equals(sActualSection, StringComparison.OrdinalIgnoreCase)
                    && sKey.Equals(s.Substring(0, iEq).Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return s.Substring(iEq + 1).Trim();
                }
            }
            return sDefaultValue;
        }
    }
}
