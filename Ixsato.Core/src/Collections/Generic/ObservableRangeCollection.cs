/*
 * Adds bulk add, remove and replace operations to the observable collection. Each bulk call
 * changes the underlying Items list directly, with no per-item events, and then raises "Count",
 * "Item[]" and a single collection notification. The caller picks whether that notification is an
 * exact Add or Remove listing the affected items, or a general Reset. Both constructors use the
 * base constructors without a token, so every instance owns its dispose token.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Ixsato.Core.Collections.Generic
{
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
            : base()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Only Add and Reset notification modes are accepted. The optional action runs on each
        /// item right after that item is appended.
        /// </summary>
        public void AddRange(IEnumerable<T> collection, Action<T> action = null, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Add)
        {
            if (notificationMode != NotifyCollectionChangedAction.Add && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Add or Reset for AddRange.", nameof(notificationMode));
                
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();
            // In Reset mode the input is enumerated once, without copying, and listeners get a
            // single Reset with no item details.
            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                foreach (var i in collection)
                {
                    Items.Add(i);

                    action?.Invoke(i);
                }

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                return;
            }

            // Count is read before anything is appended, so it becomes the start index of the new
            // block. For example, with 3 items, adding [x,y] raises one Add carrying 2 items at
            // index 3.
            int startIndex = Count;
            // When the argument is already a List<T>, that same list instance is sent in the event
            // args.
            List<T> changedItems = collection is List<T> ? (List<T>)collection : new List<T>(collection);
            foreach (var i in changedItems)
            {
                Items.Add(i);

                action?.Invoke(i);
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, changedItems, startIndex));
        }

        /// <summary>
        /// Only Remove and Reset are accepted, and Reset is the default. Each item removes only its
        /// first equal match in the list.
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection, Action<T> action = null, NotifyCollectionChangedAction notificationMode = NotifyCollectionChangedAction.Reset)
        {
            if (notificationMode != NotifyCollectionChangedAction.Remove && notificationMode != NotifyCollectionChangedAction.Reset)
                throw new ArgumentException("Mode must be either Remove or Reset for RemoveRange.", nameof(notificationMode));

            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            CheckReentrancy();
            // In Reset mode the action runs for every input item, including items that were not in
            // the list.
            if (notificationMode == NotifyCollectionChangedAction.Reset)
            {
                foreach (var i in collection)
                {
                    Items.Remove(i);

                    action?.Invoke(i);
                }

                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
                OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));

                return;
            }

            List<T> changedItems = collection is List<T> ? (List<T>)collection : new List<T>(collection);
            // Items that are not found are dropped from changedItems, and i-- makes the loop
            // re-check the same slot after the shift. As a result, the event lists only items that
            // were actually removed, and the action runs only for those. When the argument is a
            // List<T>, that caller's list is shortened in place.
            for (int i = 0; i < changedItems.Count; i++)
            {
                T item = changedItems[i];
                if (!Items.Remove(item))
                {
                    changedItems.RemoveAt(i);

                    i--;
                }
                else
                {
                    action?.Invoke(item);
                }
            }

            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Count)));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            // Removed items can come from scattered positions, so the index is -1 (unknown). A
            // Remove event is raised even when changedItems ends up empty.
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, changedItems, -1));
        }

        /// <summary>
        /// Replaces the whole content with this single item, not just a matching entry.
        /// </summary>
        public void Replace(T item)
        {
            ReplaceRange(new T[] { item });
        }

        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            // Clearing Items directly raises nothing. Listeners then see only the one Reset raised
            // by AddRange for the combined clear-and-fill.
            Items.Clear();
            AddRange(collection, notificationMode: NotifyCollectionChangedAction.Reset);
        }
    }
}
