/*
 * Turns an equality delegate, and optionally a hash delegate, into an IEqualityComparer.
 */
namespace Ixsato.Core.Comparers
{
    public class LambdaEqualityComparer<T> : IEqualityComparer<T>
    {
        public Func<T, T, bool> EqualsFunc { get; }
        public Func<T, int> GetHashCodeAction { get; }

        public LambdaEqualityComparer(Func<T, T, bool> equalsFunc)
            : this(null, equalsFunc)
        {
        }
        public LambdaEqualityComparer(Func<T, int> getHashCodeAction, Func<T, T, bool> equalsFunc)
        {
            this.EqualsFunc = equalsFunc ?? throw new ArgumentNullException(nameof(equalsFunc));
            this.GetHashCodeAction = getHashCodeAction;
        }

        public bool Equals(T x, T y)
        {
            return this.EqualsFunc.Invoke(x, y);
        }

        /// <summary>
        /// Without a hash delegate every object hashes to -1, so hash-based lookups rely on the
        /// equality delegate for every entry.
        /// </summary>
        public int GetHashCode(T obj)
        {
            return this.GetHashCodeAction?.Invoke(obj) ?? -1;
        }
    }
}
