namespace Ixsato.Licence.Common.Licence
{
    /// <summary>
    /// What part of the token or licence changed.
    /// </summary>
    public enum ChangeCategory
    {
        LicenceStatus,
        LicenceBorrowed
    }
}
