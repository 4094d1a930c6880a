/*
 * Turns the publishing configuration's enum values into display text and parses text back into
 * those enums. Each enum has a GetDescription switch that returns a resource string or a fixed
 * literal, and throws ArgumentOutOfRangeException for any value without a case. Each also has one
 * or more To… methods that compare the input, ignoring case, against each candidate in an if/else
 * chain and keep a per-method default when nothing matches. The description parsers call
 * GetDescription for every candidate, so changing a description text also changes which input
 * strings they accept. PublishModuleTypes can also be parsed by member name.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;
using VPC = Ixsato.VaultPublisherConfiguration.Properties.Resources;

namespace Ixsato.VaultPublisherConfiguration;

#region Extensions

public static partial class Extensions
{
    #region PublishModuleTypes

    /// <summary>
    /// Returns the label shown for a publishing module. Most members map to a fixed English
    /// literal, NA maps to a resource string, and the group at the end falls back to the member
    /// name itself. So InventorPdf yields "Inventor PDF" while PackAndGo yields "PackAndGo".
    /// ToPublishingModuleTypeByDescription rebuilds these same literals, so editing one changes
    /// what text it accepts.
    /// </summary>
    public static string GetDescription(this PublishModuleTypes value)
    {
        switch (value)
        {
            // NA's label comes from resources, yet neither parser below has a branch for it; they
            // produce NA only through their default.
            case PublishModuleTypes.NA:
                return VPC.NotAType;
            case PublishModuleTypes.AutoCadDwg:
                return "AutoCAD DWG";
            case PublishModuleTypes.AutoCadPdf:
                return "AutoCAD PDF";
            case PublishModuleTypes.AutoCadRaster:
                return "AutoCAD Raster";
            case PublishModuleTypes.InventorDrawingToAutoCad:
                return "Inventor Drawing to AutoCAD";
            case PublishModuleTypes.InventorDxf:
                return "Inventor DXF";
            case PublishModuleTypes.InventorPdf:
                return "Inventor PDF";
            case PublishModuleTypes.InventorRaster:
                return "Inventor Raster";
            case PublishModuleTypes.InventorSat:
                return "Inventor SAT";
            case PublishModuleTypes.InventorStep:
                return "Inventor STEP";
            case PublishModuleTypes.InventorGeo:
                return "Inventor GEO";
            case PublishModuleTypes.Inventor3dPdf:
                return "Inventor 3D PDF";
            case PublishModuleTypes.InventorStl:
                return "Inventor STL";
            case PublishModuleTypes.InventorJt:
                return "Inventor JT";
            case PublishModuleTypes.InventorBom:
                // The " (BETA)" suffix is part of the description, so
                // ToPublishingModuleTypeByDescription matches only the full "Inventor BOM (BETA)"
                // text (in any casing), not "Inventor BOM".
                return "Inventor BOM (BETA)";
            case PublishModuleTypes.OfficePdf:
                return "Office PDF";
            case PublishModuleTypes.Eplan:
                return "EPLAN";
            case PublishModuleTypes.CopyNativeFiles:
                return "Copy native files";
            case PublishModuleTypes.UpdateVisualization:
                return "Update Visualization";
            case PublishModuleTypes.PublishingThumbnail:
                return "Publishing thumbnail";
            case PublishModuleTypes.PublishingVisualization:
                return "Publishing visualizations";
            // The members other parts name (Pack and Go's, the Eplan PDF, DeepView and thumbnail
            // ones) are no publishing module of a file; loops over every member log them by name.
            case PublishModuleTypes.EplanPdf:
            case PublishModuleTypes.DeepView:
            case PublishModuleTypes.Thumbnail:
            case PublishModuleTypes.PackAndGo:
            case PublishModuleTypes.NbPtRules:
                // value.ToString() gives the member name, e.g. "DeepView". Neither parser tests
                // these members, so both their names and these labels parse back as NA.
                return value.ToString();
        }

        // Only a value with no case above gets here, such as an integer cast to the enum that
        // names no member. Every listed case returns directly.
        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses a member name, ignoring case: "inventorstep" and "InventorStep" both give
    /// InventorStep. The display text "Inventor STEP" gives NA, because only names are compared
    /// here. Members without a branch in the chain also come back as NA, including NA itself and
    /// the name-only group at the end of GetDescription.
    /// </summary>
    public static PublishModuleTypes ToPublishingModuleTypeByStringEnumeration(this string value)
    {
        // NA is the result whenever no branch below assigns a member.
        var enumeration = PublishModuleTypes.NA;
        // Equals is called on the member name, not on value, so a null value simply matches
        // nothing and the method returns NA rather than throwing.
        if (PublishModuleTypes.AutoCadDwg.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadDwg;
        }
        else if (PublishModuleTypes.AutoCadPdf.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadPdf;
        }
        else if (PublishModuleTypes.AutoCadRaster.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadRaster;
        }
        else if (PublishModuleTypes.CopyNativeFiles.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.CopyNativeFiles;
        }
        else if (PublishModuleTypes.Eplan.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.Eplan;
        }
        else if (PublishModuleTypes.InventorDrawingToAutoCad.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorDrawingToAutoCad;
        }
        else if (PublishModuleTypes.InventorDxf.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorDxf;
        }
        else if (PublishModuleTypes.InventorPdf.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorPdf;
        }
        else if (PublishModuleTypes.InventorRaster.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorRaster;
        }
        else if (PublishModuleTypes.InventorSat.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorSat;
        }
        else if (PublishModuleTypes.InventorStep.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorStep;
        }
        else if (PublishModuleTypes.InventorGeo.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorGeo;
        }
        else if (PublishModuleTypes.InventorStl.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorStl;
        }
        else if (PublishModuleTypes.InventorJt.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorJt;
        }
        else if (PublishModuleTypes.InventorBom.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorBom;
        }
        else if (PublishModuleTypes.OfficePdf.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.OfficePdf;
        }
        else if (PublishModuleTypes.PublishingThumbnail.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.PublishingThumbnail;
        }
        else if (PublishModuleTypes.PublishingVisualization.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.PublishingVisualization;
        }
        else if (PublishModuleTypes.UpdateVisualization.ToString().Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.UpdateVisualization;
        }

        return enumeration;
    }

    /// <summary>
    /// Inverse of GetDescription for the modules it lists. Each branch rebuilds that member's
    /// description and compares it with value ignoring case, e.g. "office pdf" gives OfficePdf.
    /// Text that matches no branch returns NA. That includes a member name such as "OfficePdf", and
    /// null, since Equals is called on the description string.
    /// </summary>
    public static PublishModuleTypes ToPublishingModuleTypeByDescription(this string value)
    {
        var enumeration = PublishModuleTypes.NA;
        // Names and descriptions are looked up again on every branch, so a match on the last
        // branch, UpdateVisualization, costs one GetDescription call per tested member.
        if (PublishModuleTypes.AutoCadDwg.GetDescription()
                .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadDwg;
        }
        else if (PublishModuleTypes.AutoCadPdf.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadPdf;
        }
        else if (PublishModuleTypes.AutoCadRaster.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.AutoCadRaster;
        }
        else if (PublishModuleTypes.CopyNativeFiles.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.CopyNativeFiles;
        }
        else if (PublishModuleTypes.Eplan.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.Eplan;
        }
        else if (PublishModuleTypes.InventorDrawingToAutoCad.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorDrawingToAutoCad;
        }
        else if (PublishModuleTypes.InventorDxf.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorDxf;
        }
        else if (PublishModuleTypes.InventorPdf.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorPdf;
        }
        else if (PublishModuleTypes.InventorRaster.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorRaster;
        }
        else if (PublishModuleTypes.InventorSat.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorSat;
        }
        else if (PublishModuleTypes.InventorStep.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorStep;
        }
        else if (PublishModuleTypes.InventorGeo.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorGeo;
        }
        else if (PublishModuleTypes.InventorStl.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorStl;
        }
        else if (PublishModuleTypes.InventorJt.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorJt;
        }
        else if (PublishModuleTypes.InventorBom.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.InventorBom;
        }
        else if (PublishModuleTypes.OfficePdf.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.OfficePdf;
        }
        else if (PublishModuleTypes.PublishingThumbnail.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.PublishingThumbnail;
        }
        else if (PublishModuleTypes.PublishingVisualization.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.PublishingVisualization;
        }
        else if (PublishModuleTypes.UpdateVisualization.GetDescription()
                     .Equals(value, StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishModuleTypes.UpdateVisualization;
        }

        return enumeration;
    }

    #endregion

    #region PublishToVaultFilesAttachmentsTypes

    /// <summary>
    /// Maps each file attachment mode to its label. Five labels come from resource strings, while
    /// HiddenAttachment uses a fixed literal that ToPublishToVaultFilesAttachmentsTypes matches
    /// against.
    /// </summary>
    public static string GetDescription(this PublishToVaultFilesAttachmentsTypes value)
    {
        switch (value)
        {
            // The text for this and the next four cases is whatever the resource strings hold, so
            // the parser below accepts exactly those texts.
            case PublishToVaultFilesAttachmentsTypes.DoNotAttached:
                return VPC.DontAttachCheckInAsAStandardFile;
            case PublishToVaultFilesAttachmentsTypes.HiddenFile:
                return VPC.CheckInAsHiddenFile;
            case PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment:
                return VPC.CheckInAFileAsAVisualizationAttachment;
            case PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment:
                return VPC.CheckInAFileAsAHiddenVisualizationAttachment;
            case PublishToVaultFilesAttachmentsTypes.StandardAttachment:
                return VPC.CheckInFileAsStandardFileAttachment;
            case PublishToVaultFilesAttachmentsTypes.HiddenAttachment:
                return "Hidden file as Attachment";
        }

        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses a file attachment label. Unlike the module parsers, Equals is called on value, so
    /// value must not be null or a NullReferenceException is thrown. Branches run in order, so if
    /// two descriptions ever compared equal ignoring case, the earlier member would win.
    /// </summary>
    public static PublishToVaultFilesAttachmentsTypes ToPublishToVaultFilesAttachmentsTypes(this string value)
    {
        // DoNotAttached is both the default and the result for its own description, which has no
        // branch; its label and any unknown text both end here.
        var enumeration = PublishToVaultFilesAttachmentsTypes.DoNotAttached;
        if (value.Equals(PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment.GetDescription(),
                         StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment;
        }
        else if (value.Equals(PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment;
        }
        else if (value.Equals(PublishToVaultFilesAttachmentsTypes.HiddenFile.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultFilesAttachmentsTypes.HiddenFile;
        }
        else if (value.Equals(PublishToVaultFilesAttachmentsTypes.StandardAttachment.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultFilesAttachmentsTypes.StandardAttachment;
        }
        else if (value.Equals(PublishToVaultFilesAttachmentsTypes.HiddenAttachment.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultFilesAttachmentsTypes.HiddenAttachment;
        }

        return enumeration;
    }

    #endregion

    #region PublishToVaultItemAttachmentsTypes

    /// <summary>
    /// Labels for item attachment modes, each taken from a resource string;
    /// ToPublishToVaultItemAttachmentsTypes compares against these same strings.
    /// </summary>
    public static string GetDescription(this PublishToVaultItemAttachmentsTypes value)
    {
        switch (value)
        {
            case PublishToVaultItemAttachmentsTypes.DoNotAttached:
                return VPC.DontAttach;
            case PublishToVaultItemAttachmentsTypes.Secondary:
                return VPC.Secondary;
            case PublishToVaultItemAttachmentsTypes.Tertiary:
                return VPC.Tertiary;
            case PublishToVaultItemAttachmentsTypes.Attachment:
                return VPC.Attachment;
        }

        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses an item attachment label, ignoring case; value must not be null because Equals is
    /// called on it. Only Secondary, Tertiary and Attachment are tested, so the DoNotAttached label
    /// and any unrecognised text both give DoNotAttached.
    /// </summary>
    public static PublishToVaultItemAttachmentsTypes ToPublishToVaultItemAttachmentsTypes(this string value)
    {
        var enumeration = PublishToVaultItemAttachmentsTypes.DoNotAttached;
        if (value.Equals(PublishToVaultItemAttachmentsTypes.Secondary.GetDescription(),
                         StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultItemAttachmentsTypes.Secondary;
        }
        else if (value.Equals(PublishToVaultItemAttachmentsTypes.Tertiary.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultItemAttachmentsTypes.Tertiary;
        }
        else if (value.Equals(PublishToVaultItemAttachmentsTypes.Attachment.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = PublishToVaultItemAttachmentsTypes.Attachment;
        }

        return enumeration;
    }

    #endregion

    #region InventorRasterNamingTypes

    /// <summary>
    /// NA, ByResolution and the two sheet modes each map to a resource string. The sheet modes
    /// reuse the NumberOfSheet and NameOfSheet resources that InventorDrawingSheetNamingTypes also
    /// uses, so one label parses into the matching member of either enum.
    /// </summary>
    public static string GetDescription(this InventorRasterNamingTypes value)
    {
        switch (value)
        {
            case InventorRasterNamingTypes.NA:
                return VPC.NotAType;
            case InventorRasterNamingTypes.ByResolution:
                return VPC.ResolutionOfRaster;
            case InventorRasterNamingTypes.ByNumberOfSheet:
                return VPC.NumberOfSheet;
            case InventorRasterNamingTypes.ByNameOfSheet:
                return VPC.NameOfSheet;
        }

        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses a raster naming label, ignoring case; value must not be null since Equals is called
    /// on it.
    /// </summary>
    public static InventorRasterNamingTypes ToInventorRasterNamingTypes(this string value)
    {
        // ByResolution is the fallback, so the resolution label, the NA label and any unknown text
        // all parse to ByResolution. This method never returns NA.
        var enumeration = InventorRasterNamingTypes.ByResolution;
        // ByNameOfSheet is tested before ByNumberOfSheet; the order decides the result only if the
        // two resource strings compared equal ignoring case.
        if (value.Equals(InventorRasterNamingTypes.ByNameOfSheet.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = InventorRasterNamingTypes.ByNameOfSheet;
        }
        else if (value.Equals(InventorRasterNamingTypes.ByNumberOfSheet.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = InventorRasterNamingTypes.ByNumberOfSheet;
        }

        return enumeration;
    }

    #endregion

    #region DrawingNamingTypes

    /// <summary>
    /// Covers NA and the two sheet modes, with the same sheet resource strings as the raster naming
    /// switch above.
    /// </summary>
    public static string GetDescription(this InventorDrawingSheetNamingTypes value)
    {
        switch (value)
        {
            case InventorDrawingSheetNamingTypes.NA:
                return VPC.NotAType;
            case InventorDrawingSheetNamingTypes.ByNumberOfSheet:
                return VPC.NumberOfSheet;
            case InventorDrawingSheetNamingTypes.ByNameOfSheet:
                return VPC.NameOfSheet;
        }

        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses a drawing sheet naming label, ignoring case; value must not be null because Equals is
    /// called on it.
    /// </summary>
    public static InventorDrawingSheetNamingTypes ToInventorDrawingSheetNamingTypes(this string value)
    {
        // Unlike the raster parser, the fallback here is NA. Unknown text and the NA label itself
        // give NA rather than a sheet mode.
        var enumeration = InventorDrawingSheetNamingTypes.NA;
        if (value.Equals(InventorDrawingSheetNamingTypes.ByNameOfSheet.GetDescription(),
                         StringComparison.OrdinalIgnoreCase))
        {
            enumeration = InventorDrawingSheetNamingTypes.ByNameOfSheet;
        }
        else if (value.Equals(InventorDrawingSheetNamingTypes.ByNumberOfSheet.GetDescription(),
                              StringComparison.OrdinalIgnoreCase))
        {
            enumeration = InventorDrawingSheetNamingTypes.ByNumberOfSheet;
        }

        return enumeration;
    }

    #endregion

    #region NamingTypes

    /// <summary>
    /// Internal to this assembly. Maps each naming source to a resource string label, and
    /// ToNamingTypesEnum compares against these labels.
    /// </summary>
    internal static string GetDescription(this NamingTypes value)
    {
        switch (value)
        {
            case NamingTypes.ByCustomNaming:
                return VPC.FreeText;
            case NamingTypes.ByNumberingScheme:
                return VPC.VaultNumberingScheme;
            case NamingTypes.ByVaultProperty:
                return VPC.VaultProperty;
            case NamingTypes.ByEntityPropInstance:
                return VPC.VaultEntity;
            case NamingTypes.ByInventorRaster:
                return VPC.InventorRaster;
            case NamingTypes.ByEplan:
                return VPC.Eplan;
            case NamingTypes.ByInventorDrawingSheet:
                return VPC.InventorDrawingSheet;
        }

        throw new ArgumentOutOfRangeException(nameof(value), value, null);
    }

    /// <summary>
    /// Parses a naming source label, ignoring case; value must not be null. The chain tests six of
    /// the seven members and has no branch for ByCustomNaming. ByCustomNaming is the fallback
    /// instead, so its free-text label and anything unrecognised both end up there.
    /// </summary>
    internal static NamingTypes ToNamingTypesEnum(this string value)
    {
        var enumeration = NamingTypes.ByCustomNaming;
        // For example, input equal to the VaultNumberingScheme resource in any casing matches this
        // first branch and gives ByNumberingScheme.
        if (value.Equals(NamingTypes.ByNumberingScheme.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByNumberingScheme;
        }
        else if (value.Equals(NamingTypes.ByVaultProperty.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByVaultProperty;
        }
        else if (value.Equals(NamingTypes.ByEntityPropInstance.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByEntityPropInstance;
        }
        else if (value.Equals(NamingTypes.ByInventorRaster.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByInventorRaster;
        }
        else if (value.Equals(NamingTypes.ByInventorDrawingSheet.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByInventorDrawingSheet;
        }
        else if (value.Equals(NamingTypes.ByEplan.GetDescription(), StringComparison.OrdinalIgnoreCase))
        {
            enumeration = NamingTypes.ByEplan;
        }

        return enumeration;
    }

    #endregion
}

#endregion
