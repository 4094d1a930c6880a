/*
 * Reports a missing tag type, formatting the family and symbol names into a resource message.
 */
using System;

namespace Ixsato.Revit.Exceptions
{
    public class IndependantTagNotFoundException : Exception
    {
        public IndependantTagNotFoundException(string familyName, string familySymbolName) : base(string.Format(Properties.Resources.IndependantTagNotFoundException, familyName, familySymbolName))
        {
        }
    }
}
