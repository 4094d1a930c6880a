using System.ComponentModel;

using Ixsato.Core.Listening;

namespace Ixsato.Core.ObjectModels.Rollback;

/// <summary>
///   Interface defining behavior of a CRollBack stack manager
/// </summary>
public interface IRollbackManager : IListenable<IRollbackManager>, INotifyPropertyChanged
{
  /// <summary>
  ///   Do the undo operation for the current <see cref="IReversible" /> action.
  /// </summary>
  void Undo();

  /// <summary>
  ///   Determines whether the stack can undo.
  /// </summary>
  bool CanUndo { get; }

  /// <summary>
  ///   Do the redo operation for the current <see cref="IReversible" /> action.
  /// </summary>
  void Redo();

  /// <summary>
  ///   Determines whether the stack can redo.
  /// </summary>
  bool CanRedo { get; }

  /// <summary>
  ///   Gets the redo description.
  /// </summary>
  /// <value> The redo description. </value>
  string? RedoActionName { get; }

  /// <summary>
  ///   Gets the undo description.
  /// </summary>
  /// <value> The undo description. </value>
  string? UndoActionName { get; }

  /// <summary>
  ///   Clears the stack content; erasing _Redo_ and _Undo_ stacks.
  /// </summary>
  void ClearStack();
}
