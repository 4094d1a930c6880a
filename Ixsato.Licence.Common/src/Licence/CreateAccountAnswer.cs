/*
 * Reports the outcome of creating an account as a success flag plus, on failure, the exception.
 * With a private constructor and private setters, the two factories are the only way to get an
 * instance, and it cannot change afterwards.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class CreateAccountAnswer
{
    private bool _successfullyCreateAccount = false;
    private Exception _exception = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private CreateAccountAnswer()
    {
    }

    public bool SuccessfullyCreateAccount
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyCreateAccount; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _successfullyCreateAccount = value; }
    }

    public Exception Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _exception; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _exception = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CreateAccountAnswer CreateValid()
    {
        return new CreateAccountAnswer { SuccessfullyCreateAccount = true };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static CreateAccountAnswer CreateInvalid(Exception exception)
    {
        // Stores the exception as passed, so a null argument gives a failed answer without an
        // exception.
        return new CreateAccountAnswer { Exception = exception, SuccessfullyCreateAccount = false };
    }
}
