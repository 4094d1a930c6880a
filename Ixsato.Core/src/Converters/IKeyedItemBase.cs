namespace Ixsato.Core.Converters;

/// <summary>
///   Common base of items that are filed under one key (<see cref="IKeyedItem{TKey}" />) or
///   several keys (<see cref="IMultiKeyedItem{TKey, TValue}" />).
/// </summary>
/// <typeparam name="TKey">Type of the key.</typeparam>
public interface IKeyedItemBase<TKey>
  where TKey : IComparable<TKey>
{
}
