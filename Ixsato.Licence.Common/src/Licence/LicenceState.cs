/*
 * Named licence states; NotWaited is the default value zero.
 */
namespace Ixsato.Licence.Common.Licence
{
    public enum LicenceState
    {
        NotWaited,
        ValidLicence,
        WrongKey,
        WrongHardware,
        WrongTokenHardware,
        WrongExpirationDate
    }
}
