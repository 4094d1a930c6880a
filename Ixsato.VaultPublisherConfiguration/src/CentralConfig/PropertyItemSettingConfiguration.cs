using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Configuration of property usage in dummy file names or drop folders
    /// </summary>
    public class PropertyItemSettingConfiguration : ICloneable
    {

        /// <summary>
        /// ClassIds starts empty and DataType NA; VdfProperty stays null until a property is
        /// picked.
        /// </summary>
        public PropertyItemSettingConfiguration()
        {
            ClassIds = new List<EntityClassIds>();
            DataType = PropertyTypes.NA;
        }

        /// <summary>
        /// Class ids for this property
        /// </summary>
        public List<EntityClassIds> ClassIds { get; set; }

        /// <summary>
        /// Property object from Vault
        /// </summary>
        public PropertyDefinition VdfProperty { get; set; }

        /// <summary>
        /// DataType of the property
        /// </summary>
        public PropertyTypes DataType { get; set; }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            var itemName = string.Empty;
            // Returns empty text when no property is set or its display name is blank.
            if (VdfProperty is not null && !string.IsNullOrWhiteSpace(VdfProperty.DisplayName))
                itemName = VdfProperty.DisplayName;

            return itemName;
        }


        /// <summary>
        /// Shallow copy: ClassIds and VdfProperty are shared with the copy.
        /// </summary>
        public object Clone()
        {
            var clone = MemberwiseClone();
            return clone;
        }
    }
}
