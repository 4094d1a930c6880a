using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Ixsato.Core.ObjectModels.Disposing;
using JetBrains.Annotations;

namespace Ixsato.Core.Extensions
{
    /// <summary>
    /// Observable collection extension methods.
    /// </summary>
    public static class ObservableCollectionExtension
    {
        /// <summary>
        /// Observes the specified collection and runs the passed actions for
        /// every new and removed item.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        /// <param name="collection">
        /// The observable collection to observe.
        /// </param>
        /// <param name="onNewItem">
        /// An optional action to be performed on collection items when they are added.
        /// </param>
        /// <param name="onItemRemoved">
        /// Optional action to be performed on the collection items when they are removed.
        /// </param>
        /// <returns>
        /// A disposable object to stop observing the <paramref name="collection"/>.
        /// </returns>
        public static IDisposable Observe<T>(
            this INotifyCollectionChanged collection,
            Action<T> onNewItem = null,
            Action<T> onItemRemoved = null)
        {
            // One lock guards the snapshot and the disposed flag so that a change event cannot run
            // while observation is being stopped.
            var syncLock = new object();
            // The snapshot starts with the current items so that a later Reset can report them as
            // removed. If the collection does not implement IEnumerable<T>, the list constructor
            // receives null and throws.
            var internalCollection = new List<T>(collection as IEnumerable<T>);
            var disposed = false;

            // Local handler, so the same delegate instance can be unsubscribed when disposing.
            void OnCollectionChanged(
                object sender,
                NotifyCollectionChangedEventArgs e)
            {
                lock (syncLock)
                {
                    // An event that was already in flight when disposal happened is ignored,
                    // because the snapshot has been set to null by then.
                    if (disposed)
                    {
                        return;
                    }

                    switch (e.Action)
                    {
                        case NotifyCollectionChangedAction.Add:
                            // Items not of type T are skipped by OfType, and a missing NewItems
                            // list counts as empty.
                            foreach (T item in e.NewItems?.OfType<T>() ?? Enumerable.Empty<T>())
                            {
                                internalCollection.Add(item);
                                onNewItem?.Invoke(item);
                            }
                            break;
                        case NotifyCollectionChangedAction.Remove:
                            foreach (T item in e.OldItems?.OfType<T>() ?? Enumerable.Empty<T>())
                            {
                                // Remove drops only the first equal entry from the snapshot, which
                                // keeps duplicates counted correctly.
                                internalCollection.Remove(item);
                                onItemRemoved?.Invoke(item);
                            }
                            break;
                        case NotifyCollectionChangedAction.Replace:
                            // A replace is handled as adds followed by removes, so onNewItem runs
                            // for the new items before onItemRemoved runs for the old ones.
                            foreach (T item in e.NewItems?.OfType<T>() ?? Enumerable.Empty<T>())
                            {
                                internalCollection.Add(item);
                                onNewItem?.Invoke(item);
                            }

                            foreach (T item in e.OldItems?.OfType<T>() ?? Enumerable.Empty<T>())
                            {
                                internalCollection.Remove(item);
                                onItemRemoved?.Invoke(item);
                            }
                            break;
                        // Reset carries no item lists, so the snapshot is the only record of what
                        // was removed; every tracked item is reported before the snapshot is
                        // cleared.
                        case NotifyCollectionChangedAction.Reset:
                            foreach (T item in internalCollection)
                            {
                                onItemRemoved?.Invoke(item);
                            }

                            internalCollection.Clear();
                            break;
                    }
                }
            }

            collection.CollectionChanged += OnCollectionChanged;

            // Disposing unsubscribes, drops the snapshot and sets the flag, all under the same
            // lock as the handler.
            var result = new DisposableAction(
                () =>
                    {
                        lock (syncLock)
                        {
                            collection.CollectionChanged -= OnCollectionChanged;
                            internalCollection = null;
                            disposed = true;
                        }
                    },
                false);

            return result;
        }

        /// <summary>
        /// Observes the specified collection and runs the passed actions for
        /// every new and removed item.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the collections items.
        /// </typeparam>
        /// <param name="collection">
        /// The observable collection to observe.
        /// </param>
        /// <param name="onNewItem">
        /// An optional action to be performed on collection items when they are added.
        /// </param>
        /// <param name="onItemRemoved">
        /// Optional action to be performed on the collection items when they are removed.
        /// </param>
        /// <returns>
        /// A disposable object to stop observing the <paramref name="collection"/>.
        /// </returns>
        public static IDisposable Observe<T>(
            this ObservableCollection<T> collection,
            Action<T> onNewItem = null,
            Action<T> onItemRemoved = null) => Observe<T>(
                (INotifyCollectionChanged)collection,
                onNewItem,
                onItemRemoved);

        /// <summary>
        /// Moves the item at the specified index one place up in the collection.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedIndex">
        /// The index of the item to be moved.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        public static void MoveUp<T>(this ObservableCollection<T> baseCollection, int selectedIndex)
        {
            // Indexes 0 and -1 (item not found) are rejected, so the move stays within the list.
            if (baseCollection.CanMoveUp(selectedIndex))
            {
                // Moving the item above down to the selected index has the same effect as moving
                // the selected item up by one. For example, with [a, b, c] and index 2, the result
                // is [a, c, b].
                baseCollection.Move(selectedIndex - 1, selectedIndex);
            }
        }

        /// <summary>
        /// Moves the item at the specified index one place down in the collection.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedIndex">
        /// The selected index.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        public static void MoveDown<T>(
            this ObservableCollection<T> baseCollection,
            int selectedIndex)
        {
            // The range check rejects -1 and the last index; above the range, an index greater
            // than or equal to Count also fails.
            if (baseCollection.CanMoveDown(selectedIndex))
            {
                // Swaps with the following item by moving it to the selected index. For example,
                // with [a, b, c] and index 0, the result is [b, a, c].
                baseCollection.Move(selectedIndex + 1, selectedIndex);
            }
        }

        /// <summary>
        /// Moves the specified item down in the collection.
        /// </summary>
        /// <param name="baseCollection">
        /// The observable collection containing the item to be moved.
        /// </param>
        /// <param name="selectedItem">
        /// The item to be moved.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        public static void MoveDown<T>(
            this ObservableCollection<T> baseCollection,
            T selectedItem)
        {
            // IndexOf finds the first equal item; if the item is absent it returns -1, which makes
            // the move a no-op.
            var selectedIndex = baseCollection.IndexOf(selectedItem);
            MoveDown(baseCollection, selectedIndex);
        }

        /// <summary>
        /// Moves the specified item up in the collection.
        /// </summary>
        /// <param name="baseCollection">
        /// The observable collection containing the item to be moved.
        /// </param>
        /// <param name="selectedItem">
        /// The item to be moved.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        public static void MoveUp<T>(
            this ObservableCollection<T> baseCollection,
            T selectedItem)
        {
            // Only the first occurrence of an item that appears more than once is moved.
            var selectedIndex = baseCollection.IndexOf(selectedItem);
            MoveUp(baseCollection, selectedIndex);
        }

        /// <summary>
        /// Determines whether the collection can be moved up.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedItem">
        /// The selected item.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        /// <returns>
        /// <c>True</c> if the collection can be moved up else <c>false</c>.
        /// </returns>
        [Pure]
        public static bool CanMoveUp<T>(
            this ObservableCollection<T> baseCollection,
            T selectedItem)
        {
            var selectedIndex = baseCollection.IndexOf(selectedItem);
            return baseCollection.CanMoveUp(selectedIndex);
        }

        /// <summary>
        /// Determines whether the collection can be moved up.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedIndex">
        /// The selected index.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        /// <returns>
        /// <c>True</c> if the collection can be moved up else <c>false</c>.
        /// </returns>
        [Pure]
        public static bool CanMoveUp<T>(
            this ObservableCollection<T> baseCollection,
            int selectedIndex)
        {
            // The upper bound is not checked, so an index at or past Count returns true here and
            // then fails later in Move.
            return !(selectedIndex <= 0);
        }

        /// <summary>
        /// Determines whether the collection can be moved down.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedIndex">
        /// The selected index.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        /// <returns>
        /// <c>True</c> if the collection can be moved down else <c>false</c>.
        /// </returns>
        [Pure]
        public static bool CanMoveDown<T>(
            this ObservableCollection<T> baseCollection,
            int selectedIndex)
        {
            // For example, with a Count of 3, only indexes 0 and 1 can move down.
            return !(selectedIndex < 0
                || selectedIndex + 1 >= baseCollection.Count);
        }

        /// <summary>
        /// Determines whether the selected item can be moved down within the collection.
        /// </summary>
        /// <param name="baseCollection">
        /// The base collection.
        /// </param>
        /// <param name="selectedItem">
        /// The selected item.
        /// </param>
        /// <typeparam name="T">
        /// The type of the collection's items.
        /// </typeparam>
        /// <returns>
        /// <c>True</c> if the collection can be moved down else <c>false</c>.
        /// </returns>
        [Pure]
        public static bool CanMoveDown<T>(
            this ObservableCollection<T> baseCollection,
            T selectedItem)
        {
            var selectedIndex = baseCollection.IndexOf(selectedItem);
            return baseCollection.CanMoveDown(selectedIndex);
        }
    }
}
