/*
 * Turns event-driven dialog completion into tasks. GetResult waits for a provider's Completed
 * event, and ShowDialog starts a presenter and finishes with the provider's result, or with an
 * empty one when the presenter is cancelled.
 */
namespace Ixsato.Core.Dialog
{
    public static class DialogResultProviderExtension
    {
        public static Task<IDialogResult<TResult>> GetResult<TResult>(this IDialogResultProvider<TResult> resultProvider, CancellationToken cancellationToken = default)
        {
            TaskCompletionSource<IDialogResult<TResult>> tcs = new();
            resultProvider.Completed += OnCompleted;
            // If the token is already cancelled, the callback runs at once, so the returned task
            // starts out cancelled.
            cancellationToken.Register(() =>
            {
                if (!tcs.Task.IsCompleted)
                {
                    tcs.SetCanceled();
                }
            });

            return tcs.Task;

            void OnCompleted(IDialogResult<TResult> r) => CompleteResult(r);

            // Ignores completion after cancellation; otherwise it unsubscribes and sets the result
            // once, turning a null result into an empty one.
            void CompleteResult(IDialogResult<TResult> result = null)
            {
                if (cancellationToken.IsCancellationRequested || tcs.Task.IsCanceled)
                {
                    return;
                }

                resultProvider.Completed -= OnCompleted;

                tcs.TrySetResult(result ?? DialogResult.WithNoResult<TResult>());
                return;
            }
        }

        public static Task<IDialogResult<TResult>> ShowDialog<TResult>(this IDialogPresenter presenter, IDialogResultProvider<TResult> resultProvider)
        {
            TaskCompletionSource<IDialogResult<TResult>> tcs = new();
            var completed = false;

            presenter.Start();
            presenter.Cancelled += OnPresenterHaveBeenCancelled;

            // The continuation runs only when GetResult completes normally, and the completed flag
            // stops a later Cancelled event from setting anything.
            resultProvider.GetResult().ContinueWith(t =>
            {
                completed = true;
                presenter.Cancelled -= OnPresenterHaveBeenCancelled;
                tcs.TrySetResult(t.Result);
            }, TaskContinuationOptions.OnlyOnRanToCompletion);
            return tcs.Task;

            void OnPresenterHaveBeenCancelled(object sender, EventArgs e)
            {
                presenter.Cancelled -= OnPresenterHaveBeenCancelled;

                if (!completed)
                {
                    tcs.TrySetResult(DialogResult.WithNoResult<TResult>());
                }
            }
        }
    }
}
