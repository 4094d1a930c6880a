using Autodesk.Connectivity.WebServices;
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Configuration DateTime format usage in dummy file names or drop folders
    /// </summary>
    public class DateFormatItemSettingConfiguration : ICloneable
    {
        /// <summary>
        /// Starts with no format chosen.
        /// </summary>
        public DateFormatItemSettingConfiguration()
        {
            ConversionDateFormat = DateFormats.NA;
        }

        /// <summary>
        /// DateFormats list item for dummy file name or drop folder
        /// </summary>
        public DateFormats ConversionDateFormat { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            var itemName = string.Empty;
            // NA shows as empty text; any other format shows its description.
            if (!ConversionDateFormat.Equals(DateFormats.NA))
                itemName = ConversionDateFormat.GetDescription();

            return itemName;
        }

        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
