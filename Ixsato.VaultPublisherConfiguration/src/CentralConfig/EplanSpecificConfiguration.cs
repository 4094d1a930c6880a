using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specific settings for EPLAN plugin.
    /// </summary>
    public class EplanSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EplanSpecificConfiguration() : base(Enums.PublishModuleTypes.Eplan) 
        {
            // A new configuration starts with no file link to the item.
            FileLinkToItem=Enums.ItemFileLinks.NA;
            // The default separator between item name parts is an underscore.
            Separator='_';
        }
        /// <summary>
        /// Creates a shallow copy of the current object.
        /// </summary>
        public object Clone()
        {
            // Bude se kopírovat vše.
            return this.MemberwiseClone();
        }
        /// <summary>
        /// File link settings to item
        /// </summary>
        public Enums.ItemFileLinks FileLinkToItem {get;set;}

        /// <summary>
        /// Item name parts separator.
        /// </summary>
        public char Separator {get;set;}

        /// <summary>
        /// Returns an empty raster extension.
        /// </summary>
        public string GetRasterExtension
        {
            get
            {
                // EPLAN output has no raster format, so callers always get an empty extension
                // here.
                return string.Empty;
            }
        }
    }
}
