namespace Ixsato.Licence.Common.Exceptions
{
    /// <summary>
    /// Marks the exceptions of the licence client.
    /// </summary>
    public interface IException
    {
    }
}
