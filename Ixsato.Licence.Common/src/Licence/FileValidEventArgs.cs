/*
 * Immutable event data telling whether a file passed validation; it does not derive from
 * EventArgs, and only the constructor sets its flag.
 */
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class FileValidEventArgs
{
    private readonly bool _successfullyValided;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public FileValidEventArgs(bool successfullyValided)
    {
        _successfullyValided = successfullyValided;
    }

    public bool SuccessfullyValided
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _successfullyValided; }
    }
}
