/*
 * Administrator is value zero, so an unset role reads as Administrator.
 */
namespace Ixsato.Licence.Database.Enums
{
    public enum RoleType
    {
        Administrator,
        Manager,
        Client
    }
}
