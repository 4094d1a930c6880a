using System;

namespace Ixsato.Core.Dialog;

/// <summary>
///   Defines the contract for displaying modal dialogs and providing their results.
/// </summary>
public interface IDialogPresenter
{
  /// <summary>
  ///   Occurs when the dialog results are canceled.
  /// </summary>
  event EventHandler Cancelled;

  /// <summary>
  ///   Starts the dialog.
  /// </summary>
  void Start();

  /// <summary>
  ///   Ends te dialog.
  /// </summary>
  void End();
}
