/*
 * Service model pairing an integer Id with an optional Name.
 */
namespace Ixsato.Licence.Database.Models
{
    public class Group : IServiceModel
    {
        public int Id { get; set; }

        public string? Name { get; set; }
    }
}
