/*
 * Settings shared by every watermark, whatever its kind: an Id, an on/off switch, a placement
 * mode, an optional paper format and fixed X, Y and rotation values. The picture and text
 * watermark classes derive from it and set WatermarkType themselves.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class BaseWatermarkConfiguration : IWatermarkConfiguration, ICloneable
    {
        public BaseWatermarkConfiguration()
        {
            Id = 0;
            Enable = true;
            LocationType = WatermarkLocationTypes.Diagonal;
            Format = null;
            EnableSpecificFormatSettings = false;
            SpecificLocationAxisX = 0;
            SpecificLocationAxisY = 0;
            SpecificLocationRotation = 0;
        }

        public int Id { get; set; }
        /// <summary>
        /// Enable/Disable the watermark settings item
        /// </summary>
        public bool Enable { get; set; }


        /// <summary>
        /// The constructor never sets this, so a plain base instance keeps the enum's default
        /// value; WatermarkPictureConfiguration and WatermarkTextConfiguration assign Picture or
        /// Text.
        /// </summary>
        public WatermarkTypes WatermarkType { get; set; }

        public WatermarkLocationTypes LocationType { get; set; }

        /// <summary>
        /// Enable/Disable specific format settings
        /// </summary>
        public bool EnableSpecificFormatSettings { get; set; }

        /// <summary>
        /// Starts null, so code reading the format-specific settings has to allow for no format
        /// being chosen.
        /// </summary>
        public PaperFormat Format { get; set; }

        public int SpecificLocationAxisX { get; set; }

        public int SpecificLocationAxisY { get; set; }

        public int SpecificLocationRotation { get; set; }

        /// <summary>
        /// MemberwiseClone copies field by field, so Format is shared by reference between the
        /// original and the clone.
        /// </summary>
        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
