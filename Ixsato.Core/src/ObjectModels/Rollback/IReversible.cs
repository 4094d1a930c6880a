namespace Ixsato.Core.ObjectModels.Rollback;

/// <summary>
///   Interface defining behavior for objects who support roll back functionality.
/// </summary>
public interface IReversible
{
  /// <summary>
  ///   Executes this instance. It is used for _do/redo_ action operations. It returns a generated
  ///   <see cref="IReversible" /> object; to be used by <see cref="IRollbackManager.Undo" />
  /// </summary>
  /// <returns>Generated <see cref="IReversible" /> for undo operation</returns>
  IReversible Execute();

  /// <summary>
  ///   Reverses the action. It returns a generated <see cref="IReversible" /> object; to be used
  ///   by <see cref="IRollbackManager.Redo" />
  /// </summary>
  /// <returns>Generated <see cref="IReversible" /> for redo operation</returns>
  IReversible Reverse();

  /// <summary>
  ///   Gets the name of the action.
  /// </summary>
  /// <value>Name of action.</value>
  string Name { get; }
}
