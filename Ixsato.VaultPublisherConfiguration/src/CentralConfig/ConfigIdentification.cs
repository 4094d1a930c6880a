using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Identifikace objektu
    /// </summary>
    public class ConfigIdentification : ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public ConfigIdentification()
        {
            // A new identification starts with Id 0, an empty name and Enable set to true. Enabled
            // is the default for every derived configuration.
            Id = 0;
            DisplayName = string.Empty;
            Enable = true;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public object Clone()
        {
            // This is a shallow copy. Derived classes hide this method with their own Clone, so
            // which method runs depends on the static type of the reference it is called through.
            return MemberwiseClone();
        }

        #endregion

        #region properties

        /// <summary>
        /// ID konfigurace
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Uživatelem definovaný název
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Příznak pouziti v publikovani
        /// </summary>
        public bool Enable { get; set; }

        #endregion
    }
}
