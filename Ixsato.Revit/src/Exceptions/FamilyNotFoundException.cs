using System;

namespace Ixsato.Revit.Exceptions
{
    /// <summary>
    /// Exception when the revit family is not found (loaded into the document or else)
    /// </summary>
    public class FamilyNotFoundException : Exception
    {
        /// <summary>
        /// The message comes from the resource text with the family name filled in.
        /// </summary>
        public FamilyNotFoundException(string familyName) : base(string.Format(Properties.Resources.FamilyNotFoundException, familyName))
        {
        }
    }
}
