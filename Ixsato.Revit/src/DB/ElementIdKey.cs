/*
 * Holds an element id as a LongKey built from the id's Value() result and turns it back into an
 * ElementId on demand; implicit casts let an Element or ElementId stand wherever this key is
 * expected.
 */
#region Namespaces

using Autodesk.Revit.DB;
using Ixsato.Core.Converters;
using Ixsato.Revit.Extensions;

#endregion

namespace Ixsato.Revit.DB
{
    public class ElementIdKey : LongKey
    {
        #region Properties

        public ElementId ElementId
        {
            // A new ElementId is built from the key on every read.
            get { return new ElementId(Key); }
        }

        #endregion

        #region Constructors

        public ElementIdKey(Element element) : this(element.Id)
        {
        }

        public ElementIdKey(ElementId elementId) : base(elementId.Value())
        {
        }

        public ElementIdKey(int key) : base(key)
        {
        }

        #endregion

        #region Casts

        public static implicit operator ElementIdKey(Element element)
        {
            return new ElementIdKey(element);
        }

        public static implicit operator ElementIdKey(ElementId elementId)
        {
            return new ElementIdKey(elementId);
        }

        #endregion
    }
}
