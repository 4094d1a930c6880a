/*
 * Reports the outcome of a connection attempt as a success flag plus, on failure, the exception.
 * Because the constructor and setters are private, instances come only from the two factories and
 * never change.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class ConnectionAnswer
{
    private bool _successfullyConnected = false;
    private Exception _exception = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private ConnectionAnswer()
    {
    }

    public bool SuccessfullyConnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyConnected; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _successfullyConnected = value; }
    }

    public Exception Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _exception; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { _exception = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ConnectionAnswer CreateValid()
    {
        // A valid answer leaves Exception null, and CreateInvalid may also receive null, so only
        // the flag tells the outcomes apart.
        return new ConnectionAnswer { SuccessfullyConnected = true };
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static ConnectionAnswer CreateInvalid(Exception exception)
    {
        return new ConnectionAnswer { Exception = exception, SuccessfullyConnected = false };
    }
}
