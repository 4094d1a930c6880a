using System;
using System.Diagnostics;
using JetBrains.Annotations;

namespace Ixsato.Core.Extensions
{
    /// <summary>
    /// Extension methods implementing some functionality within the
    /// <see cref="IDisposable"/> type.
    /// </summary>
    [PublicAPI]
    public static class IDisposableExtension
    {
        /// <summary>
        /// Tries to dispose the <paramref name="disposable"/>.
        /// </summary>
        /// <param name="disposable">
        /// The disposable instance which is about to be disposed.
        /// </param>
        /// <param name="exception">
        /// The captured exception which is thrown when disposing the
        /// <paramref name="disposable"/>.
        /// </param>
        /// <returns>
        /// <c>True</c> if disposal has been successful. <c>False</c> if an
        /// exception has been caught while disposing the
        /// <paramref name="disposable"/>.
        /// </returns>
        public static bool TryDispose(
            this IDisposable disposable,
            out Exception exception)
        {
            // Reset first so the out parameter is null whenever the method returns true, including
            // for a null disposable.
            exception = null;

            try
            {
                // A null instance is treated as already released, so the call reports success
                // instead of throwing.
                if (disposable != null)
                {
                    disposable.Dispose();
                }

                return true;
            }
            catch (Exception ex)
            {
                // Every exception type is caught, so a failing Dispose never escapes; callers must
                // check the return value and inspect the captured exception.
                exception = ex;
                Trace.WriteLine("Unable to dispose ressource.");
                return false;
            }
        }
    }
}
