/*
 * Wraps a double as a key with value equality, ordering and comparison operators.
 */
namespace Ixsato.Core.Converters
{
    public class DoubleKey : KeyBase<double>, IEquatable<DoubleKey>, IComparable<DoubleKey>, IEqualityComparer<DoubleKey>
    {
        public DoubleKey(double key)
            : base(key)
        {
        }
        public override bool Equals(object obj) => Equals(obj as DoubleKey);
        /// <summary>
        /// Uses ==, so a NaN key is not equal even to itself, while CompareTo returns 0 for it
        /// because neither less-than test holds.
        /// </summary>
        public bool Equals(DoubleKey other) => other != null && Key == other.Key;
        public override int GetHashCode() => 498712358 + Key.GetHashCode();
        /// <summary>
        /// A null other sorts before this key; for example, new DoubleKey(1.5).CompareTo(null) is
        /// 1.
        /// </summary>
        public int CompareTo(DoubleKey other)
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
        /// x must not be null, since the call is made on it.
        /// </summary>
        public bool Equals(DoubleKey x, DoubleKey y)
            => x.Equals(y);

        public int GetHashCode(DoubleKey obj)
            => obj.GetHashCode();

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise value equality decides.
        /// </summary>
        public static bool operator ==(DoubleKey right, DoubleKey left)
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

        public static bool operator !=(DoubleKey right, DoubleKey left)
            => !(right == left);

        /// <summary>
        /// The left operand must not be null because CompareTo is called on it; a null right
        /// operand makes left count as greater.
        /// </summary>
        public static bool operator <(DoubleKey left, DoubleKey right)
            => left.CompareTo(right) < 0;

        public static bool operator <=(DoubleKey left, DoubleKey right)
            => left.CompareTo(right) <= 0;

        public static bool operator >(DoubleKey left, DoubleKey right)
            => left.CompareTo(right) > 0;

        public static bool operator >=(DoubleKey left, DoubleKey right)
            => left.CompareTo(right) >= 0;
    }
}
