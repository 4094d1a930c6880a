/*
 * Trial licence tying a hardware id and date range to an application, with the virtual Application
 * navigation property; equality uses Id and HardwareId.
 */
using System;
using System.Collections.Generic;

namespace Ixsato.Licence.Database.Models
{
    public class TrialLicence : IServiceModel
    {
        public int Id { get; set; }

        public DateTime DateBegin { get; set; }

        public DateTime DateEnd { get; set; }

        public string? HardwareId { get; set; }

        public int ApplicationId { get; set; }

        public virtual Application Application { get; set; }

        /// <summary>
        /// Strings compare by value with ==, so two null hardware ids match; a null argument gives
        /// false because its Id lifts to null.
        /// </summary>
        public override bool Equals(object? obj)
        {
            TrialLicence? item = obj as TrialLicence;
            return (this.Id == item?.Id
                && this.HardwareId == item?.HardwareId);
        }

        /// <summary>
        /// A null HardwareId contributes 0, making the whole hash 0 for such licences.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Id.GetHashCode() 
                * (this.HardwareId?.GetHashCode()).GetValueOrDefault();
        }
    }
}
