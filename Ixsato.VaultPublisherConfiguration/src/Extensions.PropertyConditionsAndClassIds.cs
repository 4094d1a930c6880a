/*
 * Converts condition enums between their stored member names, their display descriptions and the
 * enum values, and turns date formats and entity class ids into labels, formatted dates and Vault
 * class id strings. ToConditionEnumDescriptionByStringEnumValue picks a per-type ByStringEnumValue
 * parser from the property type, then calls GetDescription on the parsed value. The ByDescription
 * parsers work the other way, comparing input against GetDescription output. Every parser compares
 * with OrdinalIgnoreCase, tests members in a fixed order, returns the first match and throws
 * InvalidEnumArgumentException with a localized resource message when nothing matches. All members
 * are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Autodesk.Connectivity.WebServicesTools;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {
        #region NumberPropertyConditions
        /// <summary>
        /// Turns a display description back into a number condition by comparing the input with the
        /// GetDescription text of each member, one after another. Because this is an extension
        /// method it can be called on a null string, but then the first Equals call throws
        /// NullReferenceException rather than the InvalidEnumArgumentException below.
        /// </summary>
        public static NumberPropertyConditions ToNumberPropertyConditionByDescription(this string enumDescription)
        {
            // OrdinalIgnoreCase compares character codes without culture rules, so the match does
            // not depend on the current UI culture, and a description differing only in letter
            // case still matches; the first member whose description matches wins.
            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.GreaterThan), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.GreaterThan;

            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.GreaterThanOrEqual), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.GreaterThanOrEqual;

            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.Is), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.Is;

            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.IsNot), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.IsNot;

            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.LessThan), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.LessThan;

            if (enumDescription.Equals(GetDescription(NumberPropertyConditions.LessThanOrEqual), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.LessThanOrEqual;

            // Reached for an empty string, for padded text, or for text that matches no member's
            // description; the offending input is put into the localized message.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToNumberPropertyConditionEnumerationForValue, enumDescription));
        }
        #endregion NumberPropertyConditions

        #region DatePropertyConditions
        /// <summary>
        /// Same lookup as for number conditions, but against the date condition members; the two
        /// enums have the same member names, yet each method compares only against its own enum's
        /// descriptions.
        /// </summary>
        public static DatePropertyConditions ToDatePropertyConditionByDescription(this string enumDescription)
        {
            if (enumDescription.Equals(GetDescription(DatePropertyConditions.GreaterThan), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.GreaterThan;

            if (enumDescription.Equals(GetDescription(DatePropertyConditions.GreaterThanOrEqual), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.GreaterThanOrEqual;

            if (enumDescription.Equals(GetDescription(DatePropertyConditions.Is), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.Is;

            if (enumDescription.Equals(GetDescription(DatePropertyConditions.IsNot), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.IsNot;

            if (enumDescription.Equals(GetDescription(DatePropertyConditions.LessThan), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.LessThan;

            if (enumDescription.Equals(GetDescription(DatePropertyConditions.LessThanOrEqual), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.LessThanOrEqual;

            // Unmatched or empty input ends here with the date-specific localized message.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToDatePropertyConditionEnumerationForValue, enumDescription));
        }
        #endregion DatePropertyConditions

        #region BooleanPropertyConditions
        /// <summary>
        /// Boolean conditions offer a single member, so any text other than the description of Is,
        /// ignoring case, throws.
        /// </summary>
        public static BooleanPropertyConditions ToBooleanPropertyConditionByDescription(this string enumDescription)
        {
            if (enumDescription.Equals(GetDescription(BooleanPropertyConditions.Is), StringComparison.OrdinalIgnoreCase))
                return BooleanPropertyConditions.Is;

            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToBooleanPropertyConditionEnumerationForValue, enumDescription));
        }
        #endregion BooleanPropertyConditions

        #region ListPropertyConditions
        /// <summary>
        /// Accepts the descriptions of Is and IsNot only; list conditions have no ordering
        /// comparisons.
        /// </summary>
        public static ListPropertyConditions ToListPropertyConditionByDescription(this string enumDescription)
        {
            if (enumDescription.Equals(GetDescription(ListPropertyConditions.Is), StringComparison.OrdinalIgnoreCase))
                return ListPropertyConditions.Is;

            if (enumDescription.Equals(GetDescription(ListPropertyConditions.IsNot), StringComparison.OrdinalIgnoreCase))
                return ListPropertyConditions.IsNot;

            // Any other text, including the description of a number or string condition, is
            // rejected here.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToListPropertyConditionEnumerationForValue, enumDescription));
        }
        #endregion ListPropertyConditions

        #region ToConditionEnumDescriptionByStringEnumValue
        /// <summary>
        /// Turns a stored member name into display text in two steps: the per-type parser gives the
        /// enum value, and GetDescription gives its text. For example "greaterthanorequal" with
        /// PropertyTypes.Number parses to NumberPropertyConditions.GreaterThanOrEqual and returns
        /// that member's description. A name that is not valid for the chosen type throws from the
        /// parser.
        /// </summary>
        public static string ToConditionEnumDescriptionByStringEnumValue(this string enumValue, PropertyTypes propertyType)
        {
            switch (propertyType)
            {
                // A property without a type has no conditions, so an empty string comes back and
                // enumValue is not inspected, not even for null.
                case PropertyTypes.NA:
                    return string.Empty;

                // String is the only property type here whose parser has no ByDescription
                // counterpart in this file.
                case PropertyTypes.String:
                    return ToStringPropertyConditionByStringEnumValue(enumValue).GetDescription();

                case PropertyTypes.Number:
                    return ToNumberPropertyConditionByStringEnumValue(enumValue).GetDescription();

                case PropertyTypes.Date:
                    return ToDatePropertyConditionByStringEnumValue(enumValue).GetDescription();

                case PropertyTypes.Boolean:
                    return ToBooleanPropertyConditionByStringEnumValue(enumValue).GetDescription();

                case PropertyTypes.List:
                    return ToListPropertyConditionByStringEnumValue(enumValue).GetDescription();

                // Reached only by a PropertyTypes value that none of the cases above lists, such
                // as an integer cast to the enum.
                default:
                    throw new InvalidEnumArgumentException(
                        string.Format(Properties.Resources.NotImplementedValueOfPropertyType, propertyType));
            }
        }
        #endregion ToConditionEnumDescriptionByStringEnumValue

        #region ToStringPropertyConditionByStringEnumValue
        /// <summary>
        /// Parses a member name as produced by Enum.ToString, ignoring case, so "doesnotcontain"
        /// gives DoesNotContain. A numeric string such as "1" does not match, because each test
        /// compares against a member name and not against the underlying number.
        /// </summary>
        public static StringPropertyConditions ToStringPropertyConditionByStringEnumValue(this string enumValue)
        {
            // The tests check the members one at a time, so the order sets precedence only if two
            // names could be equal ignoring case.
            if (enumValue.Equals(StringPropertyConditions.Contains.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.Contains;

            if (enumValue.Equals(StringPropertyConditions.DoesNotContain.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.DoesNotContain;

            if (enumValue.Equals(StringPropertyConditions.DoesNotEndWith.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.DoesNotEndWith;

            if (enumValue.Equals(StringPropertyConditions.DoesNotStartWith.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.DoesNotStartWith;

            if (enumValue.Equals(StringPropertyConditions.EndWith.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.EndWith;

            if (enumValue.Equals(StringPropertyConditions.Is.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.Is;

            if (enumValue.Equals(StringPropertyConditions.IsEmpty.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.IsEmpty;

            if (enumValue.Equals(StringPropertyConditions.IsNot.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.IsNot;

            if (enumValue.Equals(StringPropertyConditions.IsNotEmpty.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.IsNotEmpty;

            // The comparison text comes from the member name StarsWith itself, so stored values
            // must use that spelling, just as EndWith above must be written without an s.
            if (enumValue.Equals(StringPropertyConditions.StarsWith.ToString(), StringComparison.OrdinalIgnoreCase))
                return StringPropertyConditions.StarsWith;

            // This shares the string-condition resource message used for descriptions, with the
            // rejected name put into it.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToStringPropertyConditionEnumerationForValue, enumValue));
        }
        #endregion ToStringPropertyConditionByStringEnumValue

        #region ToNumberPropertyConditionByStringEnumValue
        /// <summary>
        /// Matches member names such as "LessThan" or "GreaterThanOrEqual" without regard to case.
        /// Unlike the ByDescription parser above, it never looks at display text, so a description
        /// string does not match here unless it equals a member name.
        /// </summary>
        public static NumberPropertyConditions ToNumberPropertyConditionByStringEnumValue(this string enumValue)
        {
            // Each member is tested by its full name with Equals and not StartsWith, so
            // "GreaterThan" never matches GreaterThanOrEqual, and test order cannot make one
            // member shadow another.
            if (enumValue.Equals(NumberPropertyConditions.GreaterThan.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.GreaterThan;

            if (enumValue.Equals(NumberPropertyConditions.GreaterThanOrEqual.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.GreaterThanOrEqual;

            if (enumValue.Equals(NumberPropertyConditions.Is.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.Is;

            if (enumValue.Equals(NumberPropertyConditions.IsNot.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.IsNot;

            if (enumValue.Equals(NumberPropertyConditions.LessThan.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.LessThan;

            if (enumValue.Equals(NumberPropertyConditions.LessThanOrEqual.ToString(), StringComparison.OrdinalIgnoreCase))
                return NumberPropertyConditions.LessThanOrEqual;

            // This reuses the same resource message as the ByDescription parser, so the message
            // text does not show which kind of input was expected.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToNumberPropertyConditionEnumerationForValue, enumValue));
        }
        #endregion ToNumberPropertyConditionByStringEnumValue

        #region ToDatePropertyConditionByStringEnumValue
        /// <summary>
        /// Name-based parser for date conditions with the same members and behaviour as the number
        /// version; "isnot" gives DatePropertyConditions.IsNot.
        /// </summary>
        public static DatePropertyConditions ToDatePropertyConditionByStringEnumValue(this string enumValue)
        {
            if (enumValue.Equals(DatePropertyConditions.GreaterThan.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.GreaterThan;

            if (enumValue.Equals(DatePropertyConditions.GreaterThanOrEqual.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.GreaterThanOrEqual;

            if (enumValue.Equals(DatePropertyConditions.Is.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.Is;

            if (enumValue.Equals(DatePropertyConditions.IsNot.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.IsNot;

            if (enumValue.Equals(DatePropertyConditions.LessThan.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.LessThan;

            if (enumValue.Equals(DatePropertyConditions.LessThanOrEqual.ToString(), StringComparison.OrdinalIgnoreCase))
                return DatePropertyConditions.LessThanOrEqual;

            // Unmatched names, including an empty string, throw with the date condition message.
            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToDatePropertyConditionEnumerationForValue, enumValue));
        }
        #endregion ToDatePropertyConditionByStringEnumValue

        #region ToBooleanPropertyConditionByStringEnumValue
        /// <summary>
        /// Only the name "Is", in any letter case, is accepted.
        /// </summary>
        public static BooleanPropertyConditions ToBooleanPropertyConditionByStringEnumValue(this string enumValue)
        {
            if (enumValue.Equals(BooleanPropertyConditions.Is.ToString(), StringComparison.OrdinalIgnoreCase))
                return BooleanPropertyConditions.Is;

            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToBooleanPropertyConditionEnumerationForValue, enumValue));
        }
        #endregion ToBooleanPropertyConditionByStringEnumValue

        #region ToListPropertyConditionByStringEnumValue
        /// <summary>
        /// Accepts "Is" and "IsNot" in any letter case and nothing else.
        /// </summary>
        public static ListPropertyConditions ToListPropertyConditionByStringEnumValue(this string enumValue)
        {
            if (enumValue.Equals(ListPropertyConditions.Is.ToString(), StringComparison.OrdinalIgnoreCase))
                return ListPropertyConditions.Is;

            if (enumValue.Equals(ListPropertyConditions.IsNot.ToString(), StringComparison.OrdinalIgnoreCase))
                return ListPropertyConditions.IsNot;

            throw new InvalidEnumArgumentException(
                string.Format(Properties.Resources.ErrorDuringConvertDescriptionToListPropertyConditionEnumerationForValue, enumValue));
        }
        #endregion ToListPropertyConditionByStringEnumValue

        #region GetDescription
        /// <summary>
        /// Gives the label shown for a date format. Fixed patterns get literal upper-case labels
        /// such as "YYYY-MM-DD", while the unformatted, the not-a-type and the culture-dependent
        /// formats get localized resource text. The labels are display text only; the format
        /// strings actually used to format dates are in ToDateFormatString.
        /// </summary>
        public static string GetDescription(this DateFormats value)
        {
            string result;
            switch (value)
            {
                // NA and NotFormated have distinct labels here, though ToDateFormatString produces
                // the same output for both.
                case DateFormats.NA:
                    result = Properties.Resources.NotAType;
                    break;

                case DateFormats.NotFormated:
                    result = Properties.Resources.NotFormatted;
                    break;

                // The label shows the pattern in upper case; ToDateFormatString uses "yyyyMMdd",
                // because .NET custom formats need lower-case y and d, while upper-case MM means
                // month and lower-case mm would mean minutes.
                case DateFormats.YYYYMMDD:
                    result = "YYYYMMDD";
                    break;

                case DateFormats.YYYYspaceMMspaceDD:
                    result = "YYYY MM DD";
                    break;

                case DateFormats.YYYYhyphenMMhyphenDD:
                    result = "YYYY-MM-DD";
                    break;

                case DateFormats.YYYY_MM_DD:
                    result = "YYYY_MM_DD";
                    break;

                case DateFormats.YYYYMM:
                    result = "YYYYMM";
                    break;

                case DateFormats.YYYYspaceMM:
                    result = "YYYY MM";
                    break;

                case DateFormats.YYYYhyphenMM:
                    result = "YYYY-MM";
                    break;

                case DateFormats.YYYY_MM:
                    result = "YYYY_MM";
                    break;

                case DateFormats.YYMMDD:
                    result = "YYMMDD";
                    break;

                case DateFormats.YYspaceMMspaceDD:
                    result = "YY MM DD";
                    break;

                case DateFormats.YYhyphenMMhyphenDD:
                    result = "YY-MM-DD";
                    break;

                case DateFormats.YY_MM_DD:
                    result = "YY_MM_DD";
                    break;

                case DateFormats.YYMM:
                    result = "YYMM";
                    break;

                case DateFormats.YYspaceMM:
                    result = "YY MM";
                    break;

                case DateFormats.YYhyphenMM:
                    result = "YY-MM";
                    break;

                case DateFormats.YY_MM:
                    result = "YY_MM";
                    break;

                case DateFormats.YYYY:
                    result = "YYYY";
                    break;

                case DateFormats.YY:
                    result = "YY";
                    break;

                case DateFormats.DDMMYYYY:
                    result = "DDMMYYYY";
                    break;

                case DateFormats.DDspaceMMspaceYYYY:
                    result = "DD MM YYYY";
                    break;

                case DateFormats.DDhyphenMMhyphenYYYY:
                    result = "DD-MM-YYYY";
                    break;

                case DateFormats.DD_MM_YYYY:
                    result = "DD_MM_YYYY";
                    break;

                case DateFormats.DDMMYY:
                    result = "DDMMYY";
                    break;

                case DateFormats.DDspaceMMspaceYY:
                    result = "DD MM YY";
                    break;

                case DateFormats.DDhyphenMMhyphenYY:
                    result = "DD-MM-YY";
                    break;

                case DateFormats.DD_MM_YY:
                    result = "DD_MM_YY";
                    break;

                // The remaining formats depend on the current culture, so they are labelled with
                // resource text instead of a pattern.
                case DateFormats.ShortDate:
                    result = Properties.Resources.ShortDate;
                    break;

                case DateFormats.LongDate:
                    result = Properties.Resources.LongDate;
                    break;

                case DateFormats.ShortDateAndShortTime:
                    result = Properties.Resources.ShortDateAndShortTime;
                    break;

                case DateFormats.LongDateAndShortTime:
                    result = Properties.Resources.LongDateAndShortTime;
                    break;

                case DateFormats.ShortDateAndLongTime:
                    result = Properties.Resources.ShortDateAndLongTime;
                    break;

                case DateFormats.LongDateAndLongTime:
                    result = Properties.Resources.LongDateAndLongTime;
                    break;

                // An integer cast to DateFormats that matches no case throws here, so callers that
                // build a message from this label can fail with ArgumentOutOfRangeException
                // instead.
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return result;
        }

        /// <summary>
        /// Formats a DateTime using the pattern that goes with each format. Custom patterns use
        /// yyyy for a four-digit year, yy for the last two digits of the year, MM for a zero-padded
        /// month and dd for a zero-padded day, so month 3 prints as "03". Spaces, hyphens and
        /// underscores are copied as literal separators. All output comes from the DateTime methods
        /// on the current culture.
        /// </summary>
        public static string ToDateFormatString(this DateFormats dateFormat, DateTime dateTime)
        {
            switch (dateFormat)
            {
                // NA has no statement of its own and falls through into the NotFormated case, so
                // both give the default DateTime.ToString() output for the current culture, date
                // and time included.
                case DateFormats.NA:
                    
                case DateFormats.NotFormated:
                    return dateTime.ToString();


                // For example a date in month 3 on day 7 gives the year digits followed by "0307",
                // with no separators.
                case DateFormats.YYYYMMDD:
                    return dateTime.ToString("yyyyMMdd");

                case DateFormats.YYYYspaceMMspaceDD:
                    return dateTime.ToString("yyyy MM dd");

                case DateFormats.YYYYhyphenMMhyphenDD:
                    return dateTime.ToString("yyyy-MM-dd");

                case DateFormats.YYYY_MM_DD:
                    return dateTime.ToString("yyyy_MM_dd");

                case DateFormats.YYYYMM:
                    return dateTime.ToString("yyyyMM");

                case DateFormats.YYYYspaceMM:
                    return dateTime.ToString("yyyy MM");

                case DateFormats.YYYYhyphenMM:
                    return dateTime.ToString("yyyy-MM");

                case DateFormats.YYYY_MM:
                    return dateTime.ToString("yyyy_MM");

                // Two-digit year variants keep only the last two digits of the year, so the
                // century is lost in the output.
                case DateFormats.YYMMDD:
                    return dateTime.ToString("yyMMdd");

                case DateFormats.YYspaceMMspaceDD:
                    return dateTime.ToString("yy MM dd");

                case DateFormats.YYhyphenMMhyphenDD:
                    return dateTime.ToString("yy-MM-dd");

                case DateFormats.YY_MM_DD:
                    return dateTime.ToString("yy_MM_dd");

                case DateFormats.YYMM:
                    return dateTime.ToString("yyMM");

                case DateFormats.YYspaceMM:
                    return dateTime.ToString("yy MM");

                case DateFormats.YYhyphenMM:
                    return dateTime.ToString("yy-MM");

                case DateFormats.YY_MM:
                    return dateTime.ToString("yy_MM");

                case DateFormats.YYYY:
                    return dateTime.ToString("yyyy");

                case DateFormats.YY:
                    return dateTime.ToString("yy");

                // Day-first variants put dd before MM, so day 7 of month 3 prints as "0703" before
                // the year digits.
                case DateFormats.DDMMYYYY:
                    return dateTime.ToString("ddMMyyyy");

                case DateFormats.DDspaceMMspaceYYYY:
                    return dateTime.ToString("dd MM yyyy");

                case DateFormats.DDhyphenMMhyphenYYYY:
                    return dateTime.ToString("dd-MM-yyyy");

                case DateFormats.DD_MM_YYYY:
                    return dateTime.ToString("dd_MM_yyyy");

                case DateFormats.DDMMYY:
                    return dateTime.ToString("ddMMyy");

                case DateFormats.DDspaceMMspaceYY:
                    return dateTime.ToString("dd MM yy");

                case DateFormats.DDhyphenMMhyphenYY:
                    return dateTime.ToString("dd-MM-yy");

                case DateFormats.DD_MM_YY:
                    return dateTime.ToString("dd_MM_yy");


                // Short and long date text follows the current culture's date patterns, so output
                // differs between machines with different regional settings.
                case DateFormats.ShortDate:
                    return dateTime.ToShortDateString();

                case DateFormats.LongDate:
                    return dateTime.ToLongDateString();

                // The combined formats join the date text and the time text with a single space;
                // the time part follows the current culture's short or long time pattern.
                case DateFormats.ShortDateAndShortTime:
                    return string.Format("{0} {1}",
                        dateTime.ToShortDateString(),
                        dateTime.ToShortTimeString());

                case DateFormats.LongDateAndShortTime:
                    return string.Format("{0} {1}",
                        dateTime.ToLongDateString(),
                        dateTime.ToShortTimeString());

                case DateFormats.ShortDateAndLongTime:
                    return string.Format("{0} {1}",
                        dateTime.ToShortDateString(),
                        dateTime.ToLongTimeString());

                case DateFormats.LongDateAndLongTime:
                    return string.Format("{0} {1}",
                        dateTime.ToLongDateString(),
                        dateTime.ToLongTimeString());

                // The message includes the format's label from GetDescription.
                default:
                    throw new InvalidEnumArgumentException(
                        string.Format(Properties.Resources.NotImplementedValueOfDateFormat, dateFormat.GetDescription()));
            }
        }

        /// <summary>
        /// Maps each configuration section to its localized caption from the resource file; the
        /// Behaviours member reads the Behaviors resource and PublisherJobs reads PublishersJobs.
        /// </summary>
        public static string GetDescription(this ConfigControlType value)
        {
            string result;
            switch (value)
            {
                case ConfigControlType.General:
                    result = Properties.Resources.General;
                    break;

                case ConfigControlType.EntityType:
                    result = Properties.Resources.EntityType;
                    break;

                case ConfigControlType.PackAndGo:
                    result = Properties.Resources.PackAndGo;
                    break;

                case ConfigControlType.PublisherJobs:
                    result = Properties.Resources.PublishersJobs;
                    break;

                case ConfigControlType.Behaviours:
                    result = Properties.Resources.Behaviors;
                    break;

                // A ConfigControlType value that no case lists throws instead of returning an
                // empty caption.
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return result;
        }

        /// <summary>
        /// Gives the localized display name of an entity class; NA reads the NotAssign resource and
        /// CustomEntity reads the CustomObject resource.
        /// </summary>
        public static string GetDescription(this EntityClassIds value)
        {
            string result;
            switch (value)
            {
                case EntityClassIds.NA:
                    result = Properties.Resources.NotAssign;
                    break;

                case EntityClassIds.File:
                    result = Properties.Resources.File;
                    break;

                case EntityClassIds.Folder:
                    result = Properties.Resources.Folder;
                    break;

                case EntityClassIds.Item:
                    result = Properties.Resources.Item;
                    break;

                case EntityClassIds.ChangeOrder:
                    result = Properties.Resources.ChangeOrder;
                    break;

                case EntityClassIds.CustomEntity:
                    result = Properties.Resources.CustomObject;
                    break;

                // Undefined values throw ArgumentOutOfRangeException naming the parameter and
                // carrying the bad value.
                default:
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
            return result;
        }
        #endregion GetDescription

        #region ToVaultEntityClassId
        /// <summary>
        /// Converts an entity class to the class id string used with the Vault web services:
        /// "FILE", "FLDR", "ITEM", "CO" or "CUSTENT". Each listed member either sets the result or
        /// the method throws, so the empty starting value never reaches the caller.
        /// </summary>
        public static string ToVaultEntityClassId(this EntityClassIds entityClassId)
        {
            var result = string.Empty;
            switch (entityClassId)
            {
                // The returned strings are compared by the service as given, so their spelling and
                // upper case must stay as they are.
                case EntityClassIds.File:
                    result = "FILE";
                    break;
                case EntityClassIds.Folder:
                    result = "FLDR";
                    break;
                case EntityClassIds.Item:
                    result = "ITEM";
                    break;
                case EntityClassIds.ChangeOrder:
                    result = "CO";
                    break;
                case EntityClassIds.CustomEntity:
                    result = "CUSTENT";
                    break;

                // NA has no case and ends here, so a class that was never assigned gives an
                // InvalidEnumArgumentException whose message includes the NotAssign label from
                // GetDescription.
                default:
                    throw new InvalidEnumArgumentException(
                        string.Format(Properties.Resources.NotImplementedValueOfClassIdName, entityClassId.GetDescription()));
            }
            return result;
        }
        #endregion ToVaultEntityClassId
    }
}
