using System.Collections.Generic;
using Ixsato.Core.Collections.Generic;
using JetBrains.Annotations;

namespace Ixsato.Core.Extensions
{
    /// <summary>
    /// Extension methods implementing some functionality within the
    /// <see cref="IReadOnlyCollection{T}"/> type.
    /// </summary>
    [PublicAPI]
    public static class ReadOnlyCollectionExtension
    {
        /// <summary>
        /// Creates a wrapper around the <paramref name="collection"/> to make
        /// it read-only.
        /// </summary>
        /// <param name="collection">
        /// The underlying collection.
        /// </param>
        /// <typeparam name="T">
        /// The type of the elements stored in the underlying collection.
        /// </typeparam>
        /// <returns>
        /// An interface to a read-only collection wrapping the underlying
        /// <paramref name="collection"/>.
        /// </returns>
        public static IReadOnlyCollection<T> AsReadOnly<T>(
            this IReadOnlyCollection<T> collection) =>
            new ReadOnlyCollectionWrapper<T>(collection);
    }
}
