using System;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Specific settings for Thumbnail plugin.
    /// </summary>
    public class ThumbnailSpecificConfiguration : BaseSpecificConfiguration, ICloneable
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ThumbnailSpecificConfiguration() : base(Enums.PublishModuleTypes.PublishingThumbnail) 
        {
            // A new configuration writes no preview icon when the item thumbnail is missing.
            WriteIconWhenThumbnailNotAvailable=false;
            // The default format is PNG. GetRasterExtension builds the output file extension from
            // this value.
            RasterFormat=Enums.SupportedRasterFormats.PNG;
            // JepgQuality is set to 98 by default. Nothing in this class limits it to 0 to 100.
            JepgQuality=98;
            RasterSize=Enums.RasterSize.WH254;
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
        /// Write preview icon if "Old Item Thumbnail"(Iconview) is not available
        /// </summary>
        public bool WriteIconWhenThumbnailNotAvailable { get; set; }

        /// <summary>
        /// Raster format
        /// </summary>
        public Enums.SupportedRasterFormats RasterFormat {get;set;}

        /// <summary>
        /// Jepg quality [%]
        /// </summary>
        public int JepgQuality { get; set; }

        /// <summary>
        /// Returns the raster extension with "."
        /// </summary>
        public string GetRasterExtension
        {
            get
            {
                // This yields the format's description with a leading dot. For PNG it returns "."
                // followed by that description, so changing the enum description changes output
                // file names.
                return String.Format(".{0}",RasterFormat.GetDescription());
            }
        }

        /// <summary>
        /// Raster size
        /// </summary>
        public Enums.RasterSize RasterSize { get; set; }
    }
}
