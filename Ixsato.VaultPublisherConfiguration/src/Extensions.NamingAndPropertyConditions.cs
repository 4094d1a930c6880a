/*
 * Turns deserialized naming entries into NamingItem objects, converts train job parameters into
 * web-service JobParam objects, and maps several enums to and from display strings.
 * ToNamingConfiguration calls the core's property services once, then hands each entry to a
 * builder picked by its naming type. Builders fill only the part of the NamingItem that belongs to
 * their type, asking the Vault connection, property services or entity identity for live objects
 * where needed. The enum helpers come in pairs: a name or description method and a by-name parser
 * that compares against the same strings, so the two sides of each pair must change together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using static Ixsato.ADC.Common4VLT.CSConfig.Manager;
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;

namespace Ixsato.VaultPublisherConfiguration;

public static partial class Extensions
{
    /// <summary>
    /// Builds one NamingItem per XML entry, keeping input order. A naming type with no case in the
    /// switch still yields an item: a default NamingItem that carries only the copied NamingType.
    /// </summary>
    public static List<NamingItem> ToNamingConfiguration(this NamingXml nixs, PublisherConfigurationCore vpcCore)
    {
        var retval = new List<NamingItem>();
        // With no entries at all the method returns an empty list before touching the property
        // services, so no Vault work happens.
        if (nixs.Name == null) return retval;
        // Called before the loop, so any property lookup made by the property and entity builders
        // comes after it.
        vpcCore.VaultPropertiesServices.RefreshPropertiesColections();

        nixs.Name.ForEach(nix =>
        {
            // This default instance is what gets added for a naming type the switch does not
            // handle.
            var namingItem = new NamingItem();
            switch (nix.NamingType)
            {
                case NamingTypes.ByCustomNaming:
                    namingItem = GetCustomNameItemNaming(nix);
                    break;
                case NamingTypes.ByNumberingScheme:
                    namingItem = GetNumberingSchemeItemNaming(nix, vpcCore);
                    break;
                case NamingTypes.ByVaultProperty:
                    namingItem = GetPropertyItemNaming(nix, vpcCore);
                    break;
                case NamingTypes.ByEntityPropInstance:
                    namingItem = GetEntityItemNaming(nix, vpcCore);
                    break;
                case NamingTypes.ByInventorRaster:
                    namingItem = GetInventorRasterItemNaming(nix);
                    break;
                case NamingTypes.ByInventorDrawingSheet:
                    namingItem = GetInventorDrawingSheetItemNaming(nix);
                    break;
                case NamingTypes.ByEplan:
                    namingItem = GetEplanItemNaming(nix);
                    break;
            }
            
            // Set after the builder runs, so the item's NamingType always mirrors the XML entry
            // whichever builder made it.
            namingItem.NamingType = nix.NamingType;

            retval.Add(namingItem);
        });
        return retval;
    }

    /// <summary>
    /// Copies a fixed custom name and its replace rules. A null Value leaves CustomProjectName at
    /// its default, but replace rules are still copied.
    /// </summary>
    private static NamingItem GetCustomNameItemNaming(NamingItemXml nix)
    {
        var retval = new NamingItem();
        if (nix == null) return retval;
        
        if (nix.Value != null)
        {
            retval.CustomProjectName.Value = nix.Value;
        }

        // Replace rules keep their XML order; a null list is skipped and leaves ReplaceItems as
        // constructed.
        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });

        return retval;
    }

    /// <summary>
    /// Resolves a numbering scheme only for the File entity class with a non-negative scheme id.
    /// The entity class id is stored even when no scheme is found, and in that case NumberingScheme
    /// and its fields keep their defaults.
    /// </summary>
    private static NamingItem GetNumberingSchemeItemNaming(NamingItemXml nix, PublisherConfigurationCore vpcCore)
    {
        NamingItem retval = new NamingItem();
        retval.NumberingScheme.EntityClassId = nix.EntityClassId;
        
        if (nix?.EntityClassId == EntityClassIds.File && nix.NumberingSchemeId >= 0)
        {
            // Only activated schemes are fetched, so an id that refers to a scheme that is not
            // activated finds no match. This is one web-service call per numbering entry.
            var vaultNumberingSchemes = vpcCore.Connection.WebServiceManager.NumberingService.GetNumberingSchemes(nix.EntityClassId.ToVaultEntityClassId(), NumSchmType.Activated);

            // The property pattern covers both a null array and an empty one.
            if (vaultNumberingSchemes is { Length: > 0 })
            {
                // The loop has no break, so if several schemes share the id, the last match wins.
                // Example: wanted id 3 and schemes with ids 1, 3, 5 give the second scheme.
                for (var i = 0; i < vaultNumberingSchemes.Length; i++)
                {
                    if (vaultNumberingSchemes[i].SchmID.Equals(nix.NumberingSchemeId))
                    {
                        retval.NumberingScheme.NumberingScheme = vaultNumberingSchemes[i];
                        // The fields come from the XML, not from the server scheme, and are copied
                        // only when a scheme matched.
                        retval.NumberingScheme.NumberingSchemeFields = nix.NumberingSchemeFields;
                    }
                }

            }

        }

        return retval;
    }

    /// <summary>
    /// Builds a naming item driven by a Vault property. A negative PropertyId skips the lookup;
    /// then only the date format and replace rules are filled.
    /// </summary>
    private static NamingItem GetPropertyItemNaming(NamingItemXml nix, PublisherConfigurationCore vpcCore)
    {
        var retval = new NamingItem();
        if (nix == null) return retval;

        // Set before the id check, so the date format is kept even when no property is resolved.
        retval.PropertyProjectName.DateFormat.ConversionDateFormat = nix.ConversionDateFormat;

        if (nix.PropertyId >= 0)
        {
            // Looks up the property by entity class and id through the core's property services.
            retval.PropertyProjectName.Property = vpcCore.VaultPropertiesServices.GetPropertyItemByEntityClassIdAndId(nix.EntityClassId, nix.PropertyId);
            retval.PropertyProjectName.EntityClassId = nix.EntityClassId;
            // The XML Value is stored as the property value here, next to the resolved property.
            retval.PropertyProjectName.PropertyValue = nix.Value;
            retval.PropertyProjectName.DateFormat.ConversionDateFormat = nix.ConversionDateFormat;
        }

        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });

        return retval;
    }

    /// <summary>
    /// Builds a naming item from a specific entity, optionally together with one of its properties.
    /// When EntityId is negative, nothing but the replace rules is copied, and the property part is
    /// skipped as well.
    /// </summary>
    private static NamingItem GetEntityItemNaming(NamingItemXml nix, PublisherConfigurationCore vpcCore)
    {
        var retval = new NamingItem();
        if (nix == null) return retval;

        if (nix.EntityId >= 0)
        {
            retval.EntityName.DateFormat.ConversionDateFormat = nix.ConversionDateFormat;
            retval.EntityName.PropertyValue = nix.Value;
            // Looks the entity up by its iteration id. A missing result or one without a VdfEntity
            // leaves EntityName.EntityItem untouched.
            var entityItem = vpcCore.EntityIdentity.GetEntityItemByEntityClassIdAndEntityId(nix.EntityClassId, nix.EntityId, FileIdTypes.IterationId);
            if (entityItem?.VdfEntity != null)
            {
                retval.EntityName.EntityItem.VdfEntity = entityItem.VdfEntity;
            }

            // Nested inside the entity check, so a property id is only used when an entity id is
            // also present.
            if (nix.PropertyId >= 0)
            {
                retval.PropertyProjectName.Property = vpcCore.VaultPropertiesServices.GetPropertyItemByEntityClassIdAndId(nix.EntityClassId, nix.PropertyId);
                retval.PropertyProjectName.EntityClassId = nix.EntityClassId;
                // The same XML Value goes into both EntityName.PropertyValue and
                // PropertyProjectName.PropertyValue.
                retval.PropertyProjectName.PropertyValue = nix.Value;
                retval.PropertyProjectName.DateFormat.ConversionDateFormat = nix.ConversionDateFormat;
            }
        }

        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });

        return retval;
    }

    /// <summary>
    /// Copies the raster naming type, but only when Value is not null. Value itself is not stored,
    /// so it acts only as a presence check.
    /// </summary>
    private static NamingItem GetInventorRasterItemNaming(NamingItemXml nix)
    {
        var retval = new NamingItem();
        if (nix == null) return retval;

        if (nix.Value != null)
        {
            retval.InventorRasterName.InventorRasterNamingType = nix.InventorRasterNamingType;
        }

        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });

        return retval;
    }

    /// <summary>
    /// Same pattern as the raster builder: a non-null Value gates copying of the drawing-sheet
    /// naming type, and replace rules are always copied.
    /// </summary>
    private static NamingItem GetInventorDrawingSheetItemNaming(NamingItemXml nix)
    {
        var retval = new NamingItem();
        if (nix == null) return retval;

        if (nix.Value != null)
        {
            retval.InventorDrawingSheetName.InventorSheetNamingType = nix.InventorDrawingSheetNamingType;
        }

        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });

        return retval;
    }

    /// <summary>
    /// Same gating rule for the Eplan naming type: it is copied only when Value is present.
    /// </summary>
    private static NamingItem GetEplanItemNaming(NamingItemXml nix)
    {
        var retval = new NamingItem();
        if(nix == null) return retval;
        if(nix.Value != null)
        {
            retval.EplanName.EplanNamingType = nix.EplanNamingType;
        }
        nix.ReplaceItems?.ForEach(ri => { retval.ReplaceItems.Add(ri.ToReplaceItem()); });
        return retval;
    }

    /// <summary>
    /// Constructs with two empty strings, then the initializer overwrites both values with the XML
    /// ones, null values included.
    /// </summary>
    private static ReplaceItem ToReplaceItem(this ReplaceItemXml ri)
    {
        return new ReplaceItem("", "")
        {
            OldValue = ri.OldValue,
            NewValue = ri.NewValue,
        };
    }

    /// <summary>
    /// Keeps only non-base parameters whose name has visible text. Example: base A, non-base with
    /// blank name, and non-base B with value 1 gives a single JobParam B=1. A null list gives an
    /// empty list.
    /// </summary>
    internal static List<JobParam> ToAwsJobParams(this List<TrainJobParam> tjs)
    {
        var retval = new List<JobParam>();
        if (tjs == null) return retval;
        tjs.ForEach(tj =>
        {
            // A whitespace-only name counts as blank, so such entries are dropped.
            if (tj.BaseParameter == false && string.IsNullOrWhiteSpace(tj.Name) == false)
            {
                var jobParam = new JobParam()
                {
                    Name = tj.Name,
                    Val = tj.Value
                };
                retval.Add(jobParam);
            }
        });
        return retval;
    }

    #region Enums

    /// <summary>
    /// Returns the display label for a target structure. Folder-structure labels add a pattern of X
    /// groups split by backslashes, which shows the folder levels. Any value not listed throws, and
    /// every label here must match a branch in ToTargetStructureByName.
    /// </summary>
    internal static string ToTargetStructureName(this TargetStructure targetStructure)
    {
        string targetStructureName;
        switch (targetStructure)
        {
            case TargetStructure.FlatList:
                targetStructureName = Resources.FlatList;
                break;
            
            case TargetStructure.VaultFolderHierarchy:
                targetStructureName = Resources.VaultFolderHierarchy;
                break;
            
            case TargetStructure.FolderStructure2Level:
                // Two two-character levels above an eight-character part; compare the Reverse
                // case, which has only one such level.
                targetStructureName = $"{Resources.FolderStructure} XX\\XX\\XXXXXXXX";
                break;
            
            case TargetStructure.FolderStructure4Lvl:
                targetStructureName = $"{Resources.FolderStructure} XX\\XX\\XX\\XXXXXXXX";
                break;
            
            case TargetStructure.FolderStructure5Lvl:
                targetStructureName = $"{Resources.FolderStructure} X\\XX\\XX\\XXXXXXXX";
                break;
            
            case TargetStructure.FolderStructure5LvlSpecial:
                targetStructureName = $"{Resources.FolderStructure} XXX\\XX\\XXXXXXXX";
                break;
            
            case TargetStructure.EcoNumber:
                targetStructureName = Resources.EcoNumber;
                break;
            
            case TargetStructure.FolderStructure2Level_Reverse:
                targetStructureName = $"{Resources.FolderStructure} XX\\XXXXXXXX";
                break;
            
            default:
                throw new Exception(string.Format(Resources.NotImplementedValue, targetStructure.ToString()));
        }

        return targetStructureName;
    }

    /// <summary>
    /// Inverse of ToTargetStructureName, matching case-insensitively. Unknown text throws; a null
    /// string throws when Equals is called on it.
    /// </summary>
    internal static TargetStructure ToTargetStructureByName(this string targetStructureName)
    {
        TargetStructure retval;
        if (targetStructureName.Equals(Resources.FlatList, StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FlatList;
        }
        else if (targetStructureName.Equals(Resources.VaultFolderHierarchy, StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.VaultFolderHierarchy;
        }
        else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FolderStructure2Level;
        }
        else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FolderStructure4Lvl;
        }
        else if (targetStructureName.Equals($"{Resources.FolderStructure} XXX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FolderStructure5LvlSpecial;
        }
        else if (targetStructureName.Equals($"{Resources.FolderStructure} X\\XX\\XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FolderStructure5Lvl;
        }
        else if (targetStructureName.Equals(Resources.EcoNumber, StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.EcoNumber;
        }
        else if (targetStructureName.Equals($"{Resources.FolderStructure} XX\\XXXXXXXX", StringComparison.OrdinalIgnoreCase))
        {
            retval = TargetStructure.FolderStructure2Level_Reverse;
        }
        else
        {
            throw new Exception(string.Format(Resources.NotImplementedValue, targetStructureName));
        }

        return retval;
    }

    /// <summary>
    /// Any value other than MultiSite or SingleSite falls back to MultiSite instead of throwing.
    /// </summary>
    public static ConfigType ToVCConfigType(this ConfigTypes configType)
    {
        if (configType == ConfigTypes.MultiSite)
        {
            return ConfigType.MultiSite;
        }

        if (configType == ConfigTypes.SingleSite)
        {
            return ConfigType.SingleSite;
        }

        return ConfigType.MultiSite;
    }


    /// <summary>
    /// Mirror of ToVCConfigType with the same MultiSite fallback for unmatched values.
    /// </summary>
    public static ConfigTypes ToCMConfigTypes(this ConfigType configType)
    {
        if (configType == ConfigType.MultiSite)
        {
            return ConfigTypes.MultiSite;
        }

        if (configType == ConfigType.SingleSite)
        {
            return ConfigTypes.SingleSite;
        }

        return ConfigTypes.MultiSite;
    }

    /// <summary>
    /// Returns localized labels from Resources; a value not listed throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static string GetDescription(this PropertyTypes value)
    {
        switch (value)
        {
            case PropertyTypes.NA: return Resources.NotAType;
            case PropertyTypes.String: return Resources.String;
            case PropertyTypes.Number: return Resources.Number;
            case PropertyTypes.Date: return Resources.Date;
            case PropertyTypes.Boolean: return Resources.Boolean;
            case PropertyTypes.List: return Resources.List;
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Is is the only Boolean condition with a label; any other value throws.
    /// </summary>
    public static string GetDescription(this BooleanPropertyConditions value)
    {
        switch (value)
        {
            case BooleanPropertyConditions.Is: return Resources.Is;
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Date conditions use localized words, unlike number conditions, which use symbols.
    /// </summary>
    public static string GetDescription(this DatePropertyConditions value)
    {
        switch (value)
        {
            case DatePropertyConditions.Is: return Resources.Is;
            case DatePropertyConditions.IsNot: return Resources.IsNot;
            case DatePropertyConditions.LessThanOrEqual: return Resources.LessThanOrEqual;
            case DatePropertyConditions.GreaterThanOrEqual: return Resources.GreaterThanOrEqual;
            case DatePropertyConditions.LessThan: return Resources.LessThan;
            case DatePropertyConditions.GreaterThan: return Resources.GreaterThan;
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// List properties support only Is and IsNot.
    /// </summary>
    public static string GetDescription(this ListPropertyConditions value)
    {
        switch (value)
        {
            case ListPropertyConditions.Is:
                return Resources.Is;
            case ListPropertyConditions.IsNot:
                return Resources.IsNot;
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Fixed symbols, not localized resources, so these labels are the same in every UI language.
    /// </summary>
    public static string GetDescription(this NumberPropertyConditions value)
    {
        switch (value)
        {
            case NumberPropertyConditions.Is: return "=";
            case NumberPropertyConditions.IsNot: return "≠";
            case NumberPropertyConditions.LessThanOrEqual: return "<=";
            case NumberPropertyConditions.GreaterThanOrEqual: return ">=";
            case NumberPropertyConditions.LessThan: return "<";
            case NumberPropertyConditions.GreaterThan: return ">";
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Labels here are what ToStringPropertyConditionByDescription compares against, so changing
    /// one resource changes which text parses back.
    /// </summary>
    public static string GetDescription(this StringPropertyConditions value)
    {
        switch (value)
        {
            case StringPropertyConditions.Contains:
                return Resources.Contains;
            case StringPropertyConditions.DoesNotContain:
                return Resources.DoesNotContain;
            case StringPropertyConditions.StarsWith:
                return Resources.StarsWith;
            case StringPropertyConditions.DoesNotStartWith:
                return Resources.DoesNotStarsWith;
            case StringPropertyConditions.EndWith:
                return Resources.EndWith;
            case StringPropertyConditions.DoesNotEndWith:
                return Resources.DoesNotEndWith;
            case StringPropertyConditions.IsEmpty:
                return Resources.IsEmpty;
            case StringPropertyConditions.IsNotEmpty:
                return Resources.IsNotEmpty;
            case StringPropertyConditions.Is:
                return Resources.Is;
            case StringPropertyConditions.IsNot:
                return Resources.IsNot;
            default: throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }
    }

    /// <summary>
    /// Maps a Vault property data type to the local property type. A property that has list values
    /// becomes List no matter what its data type is. Data types without a case stay NA.
    /// </summary>
    public static PropertyTypes ToPropertyTypesEnum(this PropertyDefinition.PropertyDataType propertyDataType, bool hasListValues = false)
    {
        var retval = PropertyTypes.NA;

        if (hasListValues)
        {
            retval = PropertyTypes.List;
            return retval;
        }
        
        switch (propertyDataType)
        {
            case PropertyDefinition.PropertyDataType.Bool:
                retval = PropertyTypes.Boolean;
                break;
            case PropertyDefinition.PropertyDataType.DateTime:
                retval = PropertyTypes.Date;
                break;
            case PropertyDefinition.PropertyDataType.Numeric:
                retval = PropertyTypes.Number;
                break;
            case PropertyDefinition.PropertyDataType.String:
                retval = PropertyTypes.String;
                break;
        }

        return retval;
    }

    /// <summary>
    /// Parses a displayed condition label and returns the enum member name as a string, not the
    /// enum. Example: String with text equal to Resources.Contains gives "Contains". NA always
    /// gives an empty string.
    /// </summary>
    public static string ToConditionEnumByDescription(this string enumDescription, PropertyTypes propertyType)
    {
        switch (propertyType)
        {
            case PropertyTypes.NA:
                return string.Empty;
            case PropertyTypes.String:
                return enumDescription.ToStringPropertyConditionByDescription().ToString();
            case PropertyTypes.Number:
                return enumDescription.ToNumberPropertyConditionByDescription().ToString();
            case PropertyTypes.Date:
                return enumDescription.ToDatePropertyConditionByDescription().ToString();
            case PropertyTypes.Boolean:
                return enumDescription.ToBooleanPropertyConditionByDescription().ToString();
            case PropertyTypes.List:
                return enumDescription.ToListPropertyConditionByDescription().ToString();
            default:
                // Reached only for a PropertyTypes value outside the listed cases.
                throw new InvalidEnumArgumentException(string.Format(Resources.NotImplementedValueOfPropertyType, propertyType));
        }
    }

    /// <summary>
    /// Compares the text, ignoring case, against each condition's own GetDescription label and
    /// returns the first match. If two labels are equal when case is ignored, the earlier check
    /// wins. Text that matches none throws InvalidEnumArgumentException.
    /// </summary>
    public static StringPropertyConditions ToStringPropertyConditionByDescription(this string enumDescription)
    {
        if (enumDescription.Equals(StringPropertyConditions.Contains.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.Contains;
        }

        if (enumDescription.Equals(StringPropertyConditions.DoesNotContain.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.DoesNotContain;
        }

        if (enumDescription.Equals(StringPropertyConditions.DoesNotEndWith.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.DoesNotEndWith;
        }

        if (enumDescription.Equals(StringPropertyConditions.DoesNotStartWith.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.DoesNotStartWith;
        }

        if (enumDescription.Equals(StringPropertyConditions.EndWith.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.EndWith;
        }

        if (enumDescription.Equals(StringPropertyConditions.Is.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.Is;
        }

        if (enumDescription.Equals(StringPropertyConditions.IsEmpty.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.IsEmpty;
        }

        if (enumDescription.Equals(StringPropertyConditions.IsNot.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.IsNot;
        }

        if (enumDescription.Equals(StringPropertyConditions.IsNotEmpty.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.IsNotEmpty;
        }

        if (enumDescription.Equals(StringPropertyConditions.StarsWith.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            return StringPropertyConditions.StarsWith;
        }

        // The message includes the text that did not match, which helps trace a label that has
        // drifted from its resource.
        throw new InvalidEnumArgumentException(string.Format(Resources.ErrorDuringConvertDescriptionToStringPropertyConditionEnumerationForValue, enumDescription));
    }

    #endregion Enums
}
