using System;
using System.Collections.Generic;
using System.Linq;

using Ixsato.Core.Collections.Generic;

namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels
{
    /// <summary>
    /// Walks and checks the nodes of the tick-box tree.
    /// </summary>
    public static class TreeCheckItemExtension
    {
        /// <summary>
        /// Every node reached from the item through <paramref name="next"/>, depth first, the item itself left out.
        /// </summary>
        public static IEnumerable<T> GetHierarchyItems<T>(this IChildItem<T> item, Func<T, IEnumerable<T>> next) where T : IChildItem<T>
            => next((T)item).SelectMany(n => new[] { n }.Concat(GetHierarchyItems(n, next)));

        /// <summary>
        /// The elements of the collection, typed.
        /// </summary>
        public static IEnumerable<T> OfTypeElements<T>(this IObservableCollection<T> collection) => collection.OfType<T>();

        /// <summary>
        /// Moves the item to the head of the collection.
        /// </summary>
        public static void Promote<T>(this IObservableCollection<T> items, T item)
        {
            var index = items.IndexOf(item);
            if (index > 0)
            {
                items.RemoveAt(index);
                items.Insert(0, item);
            }
        }

        /// <summary>
        /// Sets the check state of every node, raising their check events (so each node updates its own children).
        /// </summary>
        public static void ForceCheck(this IEnumerable<TreeCheckItem> items, bool? value)
        {
            foreach (var item in items.ToList())
                item.SetIsChecked(value, true);
        }
    }
}
