/*
 * Wraps a string key, or a Revit element's Name, so it can be compared, sorted, hashed and used as
 * its own equality comparer. Equality, the operators and the comparer members all route through
 * Equals(ElementNameKey), while ordering uses string CompareTo.
 */
using System;
using System.Collections.Generic;
using Ixsato.Core.Converters;
using Autodesk.Revit.DB;

namespace Ixsato.Revit.DB
{
    public class ElementNameKey: KeyBase<string>, IEquatable<ElementNameKey>, IComparable<ElementNameKey>, IEqualityComparer<ElementNameKey>
    {
        public ElementNameKey(string key) : base(key)
        {
        }

        /// <summary>
        /// Keys the element by its Name, so two elements with the same name give equal keys.
        /// </summary>
        public ElementNameKey(Element element) : this(element.Name)
        {
        }

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            // The as cast turns any other type into null, so the typed Equals returns false.
            return Equals(obj as ElementNameKey);
        }

        #endregion

        #region Implementation of IEquatable<ElementNameKey>

        public bool Equals(ElementNameKey other)
        {
            // Here != uses the overloaded operator, which checks nulls with is null before calling
            // back into Equals, so the two do not recurse.
            return other != null && Key == other.Key;
        }

        #endregion

        #region Overrides of Object

        public override int GetHashCode()
        {
            // Hashes only Key, matching Equals, so equal keys share a hash.
            return 546786742 + Key.GetHashCode();
        }

        #endregion

        #region Implementation of IComparable<in ElementNameKey>

        // This method is required by the IComparable interface.
        public int CompareTo(ElementNameKey other)
        {
            // A null other sorts before every key; comparing "Wall" with null gives 1.
            if (other == null)
            {
                return 1;
            }

            // String CompareTo is culture-sensitive, so ordering can differ from the exact match
            // Equals uses.
            return Key.CompareTo(other.Key);
        }

        #endregion

        #region Implementation of IEqualityComparer<in ElementNameKey>

        public bool Equals(ElementNameKey x, ElementNameKey y)
        {
            return x.Equals(y);
        }

        public int GetHashCode(ElementNameKey obj)
        {
            return obj.GetHashCode();
        }

        #endregion

        public static bool operator ==(ElementNameKey right, ElementNameKey left)
        {
            if (right is null && left is null)
            {
                return true;
            }

            if (right is null || left is null)
            {
                return false;
            }
            
            return right.Equals(left);
        }

        public static bool operator !=(ElementNameKey right, ElementNameKey left)
        {
            return !(right == left);
        }

        public static bool operator <(ElementNameKey left, ElementNameKey right)
        {
            return left.CompareTo(right) < 0;
        }

        public static bool operator <=(ElementNameKey left, ElementNameKey right)
        {
            return left.CompareTo(right) <= 0;
        }

        public static bool operator >(ElementNameKey left, ElementNameKey right)
        {
            return left.CompareTo(right) > 0;
        }

        public static bool operator >=(ElementNameKey left, ElementNameKey right)
        {
            return left.CompareTo(right) >= 0;
        }

        /// <summary>
        /// Lets a plain string or an Element be passed wherever a key is expected.
        /// </summary>
        public static implicit operator ElementNameKey(string @string) => new ElementNameKey(@string);

        public static implicit operator ElementNameKey(Element element) => new ElementNameKey(element);
    }
}
