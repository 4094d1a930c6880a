// IDictionary<TKey, TValue>.AsReadOnly() comes with .NET 7 (CollectionExtensions) and is missing on net48;
// GeometryConvertionResult calls it.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ixsato.Quadri.TaskConnector
{
    internal static class DictionaryExtension
    {
        internal static IReadOnlyDictionary<TKey, TValue> AsReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> dictionary) => new ReadOnlyDictionary<TKey, TValue>(dictionary);
    }
}
