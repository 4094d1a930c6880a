namespace Ixsato.Core.Collections.Generic;

/// <summary>
///   A read-only sorted set.
/// </summary>
public interface IReadOnlySortedSet<T> : IReadOnlyList<T>
{
  /// <summary>
  ///   Gets the maximum element.
  /// </summary>
  T Max { get; }

  /// <summary>
  ///   Gets the minimum element.
  /// </summary>
  T Min { get; }
}
