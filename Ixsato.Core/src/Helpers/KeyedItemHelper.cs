using Ixsato.Core.Converters;

namespace Ixsato.Core.Helpers;

/// <summary>
///   Reads the keys of keyed items.
/// </summary>
public static class KeyedItemHelper
{
  /// <summary>
  ///   Gets the key of a keyed item; a null item throws.
  /// </summary>
  public static TKey GetKey<TKey, TValue>(TValue value)
    where TKey : IComparable<TKey>
    where TValue : IKeyedItem<TKey>
  {
    if (value is null)
      throw new ArgumentNullException(nameof(value));
    return value.Key;
  }

  /// <summary>
  ///   Gets the key of a keyed item.
  /// </summary>
  public static TKey GetKey<TKey>(this IKeyedItem<TKey> value)
    where TKey : IComparable<TKey>
    => GetKey<TKey, IKeyedItem<TKey>>(value);

  /// <summary>
  ///   Gets the keys of a multi-keyed item.
  /// </summary>
  public static IEnumerable<TKey> GetKeys<TKey, TValue>(this IMultiKeyedItem<TKey, TValue> value)
    where TKey : IComparable<TKey>
    => (value ?? throw new ArgumentNullException(nameof(value))).Keys;
}
