/*
 * Identifies a category by its element id value alone, giving it value equality so two instances
 * with the same Id compare equal and hash alike.
 */
using System;

using Autodesk.Revit.DB;

namespace Ixsato.Revit.QuadriConnector.Core
{
    [Serializable]
    public class SerializableCategory : SerializableElementId
    {
        public SerializableCategory()
            : base()
        {

        }

        public SerializableCategory(SerializableCategory other)
            : base(other)
        {
        }

        #region overridden operators (Equals, GetHashCode, Primitive Types: '==', '!=')

        public override bool Equals(object obj)
        {
            // The as-cast makes any object that is not a SerializableCategory, including a plain
            // SerializableElementId with the same Id, unequal.
            SerializableCategory serializableCategory = obj as SerializableCategory;

            return ((serializableCategory is not null) &&
                    (this.Id == serializableCategory.Id));
        }

        public override int GetHashCode()
        {
            // Hashes only Id, matching Equals and the operators.
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            // The base class defines no ToString, so this gives the default type name.
            return base.ToString();
        }

        public static bool operator == (SerializableCategory left,
                                        SerializableCategory right)
        {
            // Two nulls are equal; null on only one side gives false.
            return ((left is null && right is null) ||
                    ((left is not null && right is not null) &&
                     (left.Id == right.Id)));
        }

        public static bool operator != (SerializableCategory left,
                                        SerializableCategory right)
        {
            // Kept as the exact negation of ==.
            return !(left == right);
        }

        #endregion
    }
}
