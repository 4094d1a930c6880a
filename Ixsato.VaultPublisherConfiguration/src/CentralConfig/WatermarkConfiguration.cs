/*
 * Holds the watermark entries and the list of paper formats they can use. The formats are loaded
 * once, from ConfigurationUtils.GetPaperFormats, when the object is built.
 */
using Autodesk.Connectivity.WebServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class WatermarkConfiguration : ICloneable
    {
        public WatermarkConfiguration()
        {
            WatermarkConfigurations = new List<BaseWatermarkConfiguration>();

            Formats = new List<PaperFormat>();
            // ToArray takes a copy of the formats at construction time, so later changes to the
            // source do not reach this list.
            Formats.AddRange(ConfigurationUtils.GetPaperFormats.ToArray());
        }

        /// <summary>
        /// Watermarks
        /// </summary>
        public List<BaseWatermarkConfiguration> WatermarkConfigurations { get; set; }

        /// <summary>
        /// List of paper formats
        /// </summary>
        public List<PaperFormat> Formats { get; internal set; }

        public object Clone()
        {
            // Shallow copy: both lists are shared, so adding a watermark to the clone also adds it
            // to the original.
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
