/*
 * Converts four configuration enums to display strings and back, so settings can be shown as text
 * and read back from that text. Each GetDescription switch maps a member to a resource string or,
 * for the DWG/DXF methods, to a fixed English literal. Any value a switch does not list throws
 * ArgumentOutOfRangeException. Each To... parser compares its input against those same
 * descriptions, ordinal and case-insensitive, so a description produced here parses back to its
 * member. Text that matches nothing yields a fallback member instead of an error.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using System;

namespace Ixsato.VaultPublisherConfiguration;

public static partial class Extensions
{
    #region DwgDxfPublicationConfigurationMethods

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The DWG DXF publication configuration methods.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this DwgDxfPublicationConfigurationMethods value)
    {
        string result;

        switch (value)
        {
            case DwgDxfPublicationConfigurationMethods.NA:
                result = Resources.NotAType;
                break;
            case DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion:
                // The two DWG/DXF method descriptions are literals rather than resource lookups,
                // so their text, and the strings ToDwgDxfPublicationConfigurationMethods accepts,
                // do not change with the resources.
                result = "AutoCAD DWG / DXF version";
                break;
            case DwgDxfPublicationConfigurationMethods.Optimalization:
                result = "Advanced optimalization";
                break;
            default:
                // Reached only by a value no case lists, for example an integer cast to the enum;
                // the exception carries the value and a null message.
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to DwgDxfPublicationConfigurationMethods.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static DwgDxfPublicationConfigurationMethods ToDwgDxfPublicationConfigurationMethods(this string value)
    {
        // Starts at NA so text matching neither description, including the NotAType string, parses
        // to NA without throwing.
        var result = DwgDxfPublicationConfigurationMethods.NA;

        // Matching goes through GetDescription rather than a copy of the text, so the parser
        // follows any change to the descriptions. With OrdinalIgnoreCase, "autocad dwg / dxf
        // version" gives AutoCadDwgSupportVersion. A null value throws NullReferenceException from
        // the Equals call.
        if (value.Equals(GetDescription(DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion), StringComparison.OrdinalIgnoreCase))
        {
            result = DwgDxfPublicationConfigurationMethods.AutoCadDwgSupportVersion;
        }
        else if (value.Equals(GetDescription(DwgDxfPublicationConfigurationMethods.Optimalization), StringComparison.OrdinalIgnoreCase))
        {
            result = DwgDxfPublicationConfigurationMethods.Optimalization;
        }

        return result;
    }

    #endregion

    #region PublishToVaultTargetPathTypes

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The path type.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this PublishToVaultTargetPathTypes value)
    {
        string result;

        // All three descriptions here come from Resources, so the text the parser below accepts
        // depends on the same resource values used to render it.
        switch (value)
        {
            case PublishToVaultTargetPathTypes.NA:
                result = Resources.NotAType;
                break;
            case PublishToVaultTargetPathTypes.ToTheSameFolder:
                result = Resources.Enum_PublishToVaultTargetPathTypes_PublishToTheSameFolderAsTheSourceFile;
                break;
            case PublishToVaultTargetPathTypes.FolderSelection:
                result = Resources.Enum_PublishToVaultTargetPathTypes_SelectAFolderInTheVault;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to PublishToVaultTargetPathTypes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static PublishToVaultTargetPathTypes ToPublishToVaultTargetPathTypes(this string value)
    {
        // Unmatched text falls back to NA; only the two real target path types are tested.
        var result = PublishToVaultTargetPathTypes.NA;

        if (value.Equals(GetDescription(PublishToVaultTargetPathTypes.ToTheSameFolder), StringComparison.OrdinalIgnoreCase))
        {
            result = PublishToVaultTargetPathTypes.ToTheSameFolder;
        }
        else if (value.Equals(GetDescription(PublishToVaultTargetPathTypes.FolderSelection), StringComparison.OrdinalIgnoreCase))
        {
            result = PublishToVaultTargetPathTypes.FolderSelection;
        }

        return result;
    }

    #endregion

    #region SupportedLanguages

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The supported languages.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this SupportedLanguages value)
    {
        string result;

        switch (value)
        {
            // ByDefautl is a real choice here, not a not-a-type marker, and it has its own
            // resource string.
            case SupportedLanguages.ByDefautl:
                result = Resources.SupportedLanguages_Default;
                break;
            case SupportedLanguages.Cz:
                result = Resources.SupportedLanguages_Czech;
                break;
            case SupportedLanguages.En:
                result = Resources.SupportedLanguages_English;
                break;
            case SupportedLanguages.Es:
                result = Resources.SupportedLanguages_Spanish;
                break;
            case SupportedLanguages.Fr:
                result = Resources.SupportedLanguages_French;
                break;
            case SupportedLanguages.Pl:
                result = Resources.SupportedLanguages_Polish;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to SupportedLanguages.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static SupportedLanguages ToSupportedLanguages(this string value)
    {
        // Unlike the other parsers, the fallback is ByDefautl rather than an NA member, so
        // unrecognized text yields the same result as the ByDefautl description.
        var result = SupportedLanguages.ByDefautl;

        // Checks run in declaration order and stop at the first match, so a string equal to the
        // ByDefautl description gives ByDefautl even though the fallback would too.
        if (value.Equals(GetDescription(SupportedLanguages.ByDefautl), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.ByDefautl;
        }
        else if (value.Equals(GetDescription(SupportedLanguages.Cz), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.Cz;
        }
        else if (value.Equals(GetDescription(SupportedLanguages.En), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.En;
        }
        else if (value.Equals(GetDescription(SupportedLanguages.Es), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.Es;
        }
        else if (value.Equals(GetDescription(SupportedLanguages.Fr), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.Fr;
        }
        else if (value.Equals(GetDescription(SupportedLanguages.Pl), StringComparison.OrdinalIgnoreCase))
        {
            result = SupportedLanguages.Pl;
        }

        return result;
    }

    #endregion

    #region CustomProcessEventTypes

    /// <summary>
    /// Gets the description.
    /// </summary>
    /// <param name="value">The custom process event types.</param>
    /// <returns></returns>
    /// <exception cref="System.ArgumentOutOfRangeException">value - null</exception>
    public static string GetDescription(this CustomProcessEventTypes value)
    {
        string result;

        switch (value)
        {
            // NA maps to the shared NotAType resource, the same string used for NA in the other
            // enums here.
            case CustomProcessEventTypes.NA:
                result = Resources.NotAType;
                break;
            case CustomProcessEventTypes.AfterCopiedToTargetFolder:
                result = Resources.CustomProcessEventTypes_AfterCopiedToTargetFolder;
                break;
            case CustomProcessEventTypes.AfterPublishing:
                result = Resources.CustomProcessEventTypes_AfterPublishingToTemporaryFolder;
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        return result;
    }

    /// <summary>
    /// Converts to CustomProcessEventTypes.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    public static CustomProcessEventTypes ToCustomProcessEventTypes(this string value)
    {
        // Unmatched text parses to NA.
        var result = CustomProcessEventTypes.NA;

        if (value.Equals(GetDescription(CustomProcessEventTypes.AfterCopiedToTargetFolder), StringComparison.OrdinalIgnoreCase))
        {
            result = CustomProcessEventTypes.AfterCopiedToTargetFolder;
        }

        // This is a separate if rather than an else-if, so it is evaluated even after the first
        // test matched. If the two descriptions ever compared equal, AfterPublishing would be the
        // result.
        if (value.Equals(GetDescription(CustomProcessEventTypes.AfterPublishing), StringComparison.OrdinalIgnoreCase))
        {
            result = CustomProcessEventTypes.AfterPublishing;
        }

        return result;
    }

    #endregion
}
