/*
 * Immutable event data that pairs where a licence change came from with a licence state; the
 * constructor sets both, and they are exposed read-only.
 */
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class LicenceChangedEventArgs : EventArgs
{
    private readonly ChangeOrigin _changeOrigin;
    private readonly LicenceState _licenceState;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LicenceChangedEventArgs(ChangeOrigin changeOrigin, LicenceState licenceState)
    {
        _changeOrigin = changeOrigin;
        _licenceState = licenceState;
    }

    public ChangeOrigin ChangeOrigin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _changeOrigin; }
    }

    public LicenceState LicenceState
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _licenceState; }
    }
}
