/*
 * Exposes ElementId.Value as an extension method returning the id as a long.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Extensions
{
    public static class ElementIdExtension
    {
        public static long Value(this ElementId elementId)
        {
            return elementId.Value;
        }
    }
}
