/*
 * Wraps a string as a key with value equality, ordering, comparison operators and an implicit
 * conversion from string.
 */
namespace Ixsato.Core.Converters
{
    public class StringKey : KeyBase<string>, IEquatable<StringKey>, IComparable<StringKey>, IEqualityComparer<StringKey>
    {
        public StringKey(string key)
            : base(key)
        {
        }
        public override bool Equals(object obj) => Equals(obj as StringKey);
        /// <summary>
        /// Equality is ordinal through ==, while CompareTo uses the current culture's ordering.
        /// </summary>
        public bool Equals(StringKey other) => other != null && Key == other.Key;
        /// <summary>
        /// The wrapped string must not be null here, since its GetHashCode is called.
        /// </summary>
        public override int GetHashCode() => 546786742 + Key.GetHashCode();
        /// <summary>
        /// A null other sorts first; otherwise the strings compare by culture, and a null Key on
        /// this side throws.
        /// </summary>
        public int CompareTo(StringKey other)
        {
            if (other == null)
            {
                return 1;
            }

            return Key.CompareTo(other.Key);
        }

        public bool Equals(StringKey x, StringKey y)
            => x.Equals(y);

        public int GetHashCode(StringKey obj)
            => obj.GetHashCode();

        public static bool operator ==(StringKey right, StringKey left)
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

        public static bool operator !=(StringKey right, StringKey left)
            => !(right == left);

        public static bool operator <(StringKey left, StringKey right)
            => left.CompareTo(right) < 0;

        public static bool operator <=(StringKey left, StringKey right)
            => left.CompareTo(right) <= 0;

        public static bool operator >(StringKey left, StringKey right)
            => left.CompareTo(right) > 0;

        public static bool operator >=(StringKey left, StringKey right)
            => left.CompareTo(right) >= 0;

        /// <summary>
        /// Lets a plain string be passed wherever a StringKey is expected; a null string gives a
        /// key that holds null, not a null key.
        /// </summary>
        public static implicit operator StringKey(string @string)
            => new StringKey(@string);
    }
}
