/*
 * Copies settings objects whose type names start with Serializable into the matching runtime
 * configuration objects, one property at a time. ToCustomProcessesSettings sorts custom
 * applications and jobs into pre-process, application-process and post-process buckets, and
 * converts paper formats and watermarks, using vpcCore only to resolve font and color names.
 * ToBaseSpecificConfig picks a per-module helper from the PublishingModule enum, and that helper
 * downcasts the input with `as` before copying its fields. Every method catches any exception and
 * throws a new plain Exception whose message chains a prefix or resource text with the inner
 * message, so errors from nested conversions build up one readable message.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Windows.Forms;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {
        /// <summary>
        /// Builds a fresh CustomProcessSettingConfiguration and fills its PreProcess,
        /// ApplicationProcess, PostProcess and Watermarks parts from c. The result relies on the
        /// constructor having already created those nested collections, because items are only
        /// added to them here and never assigned. vpcCore is passed on to text watermark conversion
        /// and is not used anywhere else in this method.
        /// </summary>
        private static CustomProcessSettingConfiguration ToCustomProcessesSettings(this SerializableCustomProcessItem c, PublisherConfigurationCore vpcCore)
        {
            var retval = new CustomProcessSettingConfiguration();
            try
            {
                // A null input gives back the newly constructed, unfilled settings object rather
                // than null, so callers get an instance on every path that does not throw.
                if (c == null)
                    return retval;

                // Each serialized application becomes a new CustomApplicationConfiguration with
                // its fields copied as stored. The null-conditional call skips the step when the
                // list itself is null, but it does not skip null entries inside the list.
                c.CustomApplications?.ForEach(sca =>
                {
                    var customApplicationConfiguration = new CustomApplicationConfiguration()
                    {
                        Id = sca.Id,
                        ProcessType = sca.ProcessType,
                        Enable = sca.Enable,
                        ApplicationPath = sca.ApplicationPath,
                        Parameters = sca.Parameters,
                        CustomProcessEventType = sca.CustomProcessEventType
                    };

                    // A default event type is filled in only when the stored value is None, so an
                    // explicit event type always wins. Example: a PostProcessApplication stored
                    // with None becomes AfterCopiedToTargetFolder, while a PreProcessApplication
                    // stored with None keeps None, because every other process type falls through
                    // to the empty branch.
                    if (customApplicationConfiguration.CustomProcessEventType == CustomProcessEventTypes.None)
                    {
                        switch (sca.ProcessType)
                        {
                            case CustomProcessTypes.PostProcessApplication:
                                customApplicationConfiguration.CustomProcessEventType = CustomProcessEventTypes.AfterCopiedToTargetFolder;
                                break;
                            case CustomProcessTypes.NA:
                            case CustomProcessTypes.PreProcessApplication:
                            case CustomProcessTypes.ApplicationProcess:
                            case CustomProcessTypes.TaskProcess:
                            case CustomProcessTypes.AfterPublishingProcess:
                            case CustomProcessTypes.BeforePublishingProcess:
                            case CustomProcessTypes.UserInteractiveProcess:
                            case CustomProcessTypes.PreProcessJob:
                            case CustomProcessTypes.PostProcessJob:
                            default:
                                break;
                        }
                    }

                    // Routing is by ProcessType. Only the three application types reach a bucket;
                    // an item with any other type, job types included, is built and then
                    // discarded, so it does not appear in the result.
                    switch (sca.ProcessType)
                    {
                        case CustomProcessTypes.PreProcessApplication:
                            retval.PreProcess.CustomApplications.Add(customApplicationConfiguration);
                            break;

                        case CustomProcessTypes.ApplicationProcess:
                            retval.ApplicationProcess.CustomApplications.Add(customApplicationConfiguration);
                            break;

                        case CustomProcessTypes.PostProcessApplication:
                            retval.PostProcess.CustomApplications.Add(customApplicationConfiguration);
                            break;

                        case CustomProcessTypes.NA:
                        case CustomProcessTypes.TaskProcess:
                        case CustomProcessTypes.AfterPublishingProcess:
                        case CustomProcessTypes.BeforePublishingProcess:
                        case CustomProcessTypes.UserInteractiveProcess:
                        case CustomProcessTypes.PreProcessJob:
                        case CustomProcessTypes.PostProcessJob:
                        default:
                            break;
                    }
                });

                // Custom jobs are converted into TrainJobItem objects. The null-conditional call
                // skips the step when there is no job list.
                c.CustomJobs?.ForEach(stj => 
                {
                    var tj = new TrainJobItem() 
                    { 
                        Id = stj.Id,
                        Enable = stj.Enable,
                        ContinueWithTargetEntity = stj.ContinueWithTargetEntity,
                        Priority = stj.Priority,
                        Name = stj.Name
                    };

                    // Parameters are copied in their stored order into the job's existing
                    // Parameters collection. A null parameter list leaves that collection as the
                    // TrainJobItem constructor created it.
                    stj.Parameters?.ForEach(stjp => 
                    {
                        var tjp = new TrainJobParam(stjp.Name, stjp.Description, stjp.Value, stjp.BaseParameter);
                        tj.Parameters.Add(tjp);
                    });

                    // Only PreProcessJob and PostProcessJob are kept. Unlike applications, jobs
                    // have no ApplicationProcess route, so a job of any other type is dropped.
                    switch (stj.ProcessType)
                    {
                        case CustomProcessTypes.PreProcessJob:
                            retval.PreProcess.CustomJobs.Add(tj);
                            break;

                        case CustomProcessTypes.PostProcessJob:
                            retval.PostProcess.CustomJobs.Add(tj);
                            break;

                        case CustomProcessTypes.NA:
                        case CustomProcessTypes.PreProcessApplication:
                        case CustomProcessTypes.ApplicationProcess:
                        case CustomProcessTypes.TaskProcess:
                        case CustomProcessTypes.PostProcessApplication:
                        case CustomProcessTypes.AfterPublishingProcess:
                        case CustomProcessTypes.BeforePublishingProcess:
                        case CustomProcessTypes.UserInteractiveProcess:
                        default:
                            break;
                    }
                });

                // Formats are cleared first so that the result holds exactly the formats copied
                // from c, with no entries left in the collection as the Watermarks object was
                // constructed.
                retval.Watermarks.Formats.Clear();
                // Each paper format is rebuilt field by field, including its axes and measuring
                // unit. A null Watermarks or Formats value skips the copy and leaves the formats
                // list empty after the clear above.
                c.Watermarks?.Formats?.ForEach(spf => 
                {
                    var pf = new PaperFormat() { Id = spf.Id, FormatDescription = spf.FormatDescription, AxisX = spf.AxisX, AxisY = spf.AxisY, MeasuringUnit = spf.MeasuringUnit };
                    retval.Watermarks.Formats.Add(pf);
                });

                // Each watermark is converted according to its runtime type rather than a stored
                // type flag.
                c.Watermarks?.WatermarkConfigurations.ForEach(swc =>
                {
                    BaseWatermarkConfiguration b = null;

                    // Text watermarks need vpcCore to look up font and color objects by name,
                    // while picture watermarks are a plain field copy. Any other subtype leaves b
                    // null.
                    switch (swc)
                    {
                        case SerializableWatermarkTextConfiguration t:
                            b = t.ToWatermarkTextConfig(vpcCore);
                            break;
                        case SerializableWatermarkPictureConfiguration p:
                            b = p.ToWatermarkPictureConfig();
                            break;
                        default:
                            break;
                    }

                    // Only successfully converted watermarks are added, so an unrecognized subtype
                    // is silently left out of the result.
                    if (b != null)
                    {
                        retval.Watermarks.WatermarkConfigurations.Add(b);
                    }

                });
                return retval;
            }
            catch (Exception ex)
            {
                // Any failure in this method, including one already wrapped by
                // ToWatermarkTextConfig, is rethrown with this prefix and resource text in front
                // of the inner message. Example: a failed text watermark produces a message that
                // starts with "Extensions/ToCustomProcessesSettings: " and continues on a new line
                // with "Extensions/ToWatermarkTextConfig: ". Only the message text is carried
                // over; the caught exception is not attached as InnerException.
                throw new Exception("Extensions/ToCustomProcessesSettings: " + Properties.Resources.ErrorDuringConversionConditionSettings + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Converts a text watermark. Scalar fields are copied as stored, while Font and Color are
        /// resolved by matching names against lists held by vpcCore.Utils.
        /// </summary>
        private static WatermarkTextConfiguration ToWatermarkTextConfig(this SerializableWatermarkTextConfiguration c, PublisherConfigurationCore vpcCore)
        {
            try
            {
                // Font and Color are found by comparing each list item's ToString() with the
                // stored name using OrdinalIgnoreCase, so a stored "arial" matches an item whose
                // text is "Arial". The nested initializer `WatermarkTextSettings = { Name = ... }`
                // sets Name on the WatermarkTextSettings object that the constructor already
                // created instead of replacing it, so that object must exist before the
                // initializer runs. A null c, or a null c.WatermarkTextSettings passed to
                // ToNamingConfiguration, throws inside the try and is rewrapped below.
                return new WatermarkTextConfiguration
                {
                    Id = c.Id,
                    Enable = c.Enable,
                    LocationType = c.LocationType,
                    EnableSpecificFormatSettings = c.EnableSpecificFormatSettings,
                    Format = c.Format,
                    Font = vpcCore.Utils.InstalledFontItems.Find(f => f.ToString().Equals(c.FontFamilyName, StringComparison.OrdinalIgnoreCase)),
                    FntSize = new FontSize(c.FontSize),
                    Bold = c.Bold,
                    Alpha = c.Alpha,
                    Italic = c.Italic,
                    Underline = c.Underline,
                    Color = vpcCore.Utils.SystemColorItems.Find(sc => sc.ToString().Equals(c.ColorName, StringComparison.OrdinalIgnoreCase)),
                    WatermarkTextSettings = { Name = c.WatermarkTextSettings.ToNamingConfiguration(vpcCore) },
                    SpecificLocationAxisX = c.SpecificLocationAxisX,
                    SpecificLocationAxisY = c.SpecificLocationAxisY,
                    SpecificLocationRotation = c.SpecificLocationRotation
                };
            }
            catch (Exception ex)
            {
                // Adds this method's own prefix and resource text in front of the inner message.
                // The caller then adds its own prefix, so the full message shows the path through
                // both methods.
                throw new Exception("Extensions/ToWatermarkTextConfig: " + Properties.Resources.ErrorDuringConversionTextWatermarkSettings + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Converts a picture watermark as a direct field copy. It needs no vpcCore because a
        /// picture has no font or color to look up.
        /// </summary>
        private static WatermarkPictureConfiguration ToWatermarkPictureConfig(this SerializableWatermarkPictureConfiguration c)
        {
            try
            {
                return new WatermarkPictureConfiguration
                {
                    Id = c.Id,
                    Enable = c.Enable,
                    LocationType = c.LocationType,
                    EnableSpecificFormatSettings = c.EnableSpecificFormatSettings,
                    Format = c.Format,
                    AdjustPicture = c.AdjustPicture,
                    FileLocation = c.FileLocation,
                    PictureFileName = c.PictureFileName,
                    SpecificLocationAxisX = c.SpecificLocationAxisX,
                    SpecificLocationAxisY = c.SpecificLocationAxisY,
                    SpecificLocationRotation = c.SpecificLocationRotation
                };
            }
            catch (Exception ex)
            {
                // Failures are rewrapped into a plain Exception in the same way as the other
                // conversions, with the inner message appended after a line break.
                throw new Exception("Extensions/ToWatermarkTextConfig: " + Properties.Resources.ErrorDuringConversionTextWatermarkSettings + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Entry point for module-specific settings. The helper is chosen by the PublishingModule
        /// enum value rather than by the runtime type of c; each helper then downcasts c itself, so
        /// the enum value and the concrete serializable type must agree.
        /// </summary>
        internal static BaseSpecificConfiguration ToBaseSpecificConfig(this SerializableBaseSpecificConfiguration c)
        {
            BaseSpecificConfiguration retval = null;

            try
            {
                // A null input returns null here, unlike ToCustomProcessesSettings, which returns
                // an empty object. Because of this early return, every helper below receives a
                // non-null c and can read c.PublishingModule in its catch block without a null
                // check.
                if (c == null)
                    return retval;

                // If c's runtime type does not match its module, the helper's `as` cast yields
                // null, and the first property read throws a NullReferenceException. The helper
                // catches it and reports it with the module's description.
                switch (c.PublishingModule)
                {
                    case PublishModuleTypes.AutoCadDwg:
                        retval = GetAutoCadDwgSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.AutoCadPdf:
                        retval = GetAutoCadPdfSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.AutoCadRaster:
                        retval = GetAutoCadRasterSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorDrawingToAutoCad:
                        retval = GetInventorDrawingToAutoCadSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorDxf:
                        retval = GetInventorDxfSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorPdf:
                        retval = GetInventorPdfSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorRaster:
                        retval = GetInventorRasterSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorSat:
                        retval = GetInventorSatSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorStep:
                        retval = GetInventorStepSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorGeo:
                        retval = GetInventorGeoSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorStl:
                        retval = GetInventorStlSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorJt:
                        retval = GetInventorJtSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.InventorBom:
                        retval = GetInventorBomSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.OfficePdf:
                        retval = GetOfficePdfSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.Eplan:
                        retval = GetEplanSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.CopyNativeFiles:
                        retval = GetCopyNativeFilesSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.UpdateVisualization:
                        retval = GetUpdateVisualizationSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.PublishingThumbnail:
                        retval = GetThumbnailSpecificConfiguration(c);
                        break;

                    case PublishModuleTypes.PublishingVisualization:
                        retval = GetVisualizationSpecificConfiguration(c);
                        break;

                    // Any PublishingModule value not listed above falls through with retval still
                    // null, so the caller gets null, just as it does for a null input.
                    default:
                        break;
                }
                return retval;
            }
            catch (Exception ex)
            {
                // Helper errors already name the module. This wrapper places its own prefix and
                // resource text in front of them, which gives a two-level message.
                throw new Exception("Extensions/ToBaseSpecificConfig: " + Properties.Resources.ConvertSpecificConfigurationError + ".\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Copies the publishing application and the target DWG version.
        /// </summary>
        private static BaseSpecificConfiguration GetAutoCadDwgSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new AutoCadDwgSpecificConfiguration();

            try
            {
                // The object is created before the try block, but it is returned only after every
                // property has been copied. A failed copy therefore never returns a partly filled
                // object.
                var cspecc = c as SerializableAutoCadDwgConfiguration;
                retval.PublishingApplication = cspecc.PublishingApplication;
                retval.TargetAutoCadDwgVersion = cspecc.TargetAutoCadDwgVersion;
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, Properties.Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Copies the publishing application, the page range and the plot style sheet name.
        /// PublishFromPage and PublishToPage are copied unchanged, with no check that one is less
        /// than or equal to the other.
        /// </summary>
        private static BaseSpecificConfiguration GetAutoCadPdfSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new AutoCadPdfSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableAutoCadPdfConfiguration;
                retval.PublishingApplication = cspecc.PublishingApplication;
                retval.PublishRange = cspecc.PublishRange;
                retval.PublishFromPage = cspecc.PublishFromPage;
                retval.PublishToPage = cspecc.PublishToPage;
                retval.StyleSheetName = cspecc.StyleSheetName;
                retval.SheetAsSeparateFile = cspecc.SheetAsSeparateFile;
                return retval;
            }
            catch (Exception ex)
            {
                // The resource template is formatted with the readable module description from
                // GetDescription and the inner exception's message.
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        private static BaseSpecificConfiguration GetAutoCadRasterSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Some values are written into members of nested objects, AutoCadDwgDxfVersionConfig and
        /// InventorDwgDxfOption, rather than onto the configuration itself. Those nested objects
        /// must therefore already exist after construction, or the assignment throws and is
        /// reported as a conversion error for this module.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorDrawingToAutoCadSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorDrawingToAutoCadSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorDrawingToAutoCadConfiguration;
                retval.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion = cspecc.TargetAutoCadDwgVersion;
                retval.InventorDwgDxfOption.Options = cspecc.Options;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.DwgDxfPublicationConfigMethods = cspecc.DwgDxfPublicationConfigMethods;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;
                retval.SheetAsSeparateFile = cspecc.SheetAsSeparateFile;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Copies the Inventor update settings and the flat-pattern flag for DXF output.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorDxfSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorDxfSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorDxfConfiguration;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.CreateFlatPattenAutomatically = cspecc.CreateFlatPattenAutomatically;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;
                // Options is trimmed of leading and trailing whitespace, so "  opts  " is stored
                // as "opts". A null stored Options makes Trim throw, and the catch block reports
                // that as a conversion error for this module.
                retval.Options = cspecc.Options.Trim();
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Copies the Inventor update settings, the page range, the black-and-white and thickness
        /// flags, the vector resolution and the one-file-per-sheet flag.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorPdfSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorPdfSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorPdfConfiguration;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;
                retval.PublishingRange = cspecc.PublishingRange;
                retval.PublishFromPage = cspecc.PublishFromPage;
                retval.PublishToPage = cspecc.PublishToPage;
                retval.BlackAndWhiteConversion = cspecc.BlackAndWhiteConversion;
                retval.RemoveThickness = cspecc.RemoveThickness;
                retval.VectorResolution = cspecc.VectorResolution;
                retval.SheetAsSeparateFile = cspecc.SheetAsSeparateFile;
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Raster conversion has the most fields: update settings, image format and quality,
        /// resolution, page range, view and level-of-detail selection, and source document type.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorRasterSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorRasterSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorRasterConfiguration;
                retval.RasterPublicationMethod = cspecc.RasterPublicationMethod;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;

                retval.EnableBlackAndWhiteConversion = cspecc.EnableBlackAndWhiteConversion;
                retval.RemoveThickness = cspecc.RemoveThickness;
                retval.BlackAndWhiteConversion = cspecc.BlackAndWhiteConversion;
                retval.JepgQuality = cspecc.JepgQuality;
                retval.Offset = cspecc.Offset;
                retval.RasterFormat = cspecc.RasterFormat;
                // Width and Height are written into the existing Resolution object, so the
                // InventorRasterSpecificConfiguration constructor must create it before these
                // lines run.
                retval.Resolution.Width = cspecc.Width;
                retval.Resolution.Height = cspecc.Height;
                retval.PublishingRange = cspecc.PublishingRange;
                retval.PublishFromPage = cspecc.PublishFromPage;
                retval.PublishToPage = cspecc.PublishToPage;
                retval.SheetAsSeparateFile = cspecc.SheetAsSeparateFile;

                retval.OnlyCurrentSheet = cspecc.OnlyCurrentSheet;

                retval.VectorResolution = cspecc.VectorResolution;
                retval.SourceDocumentType = cspecc.SourceDocumentType;
                retval.NamesOfViews = cspecc.NamesOfViews;
                retval.InventorViewType = cspecc.InventorViewType;
                retval.NamesOfLods = cspecc.NamesOfLods;
                retval.UseDefaultLod = cspecc.UseDefaultLod;
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Copies the Inventor update settings, the sketch flag and the four flags that select
        /// which part and assembly kinds are included.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorSatSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorSatSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorSatConfiguration;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;
                retval.IncludeSketches = cspecc.IncludeSketches;
                retval.EnableStandardParts = cspecc.EnableStandardParts;
                retval.EnableSheetMetalParts = cspecc.EnableSheetMetalParts;
                retval.EnableStandardAssemblies = cspecc.EnableStandardAssemblies;
                retval.EnableWeldmentAssemblies = cspecc.EnableWeldmentAssemblies;
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }

        /// <summary>
        /// Extends the SAT field set with the application protocol, the tolerance, and the author,
        /// organization, authorization and description values, all copied as stored.
        /// </summary>
        private static BaseSpecificConfiguration GetInventorStepSpecificConfiguration(SerializableBaseSpecificConfiguration c)
        {
            var retval = new InventorStepSpecificConfiguration();

            try
            {
                var cspecc = c as SerializableInventorStepConfiguration;
                retval.DeferUpdates = cspecc.DeferUpdates;
                retval.UpdateInventorDocumentType = cspecc.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = cspecc.InventorPublishingApplication;
                retval.IncludeSketches = cspecc.IncludeSketches;
                retval.ApplicationProtocol = cspecc.ApplicationProtocol;
                retval.Tolerance = cspecc.Tolerance;
                retval.EnableStandardParts = cspecc.EnableStandardParts;
                retval.EnableSheetMetalParts = cspecc.EnableSheetMetalParts;
                retval.EnableStandardAssemblies = cspecc.EnableStandardAssemblies;
                retval.EnableWeldmentAssemblies = cspecc.EnableWeldmentAssemblies;
                retval.Author = cspecc.Author;
                retval.Organization = cspecc.Organization;
                retval.Authorization = cspecc.Authorization;
                retval.Description = cspecc.Description;
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
            }
        }
    }
}
