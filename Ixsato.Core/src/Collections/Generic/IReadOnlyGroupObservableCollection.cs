/*
 * Read-only observable group of values that share one key.
 */
namespace Ixsato.Core.Collections.Generic
{
    public interface IReadOnlyGroupObservableCollection<TKey, out TValue> : IReadOnlyObservableCollection<TValue>
    {
        TKey Key { get; }
    }
}
