namespace Ixsato.Core.Dialog;

/// <summary>
/// This is an interface that you would use to define an object that can display modal dialogs and return their results
/// </summary>
/// <typeparam name="T">The `IDialogResultProvider<T>` interface is a generic interface that defines a method for displaying a modal dialog and
/// returning its result.</typeparam>
public interface IDialogResultProvider<T>
{
  /// <summary>
  /// Occurs when the dialog results are received.
  /// </summary>
  event DialogResultHandler<T>? Completed;
}
