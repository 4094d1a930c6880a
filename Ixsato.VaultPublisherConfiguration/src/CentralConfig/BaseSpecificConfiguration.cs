using System;
using System.ComponentModel;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Třída, která reprezentuje podmínky pro různý formát. Jedná se o nastavení podmínek na které si stránka musí explicitně do návrhu sáhnout. Např nastavení pouze aktuálního listu atp.
    /// </summary>
    public class BaseSpecificConfiguration : ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="publishModule">CAD formát</param>
        public BaseSpecificConfiguration(PublishModuleTypes publishModule)
        {
            // The module type can be set only here, because the setter is private. It stays fixed
            // for the object's lifetime.
            PublishModule = publishModule;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vracení kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public object Clone()
        {
            // This is a shallow copy. Because MemberwiseClone keeps the runtime type, derived
            // objects are copied with their own fields as well.
            return MemberwiseClone();
        }

        #endregion

        #region Properties

        /// <summary>
        /// CAD formát PDF, DWG atp
        /// </summary>
        [Browsable(false)]
        public PublishModuleTypes PublishModule { get; private set; }

        /// <summary>
        /// Pokud je pdf output, rozděl publikování na jednotlivé listy.
        /// </summary>
        public bool SheetAsSeparateFile { get; set; }

        /// <summary>
        /// Vypublikuj pouze aktuální list (plot, dxf).
        /// </summary>
        public bool OnlyCurrentSheet { get; set; }

        #endregion properties
    }
}
