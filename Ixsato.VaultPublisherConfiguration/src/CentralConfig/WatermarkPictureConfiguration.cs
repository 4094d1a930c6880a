/*
 * A picture watermark: after the base constructor sets the common defaults, it marks the type as
 * Picture and starts with a local file source, an empty file name and vertical adjustment.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class WatermarkPictureConfiguration : BaseWatermarkConfiguration, ICloneable
    {
        public WatermarkPictureConfiguration()
        {
            WatermarkType = WatermarkTypes.Picture;
            
            FileLocation = FileLocations.Local;
            PictureFileName = string.Empty;
            AdjustPicture = AdjustPictureTypes.AdjustVertically;
        }

        public FileLocations FileLocation { get; set; }

        public string PictureFileName { get; set; }

        public AdjustPictureTypes AdjustPicture { get; set; }

        public object Clone()
        {
            // Declared again here, so calls through this type run this method; MemberwiseClone
            // still copies the derived fields too.
            var clone = MemberwiseClone();
            return clone;
        }

    }
}
