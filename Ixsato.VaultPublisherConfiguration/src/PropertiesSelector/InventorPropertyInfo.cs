using System.Collections.Generic;
using System.Linq;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.PropertiesSelector
{
    /// <summary>
    /// A property a BOM export writes as a column: an Inventor iProperty (by property set and name), a
    /// BOM property, or a Vault property. Stored in the central configuration.
    /// </summary>
    public class InventorPropertyInfo
    {
        public string PropertyName { get; set; }

        public string PropertyDisplayName { get; set; }

        /// <summary>The property set holding an iProperty: its id or its name.</summary>
        public string PropertySetGuid { get; set; }

        public BomPropertyType BomPropertyType { get; set; }

        public override string ToString() => PropertyDisplayName;
    }

    /// <summary>The properties of one group offered for selection.</summary>
    public class InventorPropertySyncCollection
    {
        public InventorPropertySyncCollection(string displayName, InventorPropertyInfo[] propertySyncs)
        {
            DisplayName = displayName;
            PropertySyncs = propertySyncs;
        }

        public string DisplayName { get; }

        public InventorPropertyInfo[] PropertySyncs { get; }
    }

    /// <summary>
    /// The properties offered for BOM columns, grouped; each group is named by the caller, and each
    /// property is shown as "group: name".
    /// </summary>
    public class InventorDefaultPropertyInfoCollectionsProvider
    {
        /// <summary>The summary, document summary and user-defined property sets (standard document property set ids).</summary>
        public const string SummaryInformation = "{F29F85E0-4FF9-1068-AB91-08002B27B3D9}";
        public const string UserDefinedProperties = "{D5CDD505-2E9C-101B-9397-08002B2CF9AE}";
        /// <summary>The design tracking property set, by name.</summary>
        public const string DesignTrackingProperties = "Design Tracking Properties";

        public InventorDefaultPropertyInfoCollectionsProvider(string summary, string project, string status, string userDefined,
            string bom, string physical, string vault)
        {
            PropertySyncCollections = new List<InventorPropertySyncCollection>
            {
                Group(summary, SummaryInformation, BomPropertyType.InventorProperty, "Title", "Subject", "Author", "Keywords", "Comments"),
                Group(project, DesignTrackingProperties, BomPropertyType.InventorProperty, "Part Number", "Stock Number", "Description", "Revision Number", "Project", "Designer", "Engineer", "Vendor", "Cost Center"),
                Group(status, DesignTrackingProperties, BomPropertyType.InventorProperty, "Checked By", "Date Checked", "Engr Approved By", "Engr Date Approved", "Mfg Approved By", "Mfg Date Approved"),
                Group(userDefined, UserDefinedProperties, BomPropertyType.InventorProperty),
                Group(bom, string.Empty, BomPropertyType.BomProperty, "Item Number", "Quantity", "Base Quantity", "Unit Quantity", "Item Quantity", "BOM Structure"),
                Group(physical, DesignTrackingProperties, BomPropertyType.InventorProperty, "Mass", "Material", "Density", "Surface Area", "Volume"),
                Group(vault, string.Empty, BomPropertyType.VaultProperty),
            };
        }

        public List<InventorPropertySyncCollection> PropertySyncCollections { get; }

        private static InventorPropertySyncCollection Group(string displayName, string propertySet, BomPropertyType type, params string[] names) =>
            new InventorPropertySyncCollection(displayName, names.Select(n => new InventorPropertyInfo
            {
                PropertyName = n,
                PropertyDisplayName = $"{displayName}: {n}",
                PropertySetGuid = propertySet,
                BomPropertyType = type,
            }).ToArray());
    }
}
