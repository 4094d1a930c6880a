using Ixsato.Core.Listening;

namespace Ixsato.Core.Collections.Generic;

/// <summary>
///   Read-only observable collection with set semantics.
/// </summary>
public interface IReadOnlySortedSetObservableCollection<TItem> : IReadOnlyObservableCollection<TItem>
{
  /// <summary>
  /// Determines whether this instance contains the specified item.
  /// </summary>
  /// <param name="item">The item.</param>
  /// <returns>Is existing</returns>
  bool Contains(TItem item);
}
