namespace Ixsato.Licence.UI.WPF.Licence
{
    /// <summary>
    /// The sign-in token of the licence manager, as the licence controls show it.
    /// </summary>
    public interface ILicenceToken
    {
        TokenStatus Status { get; }

        string Login { get; }
    }
}
