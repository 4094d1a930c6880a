/*
 * Converts in-memory publisher settings into their Serializable counterparts by copying fields one
 * by one, as private and internal extension methods of the partial Extensions class.
 * ToSerializableBaseSpecificConfig switches on PublishModule to choose one per-module builder, and
 * each builder casts the base configuration to its concrete subtype before copying. The
 * custom-process converter merges pre-process, application-process and post-process entries into
 * shared lists tagged with a process type, and passes each watermark entry to the text or picture
 * converter. Each method wraps a failure in a new Exception that names the method or module and
 * appends the original message, so nested calls stack their prefixes.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Properties;
using System;
using System.Collections.Generic;

namespace Ixsato.VaultPublisherConfiguration
{
    public static partial class Extensions
    {
        /// <summary>
        /// Builds one serializable item per condition item, in input order, so the output list has
        /// the same length as the input list.
        /// </summary>
        private static List<SerializableConditionItemSettingConfiguration> ToSerializableConditionRulesSettings(this List<ConditionItemSettingConfiguration> c)
        {
            // The list is created before the null check, so a null input returns an empty list
            // rather than null.
            var retval = new List<SerializableConditionItemSettingConfiguration>();

            try
            {
                if (c == null)
                {
                    return retval;
                }

                foreach (var i in c)
                {
                    // Checked, Condition, ConditionDescription, Value and EntityClassId are copied
                    // directly, whether or not a property is attached.
                    var s = new SerializableConditionItemSettingConfiguration
                    {
                        Checked = i.Checked,
                        Condition = i.Condition,
                        ConditionDescription = i.ConditionDescription,
                        Value = i.Value,
                        EntityClassId = i.EntityClassId,
                    };

                    // Both PropItem and its VdfProperty must be non-null. Otherwise PropertyId,
                    // PropertyName and DataType stay at the defaults of the new object, and the
                    // item is still added.
                    if (i.PropItem != null &&
                        i.PropItem.VdfProperty != null)
                    {
                        s.PropertyId = i.PropItem.VdfProperty.Id;
                        s.PropertyName = i.PropItem.VdfProperty.DisplayName;
                        s.DataType = i.PropItem.DataType;
                    }

                    retval.Add(s);
                }

                return retval;
            }
            catch (Exception ex)
            {
                // Only the original exception's message is kept. It follows a CRLF after the
                // method prefix and the resource text, and the original exception object is not
                // passed on as an inner exception.
                throw new Exception($"Extensions/ToSerializableConditionRulesSettings: {Resources.ErrorDuringConversionConditionSettings}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Flattens the three process stages into two lists on one result object.
        /// CustomApplications collects applications from every stage and CustomJobs collects jobs
        /// from the pre-process and post-process stages, with each entry tagged by a
        /// CustomProcessTypes value that records its stage. Post-process watermark formats and
        /// configurations are added to retval.Watermarks.
        /// </summary>
        private static SerializableCustomProcessItem ToSerializableCustomProcessesSettings(this CustomProcessSettingConfiguration c)
        {
            // The result is created before the null check, so a null configuration returns an
            // empty item rather than null.
            var retval = new SerializableCustomProcessItem();

            try
            {
                if (c == null)
                {
                    return retval;
                }

                // Pre-process entries are added first. For example, with one application in each
                // stage, CustomApplications ends up ordered PreProcessApplication,
                // ApplicationProcess, PostProcessApplication.
                if (c.PreProcess != null)
                {
                    // The null-conditional ForEach skips a null application list without throwing.
                    // Each application keeps its Id, Enable, ApplicationPath and Parameters.
                    c.PreProcess.CustomApplications?.ForEach(ca =>
                    {
                        var ser = new SerializableCustomApplicationConfiguration
                        {
                            ProcessType = Enums.CustomProcessTypes.PreProcessApplication,
                            Id = ca.Id,
                            Enable = ca.Enable,
                            ApplicationPath = ca.ApplicationPath,
                            Parameters = ca.Parameters
                        };

                        retval.CustomApplications.Add(ser);
                    });

                    // Each pre-process job becomes a SerializableTrainJobItem tagged
                    // PreProcessJob. Its Priority and ContinueWithTargetEntity are copied
                    // unchanged.
                    c.PreProcess.CustomJobs?.ForEach(tj =>
                    {
                        var ser = new SerializableTrainJobItem
                        {
                            Id = tj.Id,
                            Enable = tj.Enable,
                            ContinueWithTargetEntity = tj.ContinueWithTargetEntity,
                            ProcessType = Enums.CustomProcessTypes.PreProcessJob,
                            Priority = tj.Priority,
                            Name = tj.Name
                        };

                        // Job parameters are copied one to one into the new item's Parameters
                        // list. A null parameter list leaves that list as the new item sets it.
                        tj.Parameters?.ForEach(tjp =>
                        {
                            var sser = new SerializableTrainJobParam
                            {
                                Name = tjp.Name,
                                Description = tjp.Description,
                                Value = tjp.Value,
                                BaseParameter = tjp.BaseParameter
                            };

                            ser.Parameters.Add(sser);
                        });


                        // The job is added only after its parameters are attached, so every entry
                        // in CustomJobs already holds its full parameter list.
                        retval.CustomJobs.Add(ser);
                    });
                }

                // The application-process stage contributes only applications and no jobs. Both
                // ApplicationProcess and its list may be null, and either case adds nothing.
                c.ApplicationProcess?.CustomApplications?.ForEach(ca =>
                {
                    var ser = new SerializableCustomApplicationConfiguration
                    {
                        ProcessType = Enums.CustomProcessTypes.ApplicationProcess,
                        Id = ca.Id,
                        Enable = ca.Enable,
                        ApplicationPath = ca.ApplicationPath,
                        Parameters = ca.Parameters
                    };

                    retval.CustomApplications.Add(ser);
                });

                // Watermarks are converted inside this block, so a configuration whose PostProcess
                // is null yields no watermark formats or configurations even if they are set.
                if (c.PostProcess != null)
                {
                    c.PostProcess.CustomApplications?.ForEach(ca =>
                    {
                        // Only post-process applications copy CustomProcessEventType. Pre-process
                        // and application-process entries leave it at the serializable default.
                        var ser = new SerializableCustomApplicationConfiguration
                        {
                            ProcessType = Enums.CustomProcessTypes.PostProcessApplication,
                            Id = ca.Id,
                            Enable = ca.Enable,
                            CustomProcessEventType = ca.CustomProcessEventType,
                            ApplicationPath = ca.ApplicationPath,
                            Parameters = ca.Parameters
                        };

                        retval.CustomApplications.Add(ser);
                    });

                    c.PostProcess.CustomJobs?.ForEach(tj =>
                    {
                        var ser = new SerializableTrainJobItem
                        {
                            Id = tj.Id,
                            Enable = tj.Enable,
                            ContinueWithTargetEntity = tj.ContinueWithTargetEntity,
                            ProcessType = Enums.CustomProcessTypes.PostProcessJob,
                            Priority = tj.Priority,
                            Name = tj.Name
                        };

                        tj.Parameters?.ForEach(tjp =>
                        {
                            var sser = new SerializableTrainJobParam
                            {
                                Name = tjp.Name,
                                Description = tjp.Description,
                                Value = tjp.Value,
                                BaseParameter = tjp.BaseParameter
                            };

                            ser.Parameters.Add(sser);
                        });


                        retval.CustomJobs.Add(ser);
                    });

                    // Paper formats are copied with their axis values and measuring unit
                    // unchanged. A null Watermarks or Formats adds nothing.
                    c.Watermarks?.Formats?.ForEach(pf =>
                    {
                        var ser = new SerializablePaperFormat
                        {
                            Id = pf.Id,
                            FormatDescription = pf.FormatDescription,
                            AxisX = pf.AxisX,
                            AxisY = pf.AxisY,
                            MeasuringUnit = pf.MeasuringUnit,
                        };

                        retval.Watermarks.Formats.Add(ser);
                    });


                    // Each watermark configuration is dispatched by its runtime type to the
                    // matching converter.
                    c.Watermarks?.WatermarkConfigurations?.ForEach(wc =>
                    {
                        SerializableBaseWatermarkConfiguration ser = null;

                        // The type tests run in sequence. If an instance matched both, the picture
                        // conversion below would overwrite the text result.
                        if (wc is WatermarkTextConfiguration wtc)
                        {
                            ser = wtc.ToSerializeWatermarkTextConfig();
                        }

                        if (wc is WatermarkPictureConfiguration wpc)
                        {
                            ser = wpc.ToSerializeWatermarkPictureConfig();
                        }

                        // An entry that is neither a text nor a picture configuration leaves ser
                        // null and is silently dropped.
                        if (ser != null)
                        {
                            retval.Watermarks.WatermarkConfigurations.Add(ser);
                        }
                    });
                }

                return retval;
            }
            catch (Exception ex)
            {
                // A failure inside a watermark converter is wrapped again here, so the message
                // reads this prefix, CRLF, the converter's own prefix, CRLF, and then the original
                // message.
                throw new Exception($"Extensions/ToSerializableCustomProcessesSettings: {Resources.ErrorDuringConversionConditionSettings}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Maps a text watermark to its serializable form. There is no null guard on c, so a null
        /// input throws, and the exception is rewrapped below.
        /// </summary>
        private static SerializableWatermarkTextConfiguration ToSerializeWatermarkTextConfig(this WatermarkTextConfiguration c)
        {
            try
            {
                // Font and Color are stored as their ToString text and the font size as
                // FntSize.Size. Font, FntSize, Color and WatermarkTextSettings.Name are
                // dereferenced, so a null in any of them throws, and the catch reports that as a
                // conversion error.
                var retval = new SerializableWatermarkTextConfiguration
                {
                    Id = c.Id,
                    Enable = c.Enable,
                    LocationType = c.LocationType,
                    EnableSpecificFormatSettings = c.EnableSpecificFormatSettings,
                    Format = c.Format,
                    FontFamilyName = c.Font.ToString(),
                    FontSize = c.FntSize.Size,
                    Alpha = c.Alpha,
                    Bold = c.Bold,
                    Italic = c.Italic,
                    Underline = c.Underline,
                    ColorName = c.Color.ToString(),
                    WatermarkTextSettings = c.WatermarkTextSettings.Name.ToNamigXml(),
                    SpecificLocationAxisX = c.SpecificLocationAxisX,
                    SpecificLocationAxisY = c.SpecificLocationAxisY,
                    SpecificLocationRotation = c.SpecificLocationRotation,
                };

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception($"Extensions/ToSerializeWatermarkTextConfig: {Resources.ErrorDuringConversionTextWatermarkSettings}.\r\n{ex.Message}");
            }
        }
        
        /// <summary>
        /// Maps a picture watermark to its serializable form. It copies location, format and
        /// picture file fields directly, with no null guard on c.
        /// </summary>
        private static SerializableWatermarkPictureConfiguration ToSerializeWatermarkPictureConfig(this WatermarkPictureConfiguration c)
        {
            try
            {
                var retval = new SerializableWatermarkPictureConfiguration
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

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception($"Extensions/ToSerializeWatermarkTextConfig: {Resources.ErrorDuringConversionTextWatermarkSettings}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Entry point for per-module settings. It selects a builder by c.PublishModule and returns
        /// whatever that builder produces.
        /// </summary>
        internal static SerializableBaseSpecificConfiguration ToSerializableBaseSpecificConfig(this BaseSpecificConfiguration c)
        {
            // Stays null unless a case assigns it, so a null input or an unlisted module returns
            // null and callers must handle that.
            SerializableBaseSpecificConfiguration retval = null;

            try
            {
                if (c == null)
                {
                    return retval;
                }

                // The choice of builder follows PublishModule alone, not the runtime type of c.
                // Each builder then casts c to the subtype it expects.
                switch (c.PublishModule)
                {
                    case Enums.PublishModuleTypes.AutoCadDwg:
                        retval = GetSerializableAutoCadDwgSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.AutoCadPdf:
                        retval = GetSerializableAutoCadPdfpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.AutoCadRaster:
                        retval = GetSerializableAutoCadRasterSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorDrawingToAutoCad:
                        retval = GetSerializableInventorDrawingToAutoCadSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorDxf:
                        retval = GetSerializableInventorDxfSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorPdf:
                        retval = GetSerializableInventorPdfSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorRaster:
                        retval = GetSerializableInventorRasterSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorSat:
                        retval = GetSerializableInventorSatSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorStep:
                        retval = GetSerializableInventorStepSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorGeo:
                        retval = GetSerializableInventorGeoSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorStl:
                        retval = GetSerializableInventorStlSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorJt:
                        retval = GetSerializableInventorJtSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.InventorBom:
                        retval = GetSerializableInventorBomSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.OfficePdf:
                        retval = GetSerializableOfficePdfSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.Eplan:
                        retval = GetSerializableEplanSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.CopyNativeFiles:
                        retval = GetSerializableCopyNativeFilesSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.UpdateVisualization:
                        retval = GetSerializableUpdateVisualizationSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.PublishingThumbnail:
                        retval = GetSerializableThumbnailSpecificConfiguration(c);
                        break;

                    case Enums.PublishModuleTypes.PublishingVisualization:
                        retval = GetSerializableVisualizationSpecificConfiguration(c);
                        break;

                    // A module value with no case falls through and leaves retval null without
                    // raising an error.
                    default:
                        break;

                }

                return retval;
            }
            catch (Exception ex)
            {
                // Errors from the builders, which already carry the module description, are
                // wrapped once more under this method's prefix.
                throw new Exception($"Extensions/ToSerializableBaseSpecificConfig: {Resources.ConvertSpecificConfigurationError}.\r\n{ex.Message}");
            }
        }

        /// <summary>
        /// Copies the DWG publishing application and target DWG version.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableAutoCadDwgSpecificConfiguration(BaseSpecificConfiguration c)
        {
            // The result is created before the try block, so the catch only reformats failures
            // from the cast and the field copy.
            var retval = new SerializableAutoCadDwgConfiguration();

            try
            {
                // The as-cast yields null when c is not this subtype, and the next line then
                // throws a NullReferenceException. The catch turns that into the module-specific
                // message.
                var spec = c as AutoCadDwgSpecificConfiguration;

                retval.PublishingApplication = spec.PublishingApplication;
                retval.TargetAutoCadDwgVersion = spec.TargetAutoCadDwgVersion;

                return retval;
            }
            catch (Exception ex)
            {
                // Passes the module's GetDescription text and the original message as the two
                // format arguments of the resource string.
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
        
        /// <summary>
        /// Copies the AutoCAD PDF options, including the page range bounds and the per-sheet file
        /// switch.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableAutoCadPdfpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableAutoCadPdfConfiguration();

            try
            {                
                var spec = c as AutoCadPdfSpecificConfiguration;

                retval.PublishingApplication = spec.PublishingApplication;
                // PublishRange, PublishFromPage and PublishToPage are copied independently. No
                // consistency between the range and the bounds is checked here.
                retval.PublishRange = spec.PublishRange;
                retval.PublishFromPage = spec.PublishFromPage;
                retval.PublishToPage = spec.PublishToPage;
                retval.StyleSheetName = spec.StyleSheetName;
                retval.SheetAsSeparateFile = spec.SheetAsSeparateFile;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
        
        private static SerializableBaseSpecificConfiguration GetSerializableAutoCadRasterSpecificConfiguration(BaseSpecificConfiguration c)
        {
            try
            {
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
        
        /// <summary>
        /// Flattens two nested settings objects into top-level fields of the serializable form.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorDrawingToAutoCadSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorDrawingToAutoCadConfiguration();

            try
            {
                var spec = c as InventorDrawingToAutoCadSpecificConfiguration;

                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                retval.DwgDxfPublicationConfigMethods = spec.DwgDxfPublicationConfigMethods;
                // TargetAutoCadDwgVersion comes from the nested AutoCadDwgDxfVersionConfig, so a
                // null nested object throws here and is reported through the catch.
                retval.TargetAutoCadDwgVersion = spec.AutoCadDwgDxfVersionConfig.TargetAutoCadDwgVersion;
                // Options is likewise read from the nested InventorDwgDxfOption object.
                retval.Options = spec.InventorDwgDxfOption.Options;
                retval.SheetAsSeparateFile = spec.SheetAsSeparateFile;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
        
        /// <summary>
        /// Copies the DXF export settings. It trims Options on the way out.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorDxfSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorDxfConfiguration();

            try
            {
                var spec = c as InventorDxfSpecificConfiguration;

                retval.CreateFlatPattenAutomatically = spec.CreateFlatPattenAutomatically;
                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                // Trim strips leading and trailing whitespace, so an Options value of " a b " is
                // stored as "a b". A null Options throws and is reported through the catch.
                retval.Options = spec.Options.Trim();

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }

        /// <summary>
        /// Copies the Inventor PDF settings, including the page range, black-and-white conversion,
        /// thickness removal and vector resolution.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorPdfSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorPdfConfiguration();

            try
            {
                var spec = c as InventorPdfSpecificConfiguration;

                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                retval.PublishingRange = spec.PublishingRange;
                retval.PublishFromPage = spec.PublishFromPage;
                retval.PublishToPage = spec.PublishToPage;
                retval.BlackAndWhiteConversion = spec.BlackAndWhiteConversion;
                retval.RemoveThickness = spec.RemoveThickness;
                retval.VectorResolution = spec.VectorResolution;
                retval.SheetAsSeparateFile = spec.SheetAsSeparateFile;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }

        /// <summary>
        /// Copies the Inventor raster settings, the largest field set in this group, covering
        /// source type, views, levels of detail and page range.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorRasterSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorRasterConfiguration();

            try
            {
                var spec = c as InventorRasterSpecificConfiguration;

                retval.RasterPublicationMethod = spec.RasterPublicationMethod;
                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                retval.EnableBlackAndWhiteConversion = spec.EnableBlackAndWhiteConversion;
                retval.RemoveThickness = spec.RemoveThickness;
                retval.JepgQuality = spec.JepgQuality;
                retval.Offset = spec.Offset;
                retval.RasterFormat = spec.RasterFormat;
                // The nested Resolution object is split into separate Width and Height fields, and
                // a null Resolution throws before either is set.
                retval.Width = spec.Resolution.Width;
                retval.Height = spec.Resolution.Height;
                retval.PublishingRange = spec.PublishingRange;
                retval.PublishFromPage = spec.PublishFromPage;
                retval.PublishToPage = spec.PublishToPage;
                retval.SheetAsSeparateFile = spec.SheetAsSeparateFile;
                retval.OnlyCurrentSheet = spec.OnlyCurrentSheet;
                retval.VectorResolution = spec.VectorResolution;
                retval.SourceDocumentType = spec.SourceDocumentType;
                // NamesOfViews and NamesOfLods are assigned as they are, so the serializable
                // object refers to the same values as the source.
                retval.NamesOfViews = spec.NamesOfViews;
                retval.InventorViewType = spec.InventorViewType;
                retval.NamesOfLods = spec.NamesOfLods;
                retval.UseDefaultLod = spec.UseDefaultLod;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }

        /// <summary>
        /// Copies the SAT export settings: sketch inclusion and the four part and assembly type
        /// switches.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorSatSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorSatConfiguration();

            try
            {
                var spec = c as InventorSatSpecificConfiguration;

                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                retval.IncludeSketches = spec.IncludeSketches;
                retval.EnableStandardParts = spec.EnableStandardParts;
                retval.EnableSheetMetalParts = spec.EnableSheetMetalParts;
                retval.EnableStandardAssemblies = spec.EnableStandardAssemblies;
                retval.EnableWeldmentAssemblies = spec.EnableWeldmentAssemblies;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
        
        /// <summary>
        /// Copies the STEP export settings. They extend the SAT field set with the application
        /// protocol, the tolerance and four descriptive header fields.
        /// </summary>
        private static SerializableBaseSpecificConfiguration GetSerializableInventorStepSpecificConfiguration(BaseSpecificConfiguration c)
        {
            var retval = new SerializableInventorStepConfiguration();

            try
            {
                var spec = c as InventorStepSpecificConfiguration;

                retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
                retval.InventorPublishingApplication = spec.InventorPublishingApplication;
                retval.IncludeSketches = spec.IncludeSketches;
                // ApplicationProtocol and Tolerance are carried over unchanged, with no range
                // check at this step.
                retval.ApplicationProtocol = spec.ApplicationProtocol;
                retval.Tolerance = spec.Tolerance;
                retval.EnableStandardParts = spec.EnableStandardParts;
                retval.EnableSheetMetalParts = spec.EnableSheetMetalParts;
                retval.EnableStandardAssemblies = spec.EnableStandardAssemblies;
                retval.EnableWeldmentAssemblies = spec.EnableWeldmentAssemblies;
                // Author, Organization, Authorization and Description are copied as given. Null
                // values pass through unchanged because they are only assigned.
                retval.Author = spec.Author;
                retval.Organization = spec.Organization;
                retval.Authorization = spec.Authorization;
                retval.Description = spec.Description;

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject,
                    c.PublishModule.GetDescription(), ex.Message));
            }
        }
    }
}
