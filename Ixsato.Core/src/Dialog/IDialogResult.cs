namespace Ixsato.Core.Dialog;

/// The `IDialogResult` interface represents the result of a dialog box, indicating whether a result
/// is available and what the result is.
public interface IDialogResult<out TResult>
{
  /// <summary>
  /// Gets a value indicating whether this instance contains a result.
  /// </summary>
  /// <value>
  ///   <c>true</c> if this instance has result; otherwise, <c>false</c>.
  /// </value>
  public bool HasResult { get; }

  /// <summary>
  /// Gets the result.
  /// </summary>
  public TResult? Result { get; }
}
