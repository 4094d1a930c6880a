/*
 * Handles IMultiKeyedItem.KeysCollectionChanged; the sender is the owning value and may be null.
 */
namespace Ixsato.Core.Collections.Generic;

public delegate void NotifyKeysCollectionChangedEventHandler<TValue>(
  TValue? sender,
  System.Collections.Specialized.NotifyCollectionChangedEventArgs e);
