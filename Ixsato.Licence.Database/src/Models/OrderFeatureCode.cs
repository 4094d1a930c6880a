/*
 * Feature code value stored per application and order, with equality defined by that id pair only.
 */
using System;

namespace Ixsato.Licence.Database.Models
{
    public class OrderFeatureCode : IServiceModel
    {
        public int ApplicationId { get; set; }

        public int OrderId { get; set; }

        public int Value { get; set; }

        /// <summary>
        /// Value is not compared; a null or another type makes code null, so the lifted comparisons
        /// give false.
        /// </summary>
        public override bool Equals(object? obj)
        {
            OrderFeatureCode? code = obj as OrderFeatureCode;
            return (this.ApplicationId == code?.ApplicationId
                && this.OrderId == code?.OrderId);
        }

        /// <summary>
        /// Product of the two ids, e.g. 3 and 4 give 12.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ApplicationId.GetHashCode() * this.OrderId.GetHashCode();
        }
    }
}
