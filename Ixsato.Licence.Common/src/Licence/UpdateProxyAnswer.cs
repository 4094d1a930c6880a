/*
 * Reports whether an update succeeded. On failure it keeps the exception given to CreateInvalid;
 * on success that property stays null.
 */
using System;

namespace Ixsato.Licence.Common.Licence
{
    public class UpdateProxyAnswer
    {
        /// <summary>
        /// Code in this assembly may also call this directly, producing an answer that reads as
        /// failed with no Exception.
        /// </summary>
        internal UpdateProxyAnswer() { }

        public bool SuccessfullyUpdated { get; private set; }
        public Exception Exception { get; private set; }

        public static UpdateProxyAnswer CreateValid()
        {
            var result = new UpdateProxyAnswer();

            result.SuccessfullyUpdated = true;

            return result;
        }

        public static UpdateProxyAnswer CreateInvalid(Exception exception)
        {
            var result = new UpdateProxyAnswer();

            result.SuccessfullyUpdated = false;
            result.Exception = exception;

            return result;
        }
    }
}
