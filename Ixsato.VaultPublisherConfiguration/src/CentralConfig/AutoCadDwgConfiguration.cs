using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace publikování AutoCadu DWG
    /// </summary>
    public class AutoCadDwgConfiguration : PublishingModuleConfiguration, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public AutoCadDwgConfiguration()
        {
            // The module type is fixed to AutoCadDwg and comes with DWG-specific settings.
            PublishModuleType = PublishModuleTypes.AutoCadDwg;
            BaseSpecificConfig = new AutoCadDwgSpecificConfiguration();
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public new object Clone()
        {
            // This is a shallow copy that keeps the derived type. Lists and nested settings are
            // shared with the source.
            return MemberwiseClone();
        }

        #endregion

        #region properties

        /// <summary>
        /// Přípona publikovaného souboru
        /// </summary>
        public override string GetPublishingExtension => ".dwg";

        #endregion

    }
}
