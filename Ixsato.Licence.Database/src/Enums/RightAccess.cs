namespace Ixsato.Licence.Database.Enums
{
    /// <summary>
    /// Access level granted for one right.
    /// </summary>
    public enum RightAccess
    {
        None,
        Read,
        Write
    }
}
