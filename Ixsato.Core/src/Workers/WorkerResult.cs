namespace Ixsato.Core.Workers;

/// <summary>
///   The result of a worker task.
/// </summary>
public class WorkerResult(WorkerResultType resultType, string? message = null, Exception? exception = null)
{
  /// <summary>
  ///   Gets how the task ended.
  /// </summary>
  public WorkerResultType ResultType { get; } = resultType;

  /// <summary>
  ///   Gets the message describing the result.
  /// </summary>
  public string? Message { get; } = message;

  /// <summary>
  ///   Gets the exception of an error result, can be null.
  /// </summary>
  public Exception? Exception { get; } = exception;
}
