/*
 * Compares and equates doubles within a tolerance, using the IsEqualTo and IsGreater extensions.
 */
using Ixsato.Core.Extensions;

namespace Ixsato.Core.Comparers
{
    public class DoubleComparer
        : IEqualityComparer<double>
        , IComparer<double>
    {
        private static DoubleComparer _default;

        /// <summary>
        /// Created on first access, with the default tolerance of 1e-08.
        /// </summary>
        public static DoubleComparer Default
        {
            get
            {
                if (_default == null)
                {
                    _default = new DoubleComparer();
                }

                return _default;
            }
        }

        public DoubleComparer(double tolerance = 1e-08)
            => this.Tolerance = tolerance;

        public double Tolerance { get; }

        bool IEqualityComparer<double>.Equals(double x, double y)
            => x.IsEqualTo(y, this.Tolerance);

        /// <summary>
        /// Every value hashes to -1, so hash-based collections put all keys in one bucket and
        /// decide equality by Equals alone.
        /// </summary>
        int IEqualityComparer<double>.GetHashCode(double obj)
            => -1;

        /// <summary>
        /// A pair that passes IsGreater still returns 0 when IsEqualTo also holds, so the tolerance
        /// test takes priority over the greater test.
        /// </summary>
        int IComparer<double>.Compare(double x, double y)
        {
            if (x.IsGreater(y, this.Tolerance))
            {
                return x.IsEqualTo(y, this.Tolerance)
                    ? 0
                    : 1;
            }
            else if (x.IsEqualTo(y, this.Tolerance))
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
