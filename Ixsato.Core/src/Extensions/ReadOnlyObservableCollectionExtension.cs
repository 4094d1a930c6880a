/*
 * Extension methods that wrap a read-only observable collection in derived read-only views, and
 * that let callers react to a collection's item changes through callbacks. Each ToReadOnly variant
 * comes in two forms: one passes a null dispose token, the other forwards the caller's token, and
 * both hand syncDisposeParentCollection to the view's constructor unchanged. Observe keeps its own
 * list of the items it has reported and updates it from CollectionChanged events under one lock.
 * It stops listening when the given dispose token raises Disposed.
 */
namespace Ixsato.Core.Extensions;

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Threading;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Converters;

public static class ReadOnlyObservableCollectionExtension
{
	#region Public Methods and Operators

	/// <summary>
	/// Builds a new writable ObservableCollection from the given collection with no dispose token.
	/// The cast on null selects the constructor overload whose second parameter is a dispose token.
	/// </summary>
	public static IObservableCollection<T> Detach<T>(this IReadOnlyObservableCollection<T> collection)
	{
		return new ObservableCollection<T>(collection, (IDisposeToken?)null);
	}

	/// <summary>
	/// Returns a fresh empty read-only collection instance on every call.
	/// </summary>
	public static IReadOnlyObservableCollection<T> Empty<T>()
	{
		return new ReadOnlyEmptyObservableCollection<T>();
	}

	/// <summary>
	/// Forwards to the INotifyCollectionChanged overload with the collection's own DisposeToken, so
	/// observation ends when that token raises Disposed. The cast needs the runtime collection to
	/// implement INotifyCollectionChanged; otherwise it throws InvalidCastException.
	/// </summary>
	public static void Observe<T>(this IReadOnlyObservableCollection<T> collection, Action<T>? onNewItem = null,
		Action<T>? onItemRemoved = null, Action? onCollectionChanged = null, bool loadExisting = false,
		bool unloadOnDispose = false)
	{
		Observe((INotifyCollectionChanged)collection, collection.DisposeToken, onNewItem, onItemRemoved,
			onCollectionChanged, loadExisting, unloadOnDispose);
	}

	/// <summary>
	/// Reports the collection's item additions and removals to the callbacks. It keeps a private
	/// list of the T items seen so far, so that Reset and unloadOnDispose can report each of them
	/// as removed. Every callback runs on the thread that raised the event, while syncLock is held.
	/// </summary>
	public static void Observe<T>(this INotifyCollectionChanged collection, IDisposeToken? disposeToken = null,
		Action<T>? onNewItem = null, Action<T>? onItemRemoved = null, Action? onCollectionChanged = null,
		bool loadExisting = false, bool unloadOnDispose = false)
	{
		disposeToken.ThrowIfDisposed();
		// Set once the dispose token fires and checked under the lock, so events that arrive
		// afterwards are ignored.
		var disposed = false;
		// One lock per call guards internalCollection and disposed. The C# lock is reentrant, so
		// the loadExisting replay below can call the handler while it already holds the lock.
		var syncLock = new object();
		// Snapshot of the current contents, taken before subscribing. OfType keeps only elements
		// that are T, so nulls and other types are never tracked or reported.
		var internalCollection = new List<T>(((System.Collections.IEnumerable)collection).OfType<T>());
		collection.CollectionChanged += CollectionOnCollectionChanged;

		// Replays the snapshot as one Add event, so onNewItem and onCollectionChanged fire for
		// existing items just as for new ones. The list is cleared first because the Add handler
		// appends each item again; without Clear every item would be tracked twice. Example: a
		// source holding a and b gives one onCollectionChanged call, then onNewItem(a) and
		// onNewItem(b), and the list ends as [a, b].
		if (loadExisting && internalCollection.Any())
		{
			lock (syncLock)
			{
				var existingItems = internalCollection.ToArray();
				internalCollection.Clear();
				CollectionOnCollectionChanged(collection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, existingItems, 0));
			}
		}
		
		// With a null token, nothing in this method ever removes the CollectionChanged handler.
		if (disposeToken is not null)
		{
			disposeToken.Disposed += DisposeTokenOnDispose;
		}

		// Runs when the token is disposed. With unloadOnDispose, it first replays every tracked
		// item as one Remove event, so onItemRemoved fires for each. It then unsubscribes and
		// marks the observer disposed inside the lock, so an event that races with disposal is
		// dropped.
		void DisposeTokenOnDispose(object? sender, EventArgs e)
		{
			if(unloadOnDispose && internalCollection.Any())
			{
				CollectionOnCollectionChanged(collection, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, internalCollection.ToArray(), 0));
			}
		
			lock (syncLock)
			{
				collection.CollectionChanged -= CollectionOnCollectionChanged;
				// The handler checks disposed before it touches the list, and both assignments
				// happen in one locked block, so the handler never reads this null.
				internalCollection = null!;
				disposed = true;
			}
		}

		void CollectionOnCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
		{
			lock (syncLock)
			{
				if (disposed)
				{
					return;
				}

				// Starts true when there is no callback, so RaiseOnCollectionChanged does nothing
				// in that case. Otherwise onCollectionChanged fires at most once per event, and
				// only when an item is actually processed. Example: an Add of three T items calls
				// onCollectionChanged once, before the first item, then onNewItem three times; an
				// Add whose items are all non-T calls nothing.
				var isCollectionChangedRaised = onCollectionChanged is null;

				void RaiseOnCollectionChanged()
				{
					if (!isCollectionChangedRaised)
					{
						isCollectionChangedRaised = true;
						onCollectionChanged?.Invoke();
					}
				}

				switch (e.Action)
				{
					case NotifyCollectionChangedAction.Add:
						// NewItems may be null; the empty fallback then turns the event into a
						// no-op.
						foreach (var newItem in e.NewItems?.OfType<T>() ?? Enumerable.Empty<T>())
						{
							RaiseOnCollectionChanged();
							internalCollection.Add(newItem);
							onNewItem?.Invoke(newItem);
						}

						break;

					case NotifyCollectionChangedAction.Remove:
						foreach (var oldItem in e.OldItems?.OfType<T>() ?? Enumerable.Empty<T>())
						{
							RaiseOnCollectionChanged();
							// List.Remove drops only the first equal entry, so duplicates in the
							// source are tracked once per occurrence.
							internalCollection.Remove(oldItem);
							onItemRemoved?.Invoke(oldItem);
						}

						break;

					// Replace is handled as adds of the new items followed by removes of the old
					// ones, so onNewItem fires before onItemRemoved for the same slot.
					case NotifyCollectionChangedAction.Replace:
						foreach (var newItem in e.NewItems?.OfType<T>() ?? Enumerable.Empty<T>())
						{
							RaiseOnCollectionChanged();
							internalCollection.Add(newItem);
							onNewItem?.Invoke(newItem);
						}

						foreach (var oldItem in e.OldItems?.OfType<T>() ?? Enumerable.Empty<T>())
						{
							RaiseOnCollectionChanged();
							internalCollection.Remove(oldItem);
							onItemRemoved?.Invoke(oldItem);
						}

						break;

					case NotifyCollectionChangedAction.Reset:
						// A Reset event carries no item lists, so the tracked list is the only
						// record of what went away. Each tracked item is reported as removed, then
						// the list is emptied. Items the source holds after the reset are reported
						// only through later Add events.
						foreach (var existing in internalCollection)
						{
							RaiseOnCollectionChanged();
							onItemRemoved?.Invoke(existing);
						}

						internalCollection.Clear();
						break;

					// Move changes no membership, so only onCollectionChanged fires, once.
					case NotifyCollectionChangedAction.Move:
						RaiseOnCollectionChanged();
						break;
				}
			}
		}
	}

	/// <summary>
	/// This form passes null as the view's dispose token; the next overload passes the caller's
	/// token instead.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnly<T>(this IReadOnlyObservableCollection<T> collection,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyObservableCollection<T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnly<T>(this IReadOnlyObservableCollection<T> collection,
		IDisposeToken? disposeToken, bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	public static IReadOnlyChildItemObservableCollection<TParent, T> ToReadOnlyChildItem<TParent, T>(
		this IReadOnlyObservableCollection<T> collection, TParent parent, bool syncDisposeParentCollection = false)
		where TParent : class where T : IChildItem<TParent>
	{
		return new ReadOnlyChildItemObservableCollection<TParent, T>(collection, parent, null,
			syncDisposeParentCollection);
	}

	public static IReadOnlyChildItemObservableCollection<TParent, T> ToReadOnlyChildItem<TParent, T>(
		this IReadOnlyObservableCollection<T> collection, TParent parent, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where TParent : class where T : IChildItem<TParent>
	{
		return new ReadOnlyChildItemObservableCollection<TParent, T>(collection, parent, disposeToken,
			syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyComposite<T>(
		this IReadOnlyObservableCollection<IReadOnlyObservableCollection<T>> collection,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyCompositeObservableCollection<T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyComposite<T>(
		this IReadOnlyObservableCollection<IReadOnlyObservableCollection<T>> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyCompositeObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<TConverted> ToReadOnlyConverted<TBase, TConverted>(
		this IReadOnlyObservableCollection<TBase> collection, IConverter<TBase, TConverted> converter,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyConvertedObservableCollection<TBase, TConverted>(collection, converter, null,
			syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<TConverted> ToReadOnlyConverted<TBase, TConverted>(
		this IReadOnlyObservableCollection<TBase> collection, IConverter<TBase, TConverted> converter,
		IDisposeToken? disposeToken, bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyConvertedObservableCollection<TBase, TConverted>(collection, converter, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Wraps the delegate in a LambdaConverter so it reaches the same constructor as the IConverter
	/// overloads.
	/// </summary>
	public static IReadOnlyObservableCollection<TConverted> ToReadOnlyConverted<TBase, TConverted>(
		this IReadOnlyObservableCollection<TBase> collection, Func<TBase, TConverted> converterFunc,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyConvertedObservableCollection<TBase, TConverted>(collection,
			new LambdaConverter<TBase, TConverted>(converterFunc), null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<TConverted> ToReadOnlyConverted<TBase, TConverted>(
		this IReadOnlyObservableCollection<TBase> collection, Func<TBase, TConverted> converterFunc,
		IDisposeToken? disposeToken, bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyConvertedObservableCollection<TBase, TConverted>(collection,
			new LambdaConverter<TBase, TConverted>(converterFunc), disposeToken, syncDisposeParentCollection);
	}

	/// <summary>
	/// The cast on null selects the constructor that takes a dispose token rather than a
	/// dispatcher.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyDispatchedObservableCollection<T>(collection, (IDisposeToken?)null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyDispatchedObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	/// <summary>
	/// Passes the caller's Dispatcher to the view's constructor together with a null dispose token.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(
		this IReadOnlyObservableCollection<T> collection, Dispatcher dispatcher,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyDispatchedObservableCollection<T>(collection, dispatcher, (IDisposeToken?)null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyDispatched<T>(
		this IReadOnlyObservableCollection<T> collection, Dispatcher dispatcher, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyDispatchedObservableCollection<T>(collection, dispatcher, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Keyed form. TKey must be written out by the caller because it appears only in the
	/// constraints, and C# cannot infer it from the arguments.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnlyDistinct<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where TKey : IComparable<TKey> where T : class, IKeyedItem<TKey>
	{
		return new ReadOnlyDistinctKeyedObservableCollection<TKey, T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyDistinct<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where TKey : IComparable<TKey> where T : class, IKeyedItem<TKey>
	{
		return new ReadOnlyDistinctKeyedObservableCollection<TKey, T>(collection, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Element form for types that compare themselves; T is inferred from the collection argument.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnlyDistinct<T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where T : IComparable<T>
	{
		return new ReadOnlyDistinctObservableCollection<T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyDistinct<T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where T : IComparable<T>
	{
		return new ReadOnlyDistinctObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	public static IReadOnlyFilteredObservableCollection<T> ToReadOnlyFiltered<T>(
		this IReadOnlyObservableCollection<T> collection, Func<T, bool> condition,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyFilteredObservableCollection<T>(collection, condition, null, syncDisposeParentCollection);
	}

	public static IReadOnlyFilteredObservableCollection<T> ToReadOnlyFiltered<T>(
		this IReadOnlyObservableCollection<T> collection, Func<T, bool> condition, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyFilteredObservableCollection<T>(collection, condition, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// As with the keyed distinct form, TKey must be given explicitly at the call site.
	/// </summary>
	public static IReadOnlyGroupedObservableCollection<TKey, T> ToReadOnlyGrouped<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where TKey : IComparable<TKey> where T : class, IKeyedItem<TKey>
	{
		return new ReadOnlyGroupedKeyedObservableCollection<TKey, T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyGroupedObservableCollection<TKey, T> ToReadOnlyGrouped<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where TKey : IComparable<TKey> where T : class, IKeyedItem<TKey>
	{
		return new ReadOnlyGroupedKeyedObservableCollection<TKey, T>(collection, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Same shape as ToReadOnlyGrouped, but for items constrained to IMultiKeyedItem.
	/// </summary>
	public static IReadOnlyGroupedObservableCollection<TKey, T> ToReadOnlyGroupedMulti<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where TKey : IComparable<TKey> where T : class, IMultiKeyedItem<TKey, T>
	{
		return new ReadOnlyGroupedMultiKeyedObservableCollection<TKey, T>(collection, null,
			syncDisposeParentCollection);
	}

	public static IReadOnlyGroupedObservableCollection<TKey, T> ToReadOnlyGroupedMulti<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where TKey : IComparable<TKey> where T : class, IMultiKeyedItem<TKey, T>
	{
		return new ReadOnlyGroupedMultiKeyedObservableCollection<TKey, T>(collection, disposeToken,
			syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyOrdered<T>(
		this IReadOnlyObservableCollection<T> collection, IComparer<T> comparer,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyOrderedObservableCollection<T>(collection, comparer, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyOrdered<T>(
		this IReadOnlyObservableCollection<T> collection, IComparer<T> comparer, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlyOrderedObservableCollection<T>(collection, comparer, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Supplies a ComparableComparer in place of a caller-given comparer, which is why T must
	/// implement IComparable&lt;T&gt;.
	/// </summary>
	public static IReadOnlyObservableCollection<T> ToReadOnlyOrdered<T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where T : IComparable<T>
	{
		return new ReadOnlyOrderedObservableCollection<T>(collection, new ComparableComparer<T>(), null,
			syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlyOrdered<T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where T : IComparable<T>
	{
		return new ReadOnlyOrderedObservableCollection<T>(collection, new ComparableComparer<T>(), disposeToken,
			syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlySafe<T>(this IReadOnlyObservableCollection<T> collection,
		bool syncDisposeParentCollection = false)
	{
		return new ReadOnlySafeObservableCollection<T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlyObservableCollection<T> ToReadOnlySafe<T>(this IReadOnlyObservableCollection<T> collection,
		IDisposeToken? disposeToken, bool syncDisposeParentCollection = false)
	{
		return new ReadOnlySafeObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	/// <summary>
	/// Keyed sorting form; TKey has to be stated explicitly because no argument mentions it.
	/// </summary>
	public static IReadOnlySortedObservableCollection<TKey, T> ToReadOnlySorted<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where TKey : IComparable<TKey> where T : IKeyedItem<TKey>
	{
		return new ReadOnlySortedKeyedObservableCollection<TKey, T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlySortedObservableCollection<TKey, T> ToReadOnlySorted<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where TKey : IComparable<TKey> where T : IKeyedItem<TKey>
	{
		return new ReadOnlySortedKeyedObservableCollection<TKey, T>(collection, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Comparer form: the caller supplies how to pick each item's key and how to compare keys, so
	/// items need not implement IKeyedItem.
	/// </summary>
	public static IReadOnlySortedObservableCollection<TKey, T> ToReadOnlySorted<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, Func<T, TKey> keySelector, IComparer<TKey> comparer,
		bool syncDisposeParentCollection = false) where T : class
	{
		return new ReadOnlySortedComparerObservableCollection<TKey, T>(collection, keySelector, comparer, null,
			syncDisposeParentCollection);
	}

	public static IReadOnlySortedObservableCollection<TKey, T> ToReadOnlySorted<TKey, T>(
		this IReadOnlyObservableCollection<T> collection, Func<T, TKey> keySelector, IComparer<TKey> comparer,
		IDisposeToken? disposeToken, bool syncDisposeParentCollection = false) where T : class
	{
		return new ReadOnlySortedComparerObservableCollection<TKey, T>(collection, keySelector, comparer, disposeToken,
			syncDisposeParentCollection);
	}

	/// <summary>
	/// Requires T to implement IComparable&lt;T&gt; and passes no comparer.
	/// </summary>
	public static IReadOnlySortedSetObservableCollection<T> ToReadOnlySortedSet<T>(
		this IReadOnlyObservableCollection<T> collection, bool syncDisposeParentCollection = false)
		where T : IComparable<T>
	{
		return new ReadOnlySortedSetObservableCollection<T>(collection, null, syncDisposeParentCollection);
	}

	public static IReadOnlySortedSetObservableCollection<T> ToReadOnlySortedSet<T>(
		this IReadOnlyObservableCollection<T> collection, IDisposeToken? disposeToken,
		bool syncDisposeParentCollection = false) where T : IComparable<T>
	{
		return new ReadOnlySortedSetObservableCollection<T>(collection, disposeToken, syncDisposeParentCollection);
	}

	#endregion
}
