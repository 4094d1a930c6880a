/*
 * Keys an element by its type id, stored as a LongKey from the id's Value() result, with
 * ElementTypeId turning the key back into a new ElementId.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Ixsato.Core.Converters;
using Ixsato.Revit.Extensions;

#endregion

namespace Ixsato.Revit.DB
{
    public class ElementTypeIdKey : LongKey
    {
        #region Properties

        public ElementId ElementTypeId
        {
            get { return new ElementId(Key); }
        }

        #endregion

        #region Constructors

        public ElementTypeIdKey(ElementId elementTypeId) : base(elementTypeId.Value())
        {
        }

        public ElementTypeIdKey(int key) : base(key)
        {
        }

        #endregion

        #region Casts

        public static implicit operator ElementTypeIdKey(Element element)
        {
            // Reads GetTypeId(), so the key describes the element's type rather than the element
            // itself.
            return new ElementTypeIdKey(element.GetTypeId());
        }

        public static implicit operator ElementTypeIdKey(ElementId elementTypeId)
        {
            return new ElementTypeIdKey(elementTypeId);
        }

        #endregion
    }
}
