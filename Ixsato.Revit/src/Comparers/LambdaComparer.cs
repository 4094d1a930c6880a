/*
 * Builds an equality comparer from delegates. Equals always runs the supplied function;
 * GetHashCode uses the hash delegate only when one was given.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Revit.Comparers
{
    public class LambdaComparer<T> : EqualityComparer<T>
    {
        private readonly Func<T, T, bool> _equalsFunction;
        private readonly Func<T, int> _getHashCodeFunction;

        /// <summary>
        /// With this constructor no hash delegate is stored, so every value hashes to -1 and
        /// hash-based lookups fall back entirely to equalsFunction.
        /// </summary>
        public LambdaComparer(Func<T, T, bool> equalsFunction)
        {
            _equalsFunction = equalsFunction;
        }

        public LambdaComparer(
            Func<T, T, bool> equalsFunction,
            Func<T, int> getHashCodeFunction)
        {
            _equalsFunction = equalsFunction;
            _getHashCodeFunction = getHashCodeFunction;
        }

        public override bool Equals(T x, T y)
        {
            return _equalsFunction.Invoke(x, y);
        }

        public override int GetHashCode(T obj)
        {
            if (_getHashCodeFunction != null)
            {
                return _getHashCodeFunction.Invoke(obj);
            }
            return -1;
        }
    }
}
