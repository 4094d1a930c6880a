/*
 * Read-only observable list of keyed groups. A group can be looked up by key through a method, a
 * TryGet pattern or an indexer, and the key collection is exposed as well.
 */
using System.Collections.Generic;

namespace Ixsato.Core.Collections.Generic
{
    public interface IReadOnlyGroupedObservableCollection<TKey, TValue> : IReadOnlyObservableCollection<IReadOnlyGroupObservableCollection<TKey, TValue>>
    {
        #region Methods

        bool ContainsKey(TKey key);
        IReadOnlyGroupObservableCollection<TKey, TValue> GetValuesFromKey(TKey key);
        bool TryGetValues(TKey key, out IReadOnlyGroupObservableCollection<TKey, TValue> values);

        #endregion Methods


        #region Properties

        ICollection<TKey> Keys { get; }

        IReadOnlyGroupObservableCollection<TKey, TValue> this[TKey key]
        {
            get;
        }

        #endregion Properties
    }
}
