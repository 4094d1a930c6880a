/*
 * Immutable event data telling whether a disconnection succeeded; it does not derive from
 * EventArgs, and only the constructor sets its flag.
 */
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class DisconnectionEventArgs
{
    private readonly bool _successfullyDisconnected;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public DisconnectionEventArgs(bool successfullyDisconnected)
    {
        _successfullyDisconnected = successfullyDisconnected;
    }

    public bool SuccessfullyDisconnected
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyDisconnected; }
    }
}
