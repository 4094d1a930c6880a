using System;

using Ixsato.Core.Collections.Generic;

namespace Ixsato.Core.Converters;

/// <summary>
///   Interface of a item having a collection of keys.
/// </summary>
/// <typeparam name="TKey">Type of the key.</typeparam>
/// <typeparam name="TValue">Type of the container.</typeparam>
public interface IMultiKeyedItem<TKey, TValue> : IKeyedItemBase<TKey>
  where TKey : IComparable<TKey>
{
  /// <summary>
  ///   Gets the keys collection.
  /// </summary>
  IReadOnlyObservableCollection<TKey> Keys { get; }

  /// <summary>
  ///   Occurs when [keys property changed].
  /// </summary>
  event NotifyKeysPropertyChangedEventHandler<TKey, TValue> KeysPropertyChanged;

  /// <summary>
  ///   Occurs when [keys collection changed].
  /// </summary>
  event NotifyKeysCollectionChangedEventHandler<TValue> KeysCollectionChanged;
}
