/*
 * An update outcome: success with no exception, or failure carrying the exception that caused it.
 * The private constructor leaves the two factory methods as the only way to build one, and the
 * private setters fix the values once a factory returns.
 */
using System;

namespace Ixsato.Licence.Common.Licence
{
    public class UpdateAccessibleLicenceTypesAnswer
    {
        private UpdateAccessibleLicenceTypesAnswer(){ }

        public bool SuccessfullyUpdate { get; private set; }
        public Exception Exception { get; private set; }

        public static UpdateAccessibleLicenceTypesAnswer CreateValid()
        {
            var result = new UpdateAccessibleLicenceTypesAnswer();

            result.SuccessfullyUpdate = true;

            return result;
        }

        /// <summary>
        /// A null argument is stored as given, which yields a failed answer whose Exception is
        /// null.
        /// </summary>
        public static UpdateAccessibleLicenceTypesAnswer CreateInvalid(Exception exception)
        {
            var result = new UpdateAccessibleLicenceTypesAnswer();

            result.SuccessfullyUpdate = false;
            result.Exception = exception;

            return result;
        }
    }
}
