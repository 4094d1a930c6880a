namespace Ixsato.Licence.Database.Models
{
    /// <summary>
    /// Marker for the models the licence service hands out.
    /// </summary>
    public interface IServiceModel
    {
    }
}
