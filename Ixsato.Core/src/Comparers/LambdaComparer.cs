/*
 * Wraps a comparison delegate as an IComparer; a null delegate is rejected at construction, so
 * Compare calls it without checks.
 */
namespace Ixsato.Core.Comparers
{
    public class LambdaComparer<T> : IComparer<T>
    {
        public Func<T, T, int> CompareFunc { get; }

        public LambdaComparer(Func<T, T, int> compareFunc)
        {
            this.CompareFunc = compareFunc ?? throw new ArgumentNullException(nameof(compareFunc));
        }

        public int Compare(T x, T y)
        {
            return this.CompareFunc.Invoke(x, y);
        }
    }
}
