/*
 * Replaces each character from a fixed list with the replacement string and returns the result; a
 * null name throws ArgumentNullException, and an empty replacement simply deletes those
 * characters.
 */
using System;
using System.Linq;

namespace Ixsato.Quadri.TaskConnector.Helpers
{
    public static class NameHelper
    {
        public static string GetValidName(string name, string replacement = "_")
        {
            if (name == null) throw new ArgumentNullException("name is null.");
            var prohibitersStrings = "\\:{}[];<>?`~|!,".ToCharArray();
            foreach (var prohibitionChar in prohibitersStrings)
            {
                if (name.Contains(prohibitionChar))
                {
                    name = name.Replace(prohibitionChar.ToString(), replacement);
                }
            }
            return name;
        }
    }
}
