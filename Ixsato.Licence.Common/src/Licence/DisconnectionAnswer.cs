/*
 * Reports the outcome of a disconnection as a success flag plus, on failure, the exception, set
 * once by one of the two factories through private setters.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class DisconnectionAnswer
{
    private bool _successfullyDisconnected = false;
    private Exception _exception = null;

    /// <summary>
    /// Private, so the factories below are the only way to create an instance.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private DisconnectionAnswer()
    {
    }

    public bool SuccessfullyDisconnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyDisconnected; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _successfullyDisconnected = value; }
    }
    public Exception Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _exception; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _exception = value; }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DisconnectionAnswer CreateValid()
    {
        // A successful answer keeps the default null Exception, so callers tell the outcomes apart
        // by the flag alone.
        return new DisconnectionAnswer { SuccessfullyDisconnected = true };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static DisconnectionAnswer CreateInvalid(Exception exception)
    {
        return new DisconnectionAnswer { Exception = exception, SuccessfullyDisconnected = false };
    }
}
