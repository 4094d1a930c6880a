namespace Ixsato.Core.Dialog;

/// <summary>
/// This is a delegate that handles the dialog result, which can be either an instance of
/// `IDialogResult<TResult>`.
/// </summary>
public delegate void DialogResultHandler<TResult>(IDialogResult<TResult>? result = null);
