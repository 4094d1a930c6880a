using Ixsato.Licence.Database.Enums;

namespace Ixsato.Licence.Services.Models
{
    /// <summary>
    /// The data of a package to create or update.
    /// </summary>
    public class PackageInfo
    {
        public int ExternalId { get; set; }

        public string Name { get; set; }

        public string Link { get; set; }

        public LicenceType AcceptLicenceType { get; set; }
    }
}
