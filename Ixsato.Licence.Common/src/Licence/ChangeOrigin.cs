namespace Ixsato.Licence.Common.Licence
{
    /// <summary>
    /// What started a change of the token or licence.
    /// </summary>
    public enum ChangeOrigin
    {
        UnDefine,
        Connection,
        Disconnection,
        BorrowShareLicence,
        LicenceManagerAdmin,
        IOEvent
    }
}
