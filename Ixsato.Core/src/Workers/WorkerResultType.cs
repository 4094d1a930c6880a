namespace Ixsato.Core.Workers;

/// <summary>
///   This is an enum that describes the result of a worker task.
/// </summary>
public enum WorkerResultType
{
  /// <summary>
  ///   Successful result.
  /// </summary>
  Success = 0,

  /// <summary>
  ///   Skipped result.
  /// </summary>
  Skip = 1,

  /// <summary>
  ///   Failed result with a on exception.
  /// </summary>
  Failed = 2,

  /// <summary>
  ///   Error result with an exception.
  /// </summary>
  Error = 3,

  /// <summary>
  ///   Exceptional result, depending on the current configurable behavior this result may end up with a system crash.
  /// </summary>
  Exception = 4
}
