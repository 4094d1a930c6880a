using System;

using Ixsato.Core.Events;

namespace Ixsato.Core.Converters;

/// <summary>
///   Interface of an item having a key.
/// </summary>
/// <typeparam name="TKey">Type of the key.</typeparam>
public interface IKeyedItem<TKey> : IKeyedItemBase<TKey>
  where TKey : IComparable<TKey>
{
  #region Public Events
#pragma warning disable CS1591

  /// <summary>
  ///   Occurs when <see cref="Key" /> has changed.
  /// </summary>
  event EventHandler<KeyChangedEventArgs<TKey>>? KeyChanged;
#pragma warning restore CS1591

  #endregion Public Events

  #region Public Properties
#pragma warning disable CS1591

  /// <summary>
  ///   Gets the key of the item.
  /// </summary>
  TKey Key { get; }

  #endregion Public Properties
#pragma warning restore CS1591
}
