/*
 * Immutable event data carrying where a change came from and the array of licence types that are
 * accessible.
 */
using Ixsato.Licence.Database.Enums;
using System;
using System.Runtime.CompilerServices;

namespace Ixsato.Licence.Common.Licence;

public class AccessibleLicenceTypesEventArgs : EventArgs
{
    private readonly ChangeOrigin _changeOrigin;
    /// <summary>
    /// Stored as passed without copying, so later changes the raiser makes to the array's elements
    /// show through AccessibleLicenceTypes.
    /// </summary>
    private readonly LicenceType[] _accessibleLicenceTypes;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public AccessibleLicenceTypesEventArgs(ChangeOrigin changeOrigin, LicenceType[] accessibleLicenceTypes)
    {
        _changeOrigin = changeOrigin;
        _accessibleLicenceTypes = accessibleLicenceTypes;
    }

    public ChangeOrigin ChangeOrigin
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _changeOrigin; }
    }

    public LicenceType[] AccessibleLicenceTypes
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _accessibleLicenceTypes; }
    }
}
