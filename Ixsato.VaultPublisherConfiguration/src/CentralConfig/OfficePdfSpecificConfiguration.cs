using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specific settings for Office PDF plugin.
    /// </summary>
    public class OfficePdfSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public OfficePdfSpecificConfiguration() : base(Enums.PublishModuleTypes.OfficePdf) 
        {
            // Both flags start off, so a new configuration publishes every sheet into a single PDF
            // unless the user turns these on.
            OnlyActiveSheets = false;
            // This property is not declared in this class, so it comes from the base configuration
            // and is reset here for the Office PDF module.
            SheetAsSeparateFile=false;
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
        /// Only active sheets.
        /// </summary>
        public bool OnlyActiveSheets { get; set; }
    }
}
