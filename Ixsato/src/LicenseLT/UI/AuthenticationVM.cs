namespace Ixsato.LicenseLT.UI
{
    /// <summary>
    /// View model of the login window.
    /// </summary>
    public class AuthenticationVM
    {
    }
}
