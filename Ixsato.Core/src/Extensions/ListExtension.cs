using System.Collections.Generic;

namespace Ixsato.Core.Extensions
{
    /// <summary>
    /// Extension methods implementing some functionality within the
    /// <see cref="List{T}"/> type.
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// Removes all items in a list which have been specified by
        /// another enumeration of items.
        /// </summary>
        /// <param name="items">
        /// The list of items to operate on.
        /// </param>
        /// <param name="toRemove">
        /// All the items which are to be removed from the
        /// <paramref name="items"/> list.
        /// </param>
        /// <typeparam name="T">
        /// The type of the stored items.
        /// </typeparam>
        public static void RemoveRange<T>(
            this List<T> items,
            IEnumerable<T> toRemove)
        {
            // Each entry in toRemove removes only the first equal item, so removing a value
            // present twice in items needs it listed twice. The toRemove sequence is enumerated
            // once, while items is modified.
            foreach (var item in toRemove)
            {
                items.Remove(item);
            }
        }
    }
}
