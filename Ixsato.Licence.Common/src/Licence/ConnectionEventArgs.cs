/*
 * Immutable event data telling whether a connection succeeded and whether it was flagged as a
 * reconnect.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class ConnectionEventArgs : EventArgs
{
    private readonly bool _successfullyConnected;
    private readonly bool _isReconnect;

    /// <summary>
    /// The two flags are independent, so any combination, such as a failed reconnect, can be
    /// represented.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ConnectionEventArgs(bool successfullyConnected, bool isReconnect)
    {
        _successfullyConnected = successfullyConnected;
        _isReconnect = isReconnect;
    }

    public bool SuccessfullyConnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyConnected; }
    }

    public bool IsReconnect
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _isReconnect; }
    }
}
