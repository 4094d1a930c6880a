/*
 * Package record with its accepted licence type and navigation lists of applications and orders;
 * two packages count as equal when both Id and ExternalId match.
 */
using Ixsato.Licence.Database.Enums;
using System.Collections.Generic;

namespace Ixsato.Licence.Database.Models
{
    public class Package : IServiceModel
    {
        public int Id { get; set; }

        public int ExternalId { get; set; }

        public string? Name { get; set; }

        public string? Link { get; set; }

        public LicenceType AcceptLicenceType { get; set; }

        public IList<Application> Applications { get; set; }

        public IList<Order> Orders { get; set; }

        /// <summary>
        /// Name, Link and the lists are ignored; a null or foreign argument gives false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            Package? item = obj as Package;
            return (this.Id == item?.Id
                && this.ExternalId == item?.ExternalId);
        }

        /// <summary>
        /// Product of both ids, e.g. Id 2 and ExternalId 5 give 10.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode() * this.ExternalId.GetHashCode();
        }
    }
}
