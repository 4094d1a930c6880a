/*
 * Reports the outcome of borrowing a shared licence as a success flag plus, on failure, the
 * exception; both are fixed at creation because the setters are private.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class BorrowSharedLicenceAnswer
{
    private bool _successfullyBorrow = false;
    private Exception _exception = null;

    /// <summary>
    /// Internal rather than private, so code in this assembly can also create an instance, which
    /// then reads as unsuccessful with no exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal BorrowSharedLicenceAnswer()
    {
    }

    public bool SuccessfullyBorrow
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyBorrow; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _successfullyBorrow = value; }
    }

    public Exception Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _exception; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _exception = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BorrowSharedLicenceAnswer CreateValid()
    {
        // Exception stays null on success.
        return new BorrowSharedLicenceAnswer { SuccessfullyBorrow = true };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static BorrowSharedLicenceAnswer CreateInvalid(Exception exception)
    {
        return new BorrowSharedLicenceAnswer { Exception = exception, SuccessfullyBorrow = false };
    }
}
