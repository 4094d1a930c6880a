/*
 * Makes a name usable by replacing each of the characters : { } [ ] | ; < > ? ` ~ with a
 * replacement string, so "a:b[1]" becomes "a_b_1_".
 */
using System.Text.RegularExpressions;

namespace Ixsato.Revit.QuadriConnector.Core.Helpers;

public static class ElementHelper
{
  #region Public methods

  public static string GetValidName(string name, string replacement = "_")
  {
    // A null or empty replacement falls back to an underscore, so the listed characters are
    // replaced and never simply deleted.
    if (string.IsNullOrEmpty(replacement))
    {
      replacement = @"_";
    }

    return Regex.Replace(name, @"[:{}\[\]|;<>?`~]", replacement);
  }
  #endregion
}
