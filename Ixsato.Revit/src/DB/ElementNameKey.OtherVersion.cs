/*
 * Keys an element by the Name read at construction through StringKey, so a later rename leaves the
 * key unchanged; an implicit cast accepts an Element directly.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Ixsato.Core.Converters;

#endregion

namespace Ixsato.Revit.DB
{
    public class ElementNameKey : StringKey
    {
        #region Constructors

        public ElementNameKey(Element element) : base(element.Name)
        {
        }

        #endregion

        #region Casts

        public static implicit operator ElementNameKey(Element element)
        {
            return new ElementNameKey(element);
        }

        #endregion
    }
}
