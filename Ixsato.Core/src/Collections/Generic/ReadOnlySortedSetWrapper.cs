using System.Collections;

namespace Ixsato.Core.Collections.Generic;

/// <summary>
///     Provides a read-only wrapper around a SortedSet<T>.
/// </summary>
public class ReadOnlySortedSetWrapper<T>(SortedSet<T> sortedSet) :
    IReadOnlySortedSet<T>
{
    /// <summary>
    /// Holds the caller's set by reference, not a copy, so changes made through the set appear
    /// here. this[index] uses ElementAt, which walks the set from the start, so its cost grows with
    /// index.
    /// </summary>
    private readonly SortedSet<T> _sortedSet = sortedSet;

    /// <summary>
    ///     Gets the element at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the element to get.</param>
    /// <returns>The element at the specified index.</returns>
    public T this[int index] => _sortedSet.ElementAt(index);

    /// <summary>
    ///     Gets the maximum element in the sorted set.
    /// </summary>
    public T Max => _sortedSet.Max;

    /// <summary>
    ///     Gets the minimum element in the sorted set.
    /// </summary>
    public T Min => _sortedSet.Min;

    /// <summary>
    ///     Gets the number of elements in the sorted set.
    /// </summary>
    public int Count => _sortedSet.Count;

    /// <summary>
    ///     Returns an enumerator that iterates through the sorted set.
    /// </summary>
    /// <returns>An enumerator for the sorted set.</returns>
    public IEnumerator<T> GetEnumerator() => _sortedSet.GetEnumerator();

    /// <summary>
    ///     Returns an enumerator that iterates through the sorted set.
    /// </summary>
    /// <returns>An enumerator for the sorted set.</returns>
    IEnumerator IEnumerable.GetEnumerator() => _sortedSet.GetEnumerator();
}
