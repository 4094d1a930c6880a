/*
 * Event data carrying the key value held before a change.
 */
namespace Ixsato.Core.Events;

using System;

public class KeyChangedEventArgs<TKey>(TKey oldKey) : EventArgs
{
	#region Properties

	public TKey OldKey { get; } = oldKey;

	#endregion
}
