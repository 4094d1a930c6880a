using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace publikování AutoCadu Raster 
    /// </summary>
    public class AutoCadRasterConfiguration : PublishingModuleConfiguration, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public AutoCadRasterConfiguration()
        {
            // Unlike the other formats, no specific configuration is created here, so
            // BaseSpecificConfig stays null.
            PublishModuleType = PublishModuleTypes.AutoCadRaster;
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
        public override string GetPublishingExtension => ".bmp";

        #endregion
    }
}
