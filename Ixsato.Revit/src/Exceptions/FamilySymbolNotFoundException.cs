using System;

namespace Ixsato.Revit.Exceptions
{
    /// <summary>
    /// Exception when the revit family symbol is not found (loaded into the document or else)
    /// </summary>
    public class FamilySymbolNotFoundException : Exception
    {
        /// <summary>
        /// The resource message takes the family name and then the symbol name.
        /// </summary>
        public FamilySymbolNotFoundException(string familyName, string familySymbolName) : base(string.Format(Properties.Resources.FamilySymbolNotFoundException, familyName, familySymbolName))
        {
        }
    }
}
