/*
 * An update outcome: success with a null Exception, or failure holding the exception passed to
 * CreateInvalid. Values cannot change after creation.
 */
using System;

namespace Ixsato.Licence.Common.Licence
{
    public class UpdateLicenceAnswer
    {
        /// <summary>
        /// Because this is internal, code in this assembly can also create one, and it then reads
        /// as failed with a null Exception.
        /// </summary>
        internal UpdateLicenceAnswer() { }

        public bool SuccessfullyUpdated { get; private set; }
        public Exception Exception { get; private set; }

        public static UpdateLicenceAnswer CreateValid()
        {
            var result = new UpdateLicenceAnswer();

            result.SuccessfullyUpdated = true;

            return result;
        }

        public static UpdateLicenceAnswer CreateInvalid(Exception exception)
        {
            var result = new UpdateLicenceAnswer();

            result.SuccessfullyUpdated = false;
            result.Exception = exception;

            return result;
        }
    }
}
