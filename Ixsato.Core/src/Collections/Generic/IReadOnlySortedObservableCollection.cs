/*
 * Read-only observable list of values that can also be looked up by key, with the key collection
 * and TryGet access.
 */
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public interface IReadOnlySortedObservableCollection<TKey, TValue> : IReadOnlyObservableCollection<TValue>
    {
        ICollection<TKey> Keys { get; }
        TValue this[TKey key] { get; }

        bool ContainsKey(TKey key);
        bool TryGetValue(TKey key, out TValue value);
    }
}
