namespace Ixsato.Licence.UI.WPF.Licence
{
    /// <summary>
    /// Whether the user is signed in with the token; the default is signed out.
    /// </summary>
    public enum TokenStatus
    {
        DISCONNECTED,
        CONNECTED
    }
}
