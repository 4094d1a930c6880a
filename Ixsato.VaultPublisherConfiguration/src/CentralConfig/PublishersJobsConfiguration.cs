using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace publisher jobů
    /// </summary>
    public class PublishersJobsConfiguration : ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>        
        public PublishersJobsConfiguration()
        {
            // Jobs starts as an empty list, never null.
            Jobs = new List<PublisherJobItem>();
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public object Clone()
        {
            // This is a shallow copy, so the clone and the source share the same Jobs list and its
            // items.
            return MemberwiseClone();
        }

        #endregion

        #region properties

        /// <summary>
        /// Kolekce aktivních jobů
        /// </summary>
        public List<PublisherJobItem> Jobs { get; set; }

        #endregion
    }
}
