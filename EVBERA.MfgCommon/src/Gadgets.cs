/*
 * Reads the login name from the process environment and strips accents from text.
 */
using System;
using System.Globalization;
using System.Text;

namespace EVBERA.MfgCommon
{
    public static class Gadgets
    {
        /// <summary>
        /// prihlasovaci jmeno uzivatele, volitelne s domenou (DOMENA\jmeno)
        /// </summary>
        public static string GetUserLoginName(bool withDomain)
        {
            return withDomain ? Environment.UserDomainName + @"\" + Environment.UserName : Environment.UserName;
        }

        /// <summary>
        /// odstrani diakritiku, napr. "Čáp" -> "Cap"
        /// </summary>
        public static string RemoveDiacritics(string text)
        {
            var sb = new StringBuilder();
            // Decomposition splits e.g. "č" into "c" plus a combining caron, a non-spacing mark
            // that the loop drops.
            foreach (char ch in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(ch) != UnicodeCategory.NonSpacingMark)
                {
                    sb.Append(ch);
                }
            }
            // Recomposes what remains so characters without marks keep their composed form.
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
