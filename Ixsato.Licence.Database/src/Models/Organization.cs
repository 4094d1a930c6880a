/*
 * Plain organization record holding contact details, an administration flag and a preferred
 * language; with no Equals override, instances compare by reference.
 */
namespace Ixsato.Licence.Database.Models
{
    public class Organization : IServiceModel
    {
        public int Id { get; set; }

        public string? Name { get; set; }

        public string? Address { get; set; }

        public string? Url { get; set; }
        public bool IsAdministration { get; set; }

        public Language PreferredLanguage { get; set; }
    }
}
