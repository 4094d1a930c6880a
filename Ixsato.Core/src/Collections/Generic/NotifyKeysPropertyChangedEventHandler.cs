/*
 * Handles IMultiKeyedItem.KeysPropertyChanged: the owning value, then key-typed change arguments.
 */
namespace Ixsato.Core.Collections.Generic;

public delegate void NotifyKeysPropertyChangedEventHandler<TKey, TValue>(TValue value, NotifyKeysPropertyChangedEventArgs<TKey> e);
