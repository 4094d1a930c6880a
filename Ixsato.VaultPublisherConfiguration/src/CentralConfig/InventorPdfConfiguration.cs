using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace publikování Inventor PDF
    /// </summary>
    public class InventorPdfConfiguration : PublishingModuleConfiguration, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public InventorPdfConfiguration()
        {
            // The module type is fixed to InventorPdf and comes with Inventor PDF-specific
            // settings.
            PublishModuleType = PublishModuleTypes.InventorPdf;
            BaseSpecificConfig = new InventorPdfSpecificConfiguration();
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
        public override string GetPublishingExtension => ".pdf";

        #endregion
    }
}
