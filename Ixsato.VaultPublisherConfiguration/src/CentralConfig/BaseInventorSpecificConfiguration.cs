using System;
using System.ComponentModel;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specifické Invnetoru
    /// </summary>
    public class BaseInventorSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="publishModule">Typ publikačního modulu</param>
        public BaseInventorSpecificConfiguration(PublishModuleTypes publishModule) : base(publishModule)
        {
            // DeferUpdates is kept only for older saved data. UpdateInventorDocumentType carries
            // the update choice.
            DeferUpdates = false;
            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
            // By default, publishing runs through the Vault Inventor Server component.
            InventorPublishingApplication = InventorPublishingApplications.VaultInventorServer;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vracení kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public new object Clone()
        {
            // This hides the base Clone. Calls through a BaseSpecificConfiguration reference run
            // the base method, which also uses MemberwiseClone and so gives the same result.
            return MemberwiseClone();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Obsolete
        /// </summary>
        [Obsolete("Změněno na enumeraci 'UpdateInventorDocumentType' - zde ponecháno z důvodů kompatibility.")]
        internal bool DeferUpdates { get; set; }

        /// <summary>
        /// Experimantální => Pokus o publikování Inventor asociace do stejného adresáře, kde je původní dokument.
        /// </summary>
        [Browsable(false)]
        public UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }

        /// <summary>
        /// Typ komponenty použité pro publikování
        /// </summary>
        [Browsable(false)]
        public InventorPublishingApplications InventorPublishingApplication { get; set; }

        #endregion
    }
}
