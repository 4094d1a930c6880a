/*
 * Represents a dialog outcome that may or may not carry a value.
 */
namespace Ixsato.Core.Dialog
{
    public class DialogResult<TResult> : IDialogResult<TResult>
    {
        /// <summary>
        /// Separates a dialog closed without a value from one that returned default(TResult).
        /// </summary>
        public bool HasResult { get; private set; }

        public TResult Result { get; private set; }

        public static DialogResult<TResult> WithNoResult()
        {
            return new()
            {
                HasResult = false
            };
        }

        public static DialogResult<TResult> FromResult(TResult result)
        {
            return new()
            {
                Result = result,
                HasResult = true
            };
        }
    }

    /// <summary>
    /// Non-generic entry points, so FromResult can infer TResult from its argument.
    /// </summary>
    public static class DialogResult
    {
        public static IDialogResult<TResult> FromResult<TResult>(TResult result) => DialogResult<TResult>.FromResult(result);
        public static IDialogResult<TResult> WithNoResult<TResult>() => DialogResult<TResult>.WithNoResult();
    }
}
