/*
 * The outcome of a licence update, built only by two factories. CreateValid sets
 * SuccessfullyUpdated to true. CreateInvalid stores the given exception and leaves the flag at its
 * default of false.
 */
using System;

namespace Ixsato.Licence.Common.Licence;

public class UpdateLicenceAnswer
{
    /// <summary>
    /// Because the constructor is internal, code outside the assembly gets instances only through
    /// the factories.
    /// </summary>
    internal UpdateLicenceAnswer()
    {
    }

    public bool SuccessfullyUpdated
    {
        get;
        private set;
    }

    public Exception Exception
    {
        get;
        private set;
    }
    public static UpdateLicenceAnswer CreateValid()
    {
        UpdateLicenceAnswer updateLicenceAnswer = new UpdateLicenceAnswer();
        updateLicenceAnswer.SuccessfullyUpdated = true;
        return updateLicenceAnswer;
    }

    public static UpdateLicenceAnswer CreateInvalid(Exception exception)
    {
        UpdateLicenceAnswer updateLicenceAnswer = new UpdateLicenceAnswer();
        updateLicenceAnswer.Exception = exception;
        return updateLicenceAnswer;
    }
}
