/*
 * Converts between the publisher's enum values and strings: job names from PublisherJobNames,
 * display descriptions from Resources, and fixed file extensions and unit abbreviations. Each
 * GetDescription switch maps a value to a resource string. Each matching To... parser compares its
 * input case-insensitively against GetDescription of the candidate values, so both directions read
 * the same resource text, and changing that text changes which strings parse. Most parsers fall
 * back to a default member on unknown input, while ToEplanPublishingFiles throws. ToJobTypeEnum
 * and JobTypeToString pair job names with PublishingJobTypes in both directions.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.ADC.Common4VLT.VaultPublisher;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
#pragma warning disable CA1416

namespace Ixsato.VaultPublisherConfiguration
{
   public static partial class Extensions
   {
      /// <summary>
      /// Maps a job name to its PublishingJobTypes member by testing each PublisherJobNames
      /// constant in turn, ignoring case, and taking the first match. Unknown names give NA rather
      /// than an exception. A null jobName throws a NullReferenceException at Trim, because an
      /// extension method receives the null reference.
      /// </summary>
      public static PublishingJobTypes ToJobTypeEnum(this string jobName)
      {
         var jobTypes = PublishingJobTypes.NA;

         // Trimming lets " Publish " match the Publish constant. Only leading and trailing
         // whitespace is removed. None of the other parsers in this class trim their input.
         jobName = jobName.Trim();

         // OrdinalIgnoreCase compares characters without culture rules, so "PUBLISH" and "publish"
         // both match a constant spelled "Publish".
         if(jobName.Equals(PublisherJobNames.Publish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.PublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.AutoCadDwgPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.AutoCadDwgPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.AutoCadPdfPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.AutoCadPdfPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.AutoCadRasterPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.AutoCadRasterPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventoDrawingToAutoCadDwgPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorDrawingToAutoCadPublishPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorDxfPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorDxfPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.InventorPdfPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorPdfPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorRasterPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorRasterJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorSatPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorSatPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorStepPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorStepPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorGeoPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorGeoPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorStlPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorStlPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorJtPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorJtPublishJob;
         }
         else if (jobName.Equals(PublisherJobNames.InventorBomPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.InventorBomPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.Inventor3dPdfPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.Inventor3dPdfPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.OfficePdfPublish, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.OfficePdfPublishJob;
         }
         else if(jobName.Equals(PublisherJobNames.CopyNativeFile, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.CopyNativeFilesJob;
         }
         else if(jobName.Equals(PublisherJobNames.PublishVisualization, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.PublishVisualizationJob;
         }
         else if (jobName.Equals(PublisherJobNames.PublishThumbnail, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.PublishThumbnailJob;
         }
         else if (jobName.Equals(PublisherJobNames.PublishEplan, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.PublishEplanJob;
         }
         else if(jobName.Equals(PublisherJobNames.UpdateVisualization, StringComparison.OrdinalIgnoreCase))
         {
            jobTypes = PublishingJobTypes.UpdateVisualization;
         }

         // Stays NA when no branch matched, which includes an empty or whitespace-only name.
         return jobTypes;
      }

      /// <summary>
      /// Reverse of ToJobTypeEnum. A round trip returns the canonical constant rather than the
      /// caller's text, so " publish " becomes PublishJob and then PublisherJobNames.Publish. NA
      /// and any value without a case fall through the switch and return string.Empty instead of
      /// throwing.
      /// </summary>
      public static string JobTypeToString(this PublishingJobTypes jobType)
      {
         // string.Empty is the result for every job type not listed in the switch below.
         var name = string.Empty;

         switch (jobType)
         {
            case PublishingJobTypes.PublishJob:
               name = PublisherJobNames.Publish;
               break;
            case PublishingJobTypes.AutoCadPdfPublishJob:
               name = PublisherJobNames.AutoCadPdfPublish;
               break;
            case PublishingJobTypes.AutoCadDwgPublishJob:
               name = PublisherJobNames.AutoCadDwgPublish;
               break;
            case PublishingJobTypes.AutoCadRasterPublishJob:
               name = PublisherJobNames.AutoCadRasterPublish;
               break;
            case PublishingJobTypes.OfficePdfPublishJob:
               name = PublisherJobNames.OfficePdfPublish;
               break;
            case PublishingJobTypes.InventorPdfPublishJob:
               name = PublisherJobNames.InventorPdfPublish;
               break;
            case PublishingJobTypes.InventorStepPublishJob:
               name = PublisherJobNames.InventorStepPublish;
               break;
            case PublishingJobTypes.InventorSatPublishJob:
               name = PublisherJobNames.InventorSatPublish;
               break;
            case PublishingJobTypes.InventorStlPublishJob:
               name = PublisherJobNames.InventorStlPublish;
               break;
            case PublishingJobTypes.InventorJtPublishJob:
               name = PublisherJobNames.InventorJtPublish;
               break;
            case PublishingJobTypes.InventorBomPublishJob:
               name = PublisherJobNames.InventorBomPublish;
               break;
            case PublishingJobTypes.InventorDxfPublishJob:
               name = PublisherJobNames.InventorDxfPublish;
               break;
            case PublishingJobTypes.InventorDrawingToAutoCadPublishPublishJob:
               name = PublisherJobNames.InventoDrawingToAutoCadDwgPublish;
               break;
            case PublishingJobTypes.InventorRasterJob:
               name = PublisherJobNames.InventorRasterPublish;
               break;
            case PublishingJobTypes.InventorGeoPublishJob:
               name = PublisherJobNames.InventorGeoPublish;
               break;
            case PublishingJobTypes.Inventor3dPdfPublishJob:
               name = PublisherJobNames.Inventor3dPdfPublish;
               break;
            case PublishingJobTypes.CopyNativeFilesJob:
               name = PublisherJobNames.CopyNativeFile;
               break;
            case PublishingJobTypes.UpdateVisualization:
               name = PublisherJobNames.UpdateVisualization;
               break;
            case PublishingJobTypes.PublishEplanJob:
               name = PublisherJobNames.PublishEplan;
               break;
            case PublishingJobTypes.PublishVisualizationJob:
               name = PublisherJobNames.PublishVisualization;
               break;
            case PublishingJobTypes.PublishThumbnailJob:
               name = PublisherJobNames.PublishThumbnail;
               break;
         }

         return name;
      }

      /// <summary>
      /// Returns the resource text shown for an Eplan output file type. Any value outside Pdf, Zw1
      /// and Zip, such as a cast integer, throws ArgumentOutOfRangeException with the offending
      /// value attached.
      /// </summary>
      public static string GetDescription(this EplanPublishingFiles value)
      {
         string result;

         switch (value)
         {
            case EplanPublishingFiles.Pdf:
               // The text comes from the generated Resources class, so it follows that class's
               // resource lookup rather than being a fixed literal.
               result = Resources.PdfFile;
               break;

            case EplanPublishingFiles.Zw1:
               result = Resources.Zw1File;
               break;
            case EplanPublishingFiles.Zip:
               result = Resources.ZipFile;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return result;
      }

      /// <summary>
      /// Unlike GetDescription, returns fixed lowercase extensions with a leading dot, independent
      /// of resource text, so the result can be appended directly to a file name. Undefined values
      /// throw ArgumentOutOfRangeException.
      /// </summary>
      internal static string GetFileExtension(this EplanPublishingFiles publishingFile)
      {
         string result;

         switch (publishingFile)
         {
            case EplanPublishingFiles.Pdf:
               result = ".pdf";
               break;
            case EplanPublishingFiles.Zw1:
               result = ".zw1";
               break;
            case EplanPublishingFiles.Zip:
               result = ".zip";
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(publishingFile), publishingFile, null);
         }

         return result;
      }
      /// <summary>
      /// Recognises only the Pdf and Zw1 descriptions. Any other string, including the text
      /// GetDescription returns for Zip, throws InvalidEnumArgumentException instead of falling
      /// back to a default. The input is not trimmed, and a null value throws at Equals.
      /// </summary>
      public static EplanPublishingFiles ToEplanPublishingFiles(this string value)
      {
         if (value.Equals(EplanPublishingFiles.Pdf.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            return EplanPublishingFiles.Pdf;
         }
         else if (value.Equals(EplanPublishingFiles.Zw1.GetDescription(),
                  StringComparison.OrdinalIgnoreCase))
         {
            return EplanPublishingFiles.Zw1;
         }

         // The message is built from a resource format string with the rejected value inserted, so
         // the caller sees which text failed.
         throw new InvalidEnumArgumentException(string.Format(Resources.TheValueIsNotSupportedTypeOfPublishingFileForEplan, value));
      }

      /// <summary>
      /// Description text for the Eplan naming choices. NA has its own text (NotAssign), so it can
      /// be listed alongside the real choices. Undefined values throw.
      /// </summary>
      public static string GetDescription(this EplanNamingTypes value)
      {
         var result = string.Empty;

         switch (value)
         {
            case EplanNamingTypes.NA:
               result = Resources.NotAssign;
               break;
            case EplanNamingTypes.RevisionByPdfFile:
               result = Resources.RevisionByPdfFile;
               break;
            case EplanNamingTypes.RevisionByZw1File:
               result = Resources.RevisionByZw1File;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return result;
      }

      /// <summary>
      /// Starts from NA and overrides it only when the input equals one of the two revision
      /// descriptions. The NA description is never compared, so passing it, an empty string or
      /// unknown text all yield NA.
      /// </summary>
      public static EplanNamingTypes ToEplanNamingTypes(this string value)
      {
         var type = EplanNamingTypes.NA;

         if (value.Equals(EplanNamingTypes.RevisionByPdfFile.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = EplanNamingTypes.RevisionByPdfFile;
         }
         else if (value.Equals(EplanNamingTypes.RevisionByZw1File.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = EplanNamingTypes.RevisionByZw1File;
         }

         return type;
      }

      /// <summary>
      /// Description text for publishing direction. NA maps to the shared NotAType resource, which
      /// the watermark, location, file-location, unit and picture-adjust descriptions also use.
      /// </summary>
      public static string GetDescription(this PublishingTargetTypes value)
      {
         var type = string.Empty;

         switch (value)
         {
            case PublishingTargetTypes.NA:
               type = Resources.NotAType;
               break;
            case PublishingTargetTypes.PublishingOutFromVault:
               type = Resources.PublishingOutFromVault;
               break;
            case PublishingTargetTypes.PublishingIntoVault:
               type = Resources.PublishingIntoVault;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Parses the localized description produced by GetDescription above. Anything else,
      /// including the enum identifier itself, returns NA. Compare
      /// ToPublishingTargetTypeByStringEnumeration, which matches identifiers instead.
      /// </summary>
      public static PublishingTargetTypes ToPublishingTargetTypeByDescription(this string value)
      {
         var type = PublishingTargetTypes.NA;

         if (value.Equals(PublishingTargetTypes.PublishingOutFromVault.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = PublishingTargetTypes.PublishingOutFromVault;
         }
         else if (value.Equals(PublishingTargetTypes.PublishingIntoVault.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = PublishingTargetTypes.PublishingIntoVault;
         }

         return type;
      }

      /// <summary>
      /// Matches the enum member name from ToString rather than resource text, so
      /// "publishingintovault" in any casing maps to PublishingIntoVault whatever the descriptions
      /// say. A description string here returns NA.
      /// </summary>
      public static PublishingTargetTypes ToPublishingTargetTypeByStringEnumeration(this string value)
      {
         var type = PublishingTargetTypes.NA;

         if (value.Equals(PublishingTargetTypes.PublishingOutFromVault.ToString(), StringComparison.OrdinalIgnoreCase))
         {
            type = PublishingTargetTypes.PublishingOutFromVault;
         }
         else if (value.Equals(PublishingTargetTypes.PublishingIntoVault.ToString(), StringComparison.OrdinalIgnoreCase))
         {
            type = PublishingTargetTypes.PublishingIntoVault;
         }

         return type;
      }

      /// <summary>
      /// Only two members are handled and there is no NA case. Any other value, for example a cast
      /// integer, throws ArgumentOutOfRangeException.
      /// </summary>
      public static string GetDescription(this PackAndGoPackageTypes value)
      {
         var type = string.Empty;

         switch (value)
         {
            case PackAndGoPackageTypes.UncompressedPackage:
               type = Resources.UncompressedPackage;
               break;
            case PackAndGoPackageTypes.ZipPackage:
               type = Resources.CompressedZipPackage;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Defaults to UncompressedPackage, so any string other than the ZipPackage description gives
      /// the uncompressed choice. That includes empty input, unknown text and the uncompressed
      /// description itself.
      /// </summary>
      public static PackAndGoPackageTypes ToPackAndGoPackageTypes(this string value)
      {
         var type = PackAndGoPackageTypes.UncompressedPackage;

         // This is the only comparison the method makes. No value is ever parsed as anything but
         // the two package types.
         if (value.Equals(PackAndGoPackageTypes.ZipPackage.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = PackAndGoPackageTypes.ZipPackage;
         }

         return type;
      }

      /// <summary>
      /// Watermark kind descriptions, with NA given the shared NotAType text. Undefined values
      /// throw.
      /// </summary>
      public static string GetDescription(this WatermarkTypes value)
      {
         var type = string.Empty;

         switch (value)
         {
            case WatermarkTypes.NA:
               type = Resources.NotAType;
               break;
            case WatermarkTypes.Text:
               type = Resources.Text;
               break;
            case WatermarkTypes.Picture:
               type = Resources.Picture;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Text or Picture descriptions select those members. All other input, including the NotAType
      /// text, returns NA.
      /// </summary>
      public static WatermarkTypes ToWatermarkTypes(this string value)
      {
         var type = WatermarkTypes.NA;

         if (value.Equals(WatermarkTypes.Text.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkTypes.Text;
         }
         else if (value.Equals(WatermarkTypes.Picture.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkTypes.Picture;
         }

         return type;
      }

      /// <summary>
      /// Description for each watermark placement, with NA mapped to NotAType. Undefined values
      /// throw.
      /// </summary>
      public static string GetDescription(this WatermarkLocationTypes value)
      {
         var type = string.Empty;

         switch (value)
         {
            case WatermarkLocationTypes.NA:
               type = Resources.NotAType;
               break;
            case WatermarkLocationTypes.Horizontal:
               type = Resources.Horizontal;
               break;
            case WatermarkLocationTypes.Vertical:
               type = Resources.Vertical;
               break;
            case WatermarkLocationTypes.Diagonal:
               type = Resources.Diagonal;
               break;
            case WatermarkLocationTypes.SpecificLocation:
               type = Resources.SpecificLocation;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Tests Diagonal first, unlike the switch order above. Order only matters if two
      /// descriptions share the same text ignoring case, in which case the earlier branch wins.
      /// Unmatched input returns NA.
      /// </summary>
      public static WatermarkLocationTypes ToWatermarkLocationTypes(this string value)
      {
         var type = WatermarkLocationTypes.NA;

         if (value.Equals(WatermarkLocationTypes.Diagonal.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkLocationTypes.Diagonal;
         }
         else if (value.Equals(WatermarkLocationTypes.Horizontal.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkLocationTypes.Horizontal;
         }
         else if (value.Equals(WatermarkLocationTypes.Vertical.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkLocationTypes.Vertical;
         }
         else if (value.Equals(WatermarkLocationTypes.SpecificLocation.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = WatermarkLocationTypes.SpecificLocation;
         }

         return type;
      }

      /// <summary>
      /// Describes where a file is taken from, local machine or vault, with NA mapped to NotAType.
      /// Undefined values throw.
      /// </summary>
      public static string GetDescription(this FileLocations value)
      {
         var type = string.Empty;

         switch (value)
         {
            case FileLocations.NA:
               type = Resources.NotAType;
               break;
            case FileLocations.Local:
               type = Resources.FileOnLocalMachine;
               break;
            case FileLocations.Vault:
               type = Resources.FileInVault;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Returns Local or Vault when the input matches their descriptions. Otherwise returns NA.
      /// </summary>
      public static FileLocations ToFileLocations(this string value)
      {
         var type = FileLocations.NA;

         if (value.Equals(FileLocations.Local.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = FileLocations.Local;
         }
         else if (value.Equals(FileLocations.Vault.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = FileLocations.Vault;
         }

         return type;
      }


      /// <summary>
      /// Description text for the measuring units, with NA mapped to NotAType. Undefined values
      /// throw.
      /// </summary>
      public static string GetDescription(this MeasuringUnits value)
      {
         var type = string.Empty;

         switch (value)
         {
            case MeasuringUnits.NA:
               type = Resources.NotAType;
               break;
            case MeasuringUnits.Millimeters:
               type = Resources.Millimeters;
               break;
            case MeasuringUnits.Inches:
               type = Resources.Inches;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Millimeters or Inches by description. Any other string returns NA, which GetUnitShortcut
      /// below will reject, so callers that need an abbreviation must handle NA first.
      /// </summary>
      public static MeasuringUnits ToMeasuringUnits(this string value)
      {
         var type = MeasuringUnits.NA;

         if (value.Equals(MeasuringUnits.Millimeters.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = MeasuringUnits.Millimeters;
         }
         else if (value.Equals(MeasuringUnits.Inches.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = MeasuringUnits.Inches;
         }

         return type;
      }

      /// <summary>
      /// Returns a fixed abbreviation that is the same whatever the resource text: Millimeters
      /// gives "mm" and Inches gives "in".
      /// </summary>
      public static string GetUnitShortcut(this MeasuringUnits value)
      {
         string shortcutUnit;
         switch (value)
         {
            case MeasuringUnits.Millimeters:
               shortcutUnit = "mm";
               break;
            case MeasuringUnits.Inches:
               shortcutUnit = "in";
               break;
            // NA shares the default branch, so it throws ArgumentOutOfRangeException just like an
            // undefined value. Unlike GetDescription, there is no text for NA here.
            case MeasuringUnits.NA:
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return shortcutUnit;
      }

      /// <summary>
      /// Description text for the picture-adjust direction, with NA mapped to NotAType. Undefined
      /// values throw.
      /// </summary>
      public static string GetDescription(this AdjustPictureTypes value)
      {
         var type = string.Empty;

         switch (value)
         {
            case AdjustPictureTypes.NA:
               type = Resources.NotAType;
               break;
            case AdjustPictureTypes.AdjustHorizontally:
               type = Resources.AdjustHorizontally;
               break;
            case AdjustPictureTypes.AdjustVertically:
               type = Resources.AdjustVertically;
               break;

            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// AdjustHorizontally or AdjustVertically by description. Any other input returns NA.
      /// </summary>
      public static AdjustPictureTypes ToAdjustPictureTypes(this string value)
      {
         var type = AdjustPictureTypes.NA;

         if (value.Equals(AdjustPictureTypes.AdjustHorizontally.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = AdjustPictureTypes.AdjustHorizontally;
         }
         else if (value.Equals(AdjustPictureTypes.AdjustVertically.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = AdjustPictureTypes.AdjustVertically;
         }

         return type;
      }

      /// <summary>
      /// Association depth descriptions. This enum has no NA case, so each defined member has its
      /// own text and anything else throws.
      /// </summary>
      public static string GetDescription(this AssociationLevels value)
      {
         string type;

         switch (value)
         {
            case AssociationLevels.NoAssociations:
               type = Resources.NoAssociations;
               break;
            case AssociationLevels.OneLevel:
               type = Resources.OneLevel;
               break;
            case AssociationLevels.AllLevels:
               type = Resources.AllLevels;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }

      /// <summary>
      /// Falls back to NoAssociations rather than an error, so empty or unknown text means no
      /// associations are followed. The NoAssociations description itself is not tested; it reaches
      /// the same result by falling through.
      /// </summary>
      public static AssociationLevels ToAssociationsLevels(this string value)
      {
         var type = AssociationLevels.NoAssociations;

         if (value.Equals(AssociationLevels.OneLevel.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = AssociationLevels.OneLevel;
         }
         else if (value.Equals(AssociationLevels.AllLevels.GetDescription(), StringComparison.OrdinalIgnoreCase))
         {
            type = AssociationLevels.AllLevels;
         }

         return type;
      }

      /// <summary>
      /// True only for AllLevels. Both OneLevel and NoAssociations give false, so this does not
      /// tell whether any associations are followed.
      /// </summary>
      public static bool AssociationsLevelsValueIsAllLevels(this AssociationLevels value)
      {
         var isAllLevels = false;

         if (value == AssociationLevels.AllLevels)
         {
            isAllLevels = true;
         }

         return isAllLevels;
      }

      /// <summary>
      /// Describes which file identifier is meant, iteration or master. This enum has no parser in
      /// this class. Values other than the two listed throw ArgumentOutOfRangeException.
      /// </summary>
      public static string GetDescription(this FileIdTypes value)
      {
         string type;

         switch (value)
         {
            case FileIdTypes.IterationId:
               type = Resources.IterationId;
               break;
            case FileIdTypes.MasterId:
               type = Resources.MasterId;
               break;
            default:
               throw new ArgumentOutOfRangeException(nameof(value), value, null);
         }

         return type;
      }
   }
}
#pragma warning restore CA1416
