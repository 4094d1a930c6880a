namespace Ixsato.Licence.Database.Models
{
    /// <summary>
    /// A named API key; AdminCreated tells whether an administrator issued it.
    /// </summary>
    public class ApiKey : IServiceModel
    {
        public string? Name { get; set; }

        public string? Key { get; set; }

        public bool AdminCreated { get; set; }
    }
}
