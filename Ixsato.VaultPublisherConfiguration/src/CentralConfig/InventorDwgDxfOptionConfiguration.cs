/*
 * Holds the option text for Inventor DWG/DXF export. Options always starts empty, and the default
 * value passed in is kept apart in DefaultOptionValue; Clone copies both strings.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    public class InventorDwgDxfOptionConfiguration : ICloneable
    {
        public InventorDwgDxfOptionConfiguration(string defaultOptionValue = "")
        {
            Options = string.Empty;
            DefaultOptionValue = defaultOptionValue;
        }

        /// <summary>
        /// Global option for Inventor DWG/DXF Export version
        /// </summary>
        public string Options { get; set; }

        public string DefaultOptionValue { get; set; }


        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
