/*
 * Service model of an order, linked to its package through PackageId and Package.
 */
using System;

namespace Ixsato.Licence.Database.Models
{
    public class Order : IServiceModel
    {
        public int Id { get; set; }

        public int PackageId { get; set; }

        public virtual Package Package { get; set; }
    }
}
