/*
 * Compares Revit elements by identity alone. Two elements are equal when both are null, or when
 * both are non-null and their Id.Value() results match; nothing else about the elements is
 * compared. Instance lazily creates one shared comparer, and the constructor is private, so
 * callers use Instance or the static EqualsElement.
 */
using Ixsato.Revit.Extensions;
using Autodesk.Revit.DB;
using System.Collections.Generic;

namespace Ixsato.Revit.Comparers
{
    public class ElementComparer<T> : IEqualityComparer<T>
        where T : Element
    {
        private static ElementComparer<T> _instance;

        public static ElementComparer<T> Instance =>
            _instance ?? (_instance = new ElementComparer<T>());

        private ElementComparer()
        {
        }

        bool IEqualityComparer<T>.Equals(T x, T y)
        {
            return EqualsElement(x, y);
        }

        int IEqualityComparer<T>.GetHashCode(T obj)
        {
            if (obj == null)
            {
                // A null element hashes to -1, so all nulls share one bucket and still match each
                // other through EqualsElement.
                return -1;
            }

            return obj.Id.GetHashCode();
        }

        public static bool EqualsElement(T x, T y)
        {
            if (x is null && y is null)
            {
                return true;
            }

            if (x is null || y is null)
            {
                return false;
            }

            if (x.Id.Value() == y.Id.Value())
            {
                return true;
            }

            return false;
        }
    }
}
