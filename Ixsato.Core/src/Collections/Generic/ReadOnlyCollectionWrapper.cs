/*
 * Exposes only the count and the enumeration of another read-only collection, delegating both to
 * the wrapped instance on every call. Callers therefore cannot cast the wrapper back to the
 * wrapped object's richer type.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public class ReadOnlyCollectionWrapper<T> : IReadOnlyCollection<T>
    {
        private readonly IReadOnlyCollection<T> _readOnlyCollection;

        public ReadOnlyCollectionWrapper(IReadOnlyCollection<T> readOnlyCollection)
        {
            _readOnlyCollection = readOnlyCollection;
        }

        public int Count => _readOnlyCollection.Count;

        public IEnumerator<T> GetEnumerator()
        {
            return _readOnlyCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _readOnlyCollection.GetEnumerator();
        }
    }
}
