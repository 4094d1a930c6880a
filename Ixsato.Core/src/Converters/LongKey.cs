/*
 * Wraps a long as a key with value equality, ordering and comparison operators.
 */
namespace Ixsato.Core.Converters
{
    public class LongKey : KeyBase<long>, IEquatable<LongKey>, IComparable<LongKey>, IEqualityComparer<LongKey>
    {
        public LongKey(long key)
            : base(key)
        {
        }
        public override bool Equals(object obj) => Equals(obj as LongKey);
        public override int GetHashCode() => 590326508 + Key.GetHashCode();
        /// <summary>
        /// A null other gives false, as does an object of another type passed through
        /// Equals(object).
        /// </summary>
        public bool Equals(LongKey other) => other != null && Key == other.Key;
        /// <summary>
        /// Compares with two less-than tests, which cannot overflow even at long.MinValue and
        /// long.MaxValue; for 10 and 2 the second test holds and 1 is returned.
        /// </summary>
        public int CompareTo(LongKey other)
        {
            if (other == null)
            {
                return 1;
            }

            if (Key < other.Key)
            {
                return -1;
            }

            if (other.Key < Key)
            {
                return 1;
            }

            return 0;
        }

        public bool Equals(LongKey x, LongKey y)
            => x.Equals(y);

        public int GetHashCode(LongKey obj)
            => obj.GetHashCode();

        /// <summary>
        /// Handles nulls first, so comparing with null never calls Equals on a null reference.
        /// </summary>
        public static bool operator ==(LongKey right, LongKey left)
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

        public static bool operator !=(LongKey right, LongKey left)
            => !(right == left);

        /// <summary>
        /// The left operand must not be null, since CompareTo is called on it.
        /// </summary>
        public static bool operator <(LongKey left, LongKey right)
            => left.CompareTo(right) < 0;

        public static bool operator <=(LongKey left, LongKey right)
            => left.CompareTo(right) <= 0;

        public static bool operator >(LongKey left, LongKey right)
            => left.CompareTo(right) > 0;

        public static bool operator >=(LongKey left, LongKey right)
            => left.CompareTo(right) >= 0;
    }
}
