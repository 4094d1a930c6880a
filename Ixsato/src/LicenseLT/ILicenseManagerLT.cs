namespace Ixsato.LicenseLT
{
    /// <summary>
    /// A licence manager the login window works with.
    /// </summary>
    public interface ILicenseManagerLT
    {
    }

    public delegate void OnValidateLicenseFinishedHandler(object sender, LicenseManagerBase.OnValidateLicenseFinishedHandlerArgs e);
}
