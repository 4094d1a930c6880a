namespace Ixsato.Licence.Database.Enums
{
    /// <summary>
    /// Rights a user or group can hold on a package.
    /// </summary>
    public enum PackageRightType
    {
        Read,
        Write,
        Update,
        Order
    }
}
