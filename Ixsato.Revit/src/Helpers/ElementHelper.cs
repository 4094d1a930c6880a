/*
 * Exposes a fixed set of characters for element names; every property read returns a newly
 * allocated array.
 */
using Autodesk.Revit.DB;

namespace Ixsato.Revit.Helpers
{
    public static class ElementHelper
    {

        public static char[] NameInvalidCharacter => new[] { '\\', ':', '{', '}', '[', ']', '|', ';', '<', '>', '?', '\'', '~' };

    }
}
