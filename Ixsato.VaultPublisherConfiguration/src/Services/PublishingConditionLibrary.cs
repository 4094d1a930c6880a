/*
 * Decides whether an entity is published under one module configuration. Category rules are
 * checked before any property is read; only then are the entity's property values fetched, once,
 * and each checked condition is handed to IsConditionMet. IsConditionMet chooses a comparison by
 * the property's data type: number and date values go through lenient parsers and the shared
 * Compare helper, while list and string values get case-insensitive text tests. Visualizations are
 * judged separately, by matching the source document's kind to the visualization configuration's
 * enable and only-system flags. A rejection is logged at Verbose with the category or condition
 * that failed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Decides whether an entity is published by a module configuration: its category rules, its
    /// property conditions, and for visualizations the kinds of documents the configuration takes.
    /// </summary>
    public class PublishingConditionLibrary : BaseService
    {
        public PublishingConditionLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
        }

        /// <summary>
        /// True when the entity passes the configuration's checked category rules (its category is one
        /// of those checked for its entity class, if any are) and all its checked property conditions
        /// for that class. No entity is never publishable.
        /// </summary>
        public bool IsEntityPublishable(EntityItem entityItem, PublishingModuleConfiguration pmc)
        {
            // Without a Vault entity there is nothing to check, so the entity is rejected.
            if (entityItem?.VdfEntity == null)
            {
                return false;
            }
            // A missing configuration has no rules, so everything passes.
            if (pmc == null)
            {
                return true;
            }

            // Only checked rules for this entity's class that name a category count; rules for
            // other classes are ignored.
            var categories = (pmc.CategoryRulesSettings ?? new List<CategoryItemSettingConfiguration>())
                             .Where(c => c.Checked && c.Assignment == entityItem.EntityClassId && c.Category != null)
                             .ToList();
            // With no applicable category rule the category filter is skipped entirely; otherwise
            // the entity's category id must equal one of them.
            if (categories.Any() && !categories.Exists(c => c.Category.ID == entityItem.CategoryId))
            {
                VPCCore.VPLogger.Log($"'{entityItem.Name}': category '{entityItem.CategoryName}' is not one of the configuration '{pmc.DisplayName}'.", TraceLevel.Verbose);
                return false;
            }

            // Conditions whose property item has no Vault property are dropped, because there
            // would be no definition id to match values against.
            var conditions = (pmc.ConditionRulesSettings ?? new List<ConditionItemSettingConfiguration>())
                             .Where(c => c.Checked && c.EntityClassId == entityItem.EntityClassId && c.PropItem?.VdfProperty != null)
                             .ToList();
            // Returning here avoids a property service call when nothing needs checking.
            if (!conditions.Any())
            {
                return true;
            }

            // A null result from the service is treated as an entity with no values, so every
            // condition then sees a missing value.
            List<PropInst> values = VPCCore.VaultPropertiesServices.GetPropertyValuesByVdfEntity(entityItem.VdfEntity) ?? new List<PropInst>();
            foreach (var condition in conditions)
            {
                // A property the entity does not carry gives null; IsConditionMet turns that into
                // empty text or an unparsable value.
                object value = values.FirstOrDefault(v => v.PropDefId == condition.PropItem.VdfProperty.Id)?.Val;
                // Conditions are combined with AND: the first one that fails logs its reason and
                // rejects the entity.
                if (!IsConditionMet(condition, value))
                {
                    VPCCore.VPLogger.Log($"'{entityItem.Name}': property '{condition.PropItem.VdfProperty.DisplayName}' {condition.Condition} '{condition.Value}' is not met.", TraceLevel.Verbose);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when the configuration's file names carry the sheet (by sheet name or number), so a
        /// drawing is published sheet by sheet.
        /// </summary>
        public bool IsEntityPublishableBySheetCondition(PublishingModuleConfiguration pmc) =>
            pmc?.PublishingFileNameSettings?.Name?.Any(n =>
                n.NamingType == NamingTypes.ByInventorDrawingSheet ||
                n.NamingType == NamingTypes.ByInventorRaster && n.InventorRasterName != null &&
                n.InventorRasterName.InventorRasterNamingType != InventorRasterNamingTypes.ByResolution &&
                n.InventorRasterName.InventorRasterNamingType != InventorRasterNamingTypes.NA) == true;

        /// <summary>
        /// True when the visualization configuration takes the kind of the source document (assembly,
        /// part, drawing, presentation); with "only system" set, only when the source has a
        /// visualization file.
        /// </summary>
        public bool IsVisualizationPublishableByConfig(EntityItem sourceFile, EntityItem visualization, PublishingModuleConfiguration pmc)
        {
            // A missing source file is never publishable, whatever visualization is given.
            if (sourceFile?.VdfEntity == null)
            {
                return false;
            }
            // A null or non-visualization configuration has no per-kind flags, so the answer
            // depends only on whether a visualization entity was passed.
            if (pmc?.BaseSpecificConfig is not VisualizationSpecificConfiguration config)
            {
                return visualization != null;
            }

            var files = VPCCore.FileServices;
            bool enabled, onlySystem;
            // The kinds are tried in this order (assembly, part, Inventor or AutoCAD drawing, then
            // the .ipn extension), and the first match picks the flag pair.
            if (files.IsInventorAssembly(sourceFile.VdfEntity))
            {
                enabled = config.EnablePublishAssembliesDwf;
                onlySystem = config.EnableOnlySystemDwfAssemblies;
            }
            else if (files.IsInventorPart(sourceFile.VdfEntity))
            {
                enabled = config.EnablePublishPartsDwf;
                onlySystem = config.EnableOnlySystemDwfParts;
            }
            else if (files.IsInventorDrawing(sourceFile.VdfEntity) || files.IsAutoCadDrawing(sourceFile.VdfEntity))
            {
                enabled = config.EnablePublishDrawingsDwf;
                onlySystem = config.EnableOnlySystemDwfDrawings;
            }
            else if (string.Equals(Path.GetExtension(sourceFile.VdfEntity.EntityName), ".ipn", StringComparison.OrdinalIgnoreCase))
            {
                enabled = config.EnablePublishPresentationsDwf;
                onlySystem = config.EnableOnlySystemDwfPresentations;
            }
            else
            {
                // Other document kinds are not governed by the flags.
                return visualization != null;
            }

            // A kind whose publishing is disabled is rejected even when a visualization exists.
            if (!enabled)
            {
                return false;
            }
            // && binds tighter than ||: with only-system off this is true even without a
            // visualization; with it on, the visualization must exist and be recognised as a
            // visualization file.
            return !onlySystem || visualization?.VdfEntity != null && files.IsVisualizationFile(visualization.VdfEntity);
        }

        /// <summary>Compares the property value with the condition's value as the property's type says.</summary>
        internal static bool IsConditionMet(ConditionItemSettingConfiguration condition, object value)
        {
            string text = value?.ToString() ?? string.Empty;
            string expected = condition.Value ?? string.Empty;
            switch (condition.PropItem.DataType)
            {
                case PropertyTypes.Number:
                    {
                        // Both sides must parse as numbers; the stored condition value is text,
                        // the property value may be any type.
                        bool hasValue = TryNumber(value, out double actual);
                        bool hasExpected = TryNumber(expected, out double wanted);
                        var op = condition.Condition.ToNumberPropertyConditionByStringEnumValue();
                        if (!hasValue || !hasExpected)
                        {
                            // When either side is not a number, only "is not" holds. For example,
                            // a missing value against "is 5" or "greater than 5" gives false, but
                            // against "is not 5" gives true.
                            return op == NumberPropertyConditions.IsNot;
                        }
                        // The operator becomes a code for Compare, and any other operator falls to
                        // 5 (less or equal). Example: 12 against "greater than 10" gives CompareTo
                        // 1, code 2, and 1 > 0 is true.
                        return Compare(actual.CompareTo(wanted), op == NumberPropertyConditions.Is ? 0 : op == NumberPropertyConditions.IsNot ? 1 : op == NumberPropertyConditions.GreaterThan ? 2 : op == NumberPropertyConditions.GreaterThanOrEqual ? 3 : op == NumberPropertyConditions.LessThan ? 4 : 5);
                    }
                case PropertyTypes.Date:
                    {
                        bool hasValue = TryDate(value, out DateTime actual);
                        bool hasExpected = TryDate(expected, out DateTime wanted);
                        var op = condition.Condition.ToDatePropertyConditionByStringEnumValue();
                        if (!hasValue || !hasExpected)
                        {
                            // Unparsable dates follow the same rule as numbers: only "is not"
                            // passes.
                            return op == DatePropertyConditions.IsNot;
                        }
                        // Only the date parts are compared, so two values on the same day at
                        // different hours count as equal.
                        return Compare(actual.Date.CompareTo(wanted.Date), op == DatePropertyConditions.Is ? 0 : op == DatePropertyConditions.IsNot ? 1 : op == DatePropertyConditions.GreaterThan ? 2 : op == DatePropertyConditions.GreaterThanOrEqual ? 3 : op == DatePropertyConditions.LessThan ? 4 : 5);
                    }
                case PropertyTypes.Boolean:
                    condition.Condition.ToBooleanPropertyConditionByStringEnumValue();
                    // Both texts must parse with bool.TryParse, which accepts "True" or "false" in
                    // any case; if either fails to parse, the result is false.
                    return bool.TryParse(text, out bool actualBool) && bool.TryParse(expected, out bool wantedBool) && actualBool == wantedBool;
                case PropertyTypes.List:
                    // The whole text is compared case-insensitively, and any operator other than
                    // Is counts as not-equal.
                    return condition.Condition.ToListPropertyConditionByStringEnumValue() == ListPropertyConditions.Is
                        ? string.Equals(text, expected, StringComparison.OrdinalIgnoreCase)
                        : !string.Equals(text, expected, StringComparison.OrdinalIgnoreCase);
                default:
                    // String and all other data types use text tests against an empty string when
                    // the value is missing.
                    switch (condition.Condition.ToStringPropertyConditionByStringEnumValue())
                    {
                        case StringPropertyConditions.Is: return string.Equals(text, expected, StringComparison.OrdinalIgnoreCase);
                        case StringPropertyConditions.IsNot: return !string.Equals(text, expected, StringComparison.OrdinalIgnoreCase);
                        // An empty expected value is found in any text, so Contains then gives
                        // true and DoesNotContain false; the same holds for the starts-with and
                        // ends-with tests.
                        case StringPropertyConditions.Contains: return text.IndexOf(expected, StringComparison.OrdinalIgnoreCase) >= 0;
                        case StringPropertyConditions.DoesNotContain: return text.IndexOf(expected, StringComparison.OrdinalIgnoreCase) < 0;
                        case StringPropertyConditions.StarsWith: return text.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                        case StringPropertyConditions.DoesNotStartWith: return !text.StartsWith(expected, StringComparison.OrdinalIgnoreCase);
                        case StringPropertyConditions.EndWith: return text.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                        case StringPropertyConditions.DoesNotEndWith: return !text.EndsWith(expected, StringComparison.OrdinalIgnoreCase);
                        // Whitespace-only text counts as empty, as does a missing value, which was
                        // turned into an empty string above.
                        case StringPropertyConditions.IsEmpty: return string.IsNullOrWhiteSpace(text);
                        case StringPropertyConditions.IsNotEmpty: return !string.IsNullOrWhiteSpace(text);
                        // An operator with no case here never matches.
                        default: return false;
                    }
            }
        }

        /// <summary>0 is, 1 is not, 2 greater, 3 greater or equal, 4 less, 5 less or equal.</summary>
        private static bool Compare(int comparison, int op)
        {
            // comparison is a CompareTo result, so only its sign matters.
            switch (op)
            {
                case 0: return comparison == 0;
                case 1: return comparison != 0;
                case 2: return comparison > 0;
                case 3: return comparison >= 0;
                case 4: return comparison < 0;
                // Code 5 and any unknown code both mean less or equal.
                default: return comparison <= 0;
            }
        }

        private static bool TryNumber(object value, out double number)
        {
            number = 0;
            if (value == null) return false;
            // Non-string convertible values such as int or decimal are converted directly; when
            // that throws a format or cast error, the value's text is parsed instead.
            if (value is IConvertible && !(value is string))
            {
                try { number = Convert.ToDouble(value, CultureInfo.InvariantCulture); return true; } catch (FormatException) { } catch (InvalidCastException) { }
            }
            string text = value.ToString();
            // Invariant culture is tried first, then the current one. NumberStyles.Float has no
            // thousands separator, so "2,5" fails invariantly and is read as 2.5 only in a
            // comma-decimal culture.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ||
                   double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out number);
        }

        private static bool TryDate(object value, out DateTime date)
        {
            date = default;
            // A DateTime value is used as is; anything else is parsed from its text, current
            // culture first, then invariant.
            if (value is DateTime dt) { date = dt; return true; }
            string text = value?.ToString();
            return !string.IsNullOrWhiteSpace(text) &&
                   (DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date) ||
                    DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date));
        }
    }
}
