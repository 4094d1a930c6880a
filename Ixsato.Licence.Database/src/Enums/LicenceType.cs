/*
 * Named licence kinds; None is the default value zero.
 */
namespace Ixsato.Licence.Database.Enums
{
    public enum LicenceType
    {
        None,
        Invalid,
        NetLicenseServer,
        Shared
    }
}
