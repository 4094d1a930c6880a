/*
 * Wraps an int as a key with value equality, ordering and comparison operators.
 */
namespace Ixsato.Core.Converters
{
    public class IntKey : KeyBase<int>, IEquatable<IntKey>, IComparable<IntKey>, IEqualityComparer<IntKey>
    {
        public IntKey(int key)
            : base(key)
        {
        }
        public override bool Equals(object obj) => Equals(obj as IntKey);
        public bool Equals(IntKey other) => other != null && Key == other.Key;
        /// <summary>
        /// Adds a fixed constant to the int's own hash, so equal keys always hash alike.
        /// </summary>
        public override int GetHashCode() => 990326508 + Key.GetHashCode();
        /// <summary>
        /// Returns -1, 0 or 1 from two less-than tests; for keys 3 and 5 the first test holds and
        /// the result is -1. Any key sorts after null.
        /// </summary>
        public int CompareTo(IntKey other)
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

        /// <summary>
        /// x must not be null, since Equals is called on it.
        /// </summary>
        public bool Equals(IntKey x, IntKey y)
            => x.Equals(y);

        public int GetHashCode(IntKey obj)
            => obj.GetHashCode();

        public static bool operator ==(IntKey right, IntKey left)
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

        public static bool operator !=(IntKey right, IntKey left)
            => !(right == left);

        /// <summary>
        /// Built on CompareTo, so a null left operand throws NullReferenceException; new IntKey(3)
        /// &lt; new IntKey(5) is true.
        /// </summary>
        public static bool operator <(IntKey left, IntKey right)
            => left.CompareTo(right) < 0;

        public static bool operator <=(IntKey left, IntKey right)
            => left.CompareTo(right) <= 0;

        public static bool operator >(IntKey left, IntKey right)
            => left.CompareTo(right) > 0;

        public static bool operator >=(IntKey left, IntKey right)
            => left.CompareTo(right) >= 0;
    }
}
