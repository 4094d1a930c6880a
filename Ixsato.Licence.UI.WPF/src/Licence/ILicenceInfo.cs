using System;

namespace Ixsato.Licence.UI.WPF.Licence
{
    /// <summary>
    /// The licence that the licence manager holds, as the licence controls show it. It is valid
    /// while it is not suspended and expires after now.
    /// </summary>
    public interface ILicenceInfo
    {
        bool Suspended { get; }

        DateTime Expiration { get; }
    }
}
