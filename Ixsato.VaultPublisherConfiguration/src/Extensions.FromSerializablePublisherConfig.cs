/*
 * Converts publisher configuration objects between their runtime form and their serializable form.
 * The private GetSerializable…SpecificConfiguration helpers each take a BaseSpecificConfiguration,
 * cast it to one module-specific type, and copy its properties into a new serializable object;
 * enum-typed settings are stored as ints in the matching …Flag properties. ToPublisherConfig goes
 * the other way: it builds a PublisherConfig from a SerializablePublisherConfig section by
 * section, passing the PublisherConfigurationCore down to the entity-type and pack-and-go
 * converters. Most helpers catch any exception and throw a new Exception whose text carries only
 * the caught exception's message, so nested failures reach the caller as one combined message.
 */
#region namespace
using System;
using System.Collections.Generic;
using System.Linq;

using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.VaultPublisherConfiguration.Services;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
#endregion
namespace Ixsato.VaultPublisherConfiguration
{
  
  /// <summary>
  /// Methods to convert configuration
  /// </summary>
  public static partial class Extensions
  {
    /// <summary>
    /// Get the serializable configuration for the Inventor GEO definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableInventorGeoSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      // Created before the try so the catch can still build its message. The object is only
      // returned when every copy below succeeds.
      var retval = new SerializableInventorGeoConfiguration();
      try
      {
        // This cast has no null check. If c is some other specific configuration type, sc is null
        // and the first property read throws. The catch then reports it as a failure to convert
        // this module.
        var sc = c as InventorGeoSpecificConfiguration;

        retval.UpdateInventorDocumentType = sc.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = sc.InventorPublishingApplication;
        retval.GeoPublishingType = sc.GeoPublishingType;
        // Each enum value is cast to its underlying int and stored in a …Flag property. The
        // serializable form therefore holds numbers, and reading it back depends on the enum
        // values staying the same.
        retval.InnerLineColorFlag = (int)sc.InnerLineColor;
        retval.InnerLineTypeFlag = (int)sc.InnerLineType;
        retval.OpenInViewer = sc.OpenInViewer;
        retval.OuterLineColorFlag = (int)sc.OuterLineColor;
        retval.OuterLineTypeFlag = (int)sc.OuterLineType;
        retval.Precision = sc.Precision;
        retval.SplineTolerance = sc.SplineTolerance;
        retval.UnitsFlag = (int)sc.Units;
        retval.BendsMarkerActivate = sc.BendsMarkerActivate;
        retval.BendsMarkerColorFlag = (int)sc.BendsMarkerColor;
        retval.BendsMarkerLength = sc.BendsMarkerLength;
        retval.BendsMarkerPointSymbolStyleFlag = (int)sc.BendsMarkerPointSymbolStyle;
        retval.BendsMarkerLineTypeFlag = (int)sc.BendsMarkerLineType;
        retval.BendsMarkerOffset = sc.BendsMarkerOffset;
        retval.BendExtentsMarkerActivate = sc.BendExtentsMarkerActivate;
        retval.BendExtentsMarkerActivateForMultipleBendRadius = sc.BendExtentsMarkerActivateForMultipleBendRadius;
        retval.BendExtentsMarkerColorFlag = (int)sc.BendExtentsMarkerColor;
        retval.BendExtentsMarkerLength = sc.BendExtentsMarkerLength;
        retval.BendExtentsMarkerLineTypeFlag = (int)sc.BendExtentsMarkerLineType;
        retval.BendExtentsMarkerOffset = sc.BendExtentsMarkerOffset;
        retval.BendExtentsMarkerSize = sc.BendExtentsMarkerSize;
        retval.BendExtentsMarkerPointSymbolStyleFlag = (int)sc.BendExtentsMarkerPointSymbolStyle;
        retval.TextMarkerActivate = sc.TextMarkerActivate;
        retval.TextMarkerColorFlag = (int)sc.TextMarkerColor;
        retval.TextMarkerFontSize = sc.TextMarkerFontSize;
        retval.TextMarkerLocationSketchName = sc.TextMarkerLocationSketchName;
        retval.SketchMarkerActivate = sc.SketchMarkerActivate;
        retval.SketchMarkerColorFlag = (int)sc.SketchMarkerColor;
        retval.SketchMarkerLineTypeFlag = (int)sc.SketchMarkerLineType;
        retval.SketchMarkerPointColorFlag = (int)sc.SketchMarkerPointColor;
        retval.SketchMarkerPointSymbolFlag = (int)sc.SketchMarkerPointSymbol;
        // The null-conditional ?. passes null to ListToSeparatedString when
        // SketchMarkerSketchNames is null, instead of an empty list. Otherwise the names are
        // copied to a list and handed over with "|" as the separator.
        retval.SketchMarkerSketchNames = Services.Common.ListToSeparatedString(sc.SketchMarkerSketchNames?.ToList(), "|");
        retval.SketchMarkerIncludeCenterPoints = sc.SketchMarkerIncludeCenterPoints;
        retval.PunchToolMarkerActivate = sc.PunchToolMarkerActivate;
        retval.PunchToolMarkerIncludeCenterPoints = sc.PunchToolMarkerIncludeCenterPoints;
        retval.PunchToolMarkerInclude2dRepresentation = sc.PunchToolMarkerInclude2dRepresentation;
        retval.PunchToolMarkerIncludePunchToolId = sc.PunchToolMarkerIncludePunchToolId;
        retval.PunchToolCenterSymbolFlag = (int)sc.PunchToolCenterSymbol;
        retval.PunchToolCenterColorFlag = (int)sc.PunchToolCenterColor;
        retval.PunchToolLineTypeFlag = (int)sc.PunchToolLineType;
        retval.PunchToolLineColorFlag = (int)sc.PunchToolLineColor;
        retval.PunchToolIdTextSize = sc.PunchToolIdTextSize;
        retval.PunchToolIdTextColorFlag = (int)sc.PunchToolIdTextColor;
        retval.PunchToolIdInheritPunchToolAngleToText = sc.PunchToolIdInheritPunchToolAngleToText;
        retval.PunchToolIdHorizontalTextAlignFlag = (int)sc.PunchToolIdHorizontalTextAlign;
        retval.PunchToolIdVerticalTextAlignFlag = (int)sc.PunchToolIdVerticalTextAlign;

        retval.BoostBendBuilderActivate = sc.BoostBendBuilderActivate;
        retval.BoostBendBuilderBendLineColorFlag = (int)sc.BoostBendBuilderBendLineColor;
        retval.BoostBendBuilderBendLineTypeDownFlag = (int)sc.BoostBendBuilderBendLineTypeDown;
        retval.BoostBendBuilderBendLineTypeUpFlag = (int)sc.BoostBendBuilderBendLineTypeUp;
        retval.BoostBendBuilderBendMethodFlag = (int)sc.BoostBendBuilderBendMethod;
        retval.BoostBendBuilderBendTechnicFlag = (int)sc.BoostBendBuilderBendTechnic;
        retval.BoostBendBuilderBendTypeFlag = (int)sc.BoostBendBuilderBendType;
        retval.BoostBendBuilderAttributesLibFileName = sc.BoostBendBuilderAttributesLibFileName;
        retval.BoostBendBuilderIgnoreThicknessForAttributes = sc.BoostBendBuilderIgnoreThicknessForAttributes;
        retval.BoostBendBuilderIgnoreInnerRadiusForAttributes = sc.BoostBendBuilderIgnoreInnerRadiusForAttributes;

        retval.MaterialConverterActivate = sc.MaterialConverterActivate;
        retval.MaterialConverterTableFileName = sc.MaterialConverterTableFileName;

        // im Zuge der GEOs kann die Option des Verschiebens des Blechs in den 1. Quadranten aktiviert werden
        retval.MoveToFirstQuadrantActivate = sc.MoveToFirstQuadrantActivate;

        return retval;
      }
      catch (Exception e)
      {
        // The message names the module through GetDescription(c.PublishModule) and appends the
        // caught message. The original exception object is not attached as the inner exception.
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Get the serializable configuration for the Inventor STL definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableInventorStlSpecificConfiguration(
     BaseSpecificConfiguration c)
    {
      var retval = new SerializableInventorStlConfiguration();
      try
      {
        // As in the GEO helper, a wrong specific type leaves sc null, and the first assignment
        // throws into the catch below.
        var sc = c as InventorStlSpecificConfiguration;

        retval.UpdateInventorDocumentType = sc.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = sc.InventorPublishingApplication;
        retval.OutputFileType = sc.OutputFileType;
        retval.ExportUnits = sc.ExportUnits;
        retval.ExportFileStructure = sc.ExportFileStructure;
        retval.Resolution = sc.Resolution;
        retval.SurfaceDeviation = sc.SurfaceDeviation;
        retval.NormalDeviation = sc.NormalDeviation;
        retval.MaxEdgeLength = sc.MaxEdgeLength;
        retval.AspectRatio = sc.AspectRatio;
        retval.AllowMoveMeshNode = sc.AllowMoveMeshNode;
        retval.ExportColor = sc.ExportColor;


        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Get the serializable configuration for the Inventor JT definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableInventorJtSpecificConfiguration(
     BaseSpecificConfiguration c)
    {
      var retval = new SerializableInventorJtConfiguration();
      try
      {
        // No null check here either, so a mismatched configuration type surfaces as the module
        // conversion error from the catch.
        var sc = c as InventorJtSpecificConfiguration;

        retval.UpdateInventorDocumentType = sc.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = sc.InventorPublishingApplication;
        retval.OutputFileType = sc.OutputFileType;
        retval.UseConfigurationFile = sc.UseConfigurationFile;
        retval.ConfigurationFile = sc.ConfigurationFile;
        retval.WorkPlanes = sc.WorkPlanes;
        retval.WorkAxes = sc.WorkAxes;
        retval.WorkPoints = sc.WorkPoints;
        retval.Sketches = sc.Sketches;
        retval.ProductManufacturingInformation = sc.ProductManufacturingInformation;
        retval.XTBrep = sc.XTBrep;
        retval.JTBrep = sc.JTBrep;
        retval.FileStructure = sc.FileStructure;
        retval.Version = sc.Version;


        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Get the serializable configuration for the Inventor BOM definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableInventorBomSpecificConfiguration(
     BaseSpecificConfiguration c)
    {
      var retval = new SerializableInventorBomConfiguration();
      try
      {
        // Same unchecked cast pattern. Every BOM setting is copied one to one with no conversion.
        var sc = c as InventorBomSpecificConfiguration;

        retval.UpdateInventorDocumentType = sc.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = sc.InventorPublishingApplication;
        retval.OutputFileType = sc.OutputFileType;
        retval.ViewToExport = sc.ViewToExport;
        retval.BomColumns = sc.BomColumns;
        retval.StructuredViewLevel = sc.StructuredViewLevel;
        retval.ExportVirtualComponents = sc.ExportVirtualComponents;
        retval.ItemDelimiter = sc.ItemDelimiter;
        retval.GetBomExtension = sc.GetBomExtension;



        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Get the serializable configuration for the Office to PDF definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableOfficePdfSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      var retval = new SerializableOfficePdfConfiguration();
      try
      {
        var sc = c as OfficePdfSpecificConfiguration;
        // This helper checks for null, unlike the Inventor helpers. A mismatched type gives a
        // SerializableOfficePdfConfiguration left with its default values instead of an exception.
        if (sc != null)
        {
          retval.OnlyActiveSheets = sc.OnlyActiveSheets;
          retval.SheetAsSeparateFile = sc.SheetAsSeparateFile;
        }

        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }
    }
    
    private static SerializableBaseSpecificConfiguration GetSerializableEplanSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      var retval = new SerializableEplanConfiguration();
      try
      {
        var sc = c as EplanSpecificConfiguration;
        // A mismatched type returns a SerializableEplanConfiguration that still has its defaults.
        // Only FileLinkToItem is carried across.
        if (sc != null)
        {
          retval.FileLinkToItem = sc.FileLinkToItem;
        }

        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }
    }

    /// <summary>
    /// Gets the serializable configuration for copy native file definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableCopyNativeFilesSpecificConfiguration(
     BaseSpecificConfiguration c)
    {
      // Always returns null for this module, so callers get no serializable object rather than an
      // empty one. The try block cannot throw, so the catch is never reached.
      try
      {
        //keine besonderen Konfigurationen
        return null;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Gets the serializable configuration for update visualization definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableUpdateVisualizationSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      // If the input is not an UpdateVisualizationSpecificConfiguration, this object is returned
      // with its defaults and no jobs.
      var retval = new SerializableUpdateVisulationConfiguration();
      try
      {
        var sc = c as UpdateVisualizationSpecificConfiguration;
        if (sc != null)
        {
          retval.AlwaysUpdateVisualization = sc.AlwaysUpdateVisualization;
          // A null or empty job list adds nothing, so the serializable job collection stays as the
          // constructor left it.
          if ( sc.VisualizationJobs != null && sc.VisualizationJobs.Any())
          {
            // Each job item becomes a new SerializableJobItem, in list order. The runtime JobType
            // is written to JobName, and the priority is copied unchanged.
            sc.VisualizationJobs.ForEach(ji =>
            {
              var s = new SerializableJobItem();
              s.JobName = ji.JobType;
              s.Priority = ji.Priority;
              retval.VisualizationsJobs.Add(s);
            });
          }
        }


        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }

    }

    /// <summary>
    /// Get the serializable configuration for the thumbnail definition
    /// </summary>
    private static SerializableBaseSpecificConfiguration GetSerializableThumbnailSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      var retval = new SerializablePublishingThumbnailConfiguration();
      try
      {
        var sc = c as ThumbnailSpecificConfiguration;

        // Property names are used exactly as declared on both types. The four thumbnail settings
        // are copied without conversion.
        retval.JepgQuality = sc.JepgQuality;
        retval.RasterFormat = sc.RasterFormat;
        retval.WriteIconWhenThumbnailNotAvailable = sc.WriteIconWhenThumbnailNotAvailable;
        retval.RasterSize = sc.RasterSize;

        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }
    }


    /// <summary>
    /// Get the serializable configuration for the Visualization definition
    /// </summary>
    private static SerializablePublishingVisualizationConfiguration GetSerializableVisualizationSpecificConfiguration(
      BaseSpecificConfiguration c)
    {
      // Unlike the other helpers, this one is declared to return the concrete serializable
      // visualization type rather than the base type.
      var retval = new SerializablePublishingVisualizationConfiguration();
      try
      {
        var sc = c as VisualizationSpecificConfiguration;

        retval.EnablePublishAssembliesDwf = sc.EnablePublishAssembliesDwf;
        retval.EnablePublishDrawingsDwf = sc.EnablePublishDrawingsDwf;
        retval.EnablePublishPartsDwf = sc.EnablePublishPartsDwf;
        retval.EnablePublishPresentationsDwf = sc.EnablePublishPresentationsDwf;
        retval.EnableOnlySystemDwfAssemblies = sc.EnableOnlySystemDwfAssemblies;
        retval.EnableOnlySystemDwfDrawings = sc.EnableOnlySystemDwfDrawings;
        retval.EnableOnlySystemDwfParts = sc.EnableOnlySystemDwfParts;
        retval.EnableOnlySystemDwfPresentations = sc.EnableOnlySystemDwfPresentations;

        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject, GetDescription(c.PublishModule), e.Message));
      }
    }

    #region toPublisherConfig
    /// <summary>
    /// Convert a SerializablePublisherConfig to PublisherConfig
    /// </summary>
    public static PublisherConfig ToPublisherConfig(this SerializablePublisherConfig pc, PublisherConfigurationCore vpcCore)
    {
      // Created before the try, so both the early return and the normal path hand back an object,
      // never null.
      var retval = new PublisherConfig();
      try
      {
        // If either argument is null, the result is an empty PublisherConfig whose sections all
        // keep their constructor defaults. No exception is thrown.
        if (pc == null || vpcCore == null)
        {
          return retval;
        }

        retval.ConfigVersion = pc.ConfigVersion;
        retval.AssemblyVersion = pc.AssemblyVersion;

        // The next three sections are converted only when present. A missing section keeps
        // whatever the new PublisherConfig was constructed with, not null.
        if (pc.HistoryOfMigrationConfigs != null)
        {
          retval.HistoryOfMigrationConfigs = ToHistoryOfMigrationConfigs(pc.HistoryOfMigrationConfigs);
        }

        if (pc.GeneralConfig != null)
        { 
          retval.General  = ToGeneralConfig(pc.GeneralConfig);
        }

        if (pc.EntityTypesConfigs != null)
        {
          retval.EntityTypesConfigs = ToEntityTypesConfigs(pc.EntityTypesConfigs, vpcCore);
        }

        if (  pc.PublishersJobsConfig != null)
        {
          retval.PublishersJobsConfig = ToPublishersJobsConfigs(pc.PublishersJobsConfig);
        }

        // These two converters are called even when their source section is null. Whether that
        // gives an empty result or a null is decided inside them.
        retval.PackAndGoConfigs = ToPackAndGoConfigs(pc.PackAndGoConfigs, vpcCore);

        retval.Behaviours = ToBehavioursConfig(pc.Behaviours);
      }
      catch (Exception e)
      {
        // Every failure below is caught here and wrapped again with this method's prefix. A
        // failing general section therefore reaches the caller as "Extensions/ToPublisherConfig:"
        // followed by the inner helper's own prefixed message.
        throw new Exception(string.Format("Extensions/ToPublisherConfig:\r\n{0}", e.Message));
      }

      return retval;

    }

    /// <summary>
    /// Convert a serializable history of migration configs in a history of migration configs
    /// </summary>
    private static List<HistoryOfMigrationConfig> ToHistoryOfMigrationConfigs(this List<SerializableHistoryOfMigrationConfiguration> serializedHistoryOfMigrationConfigs)
    {

      // A null source gives an empty list rather than null, so callers can enumerate the result
      // directly.
      var retval = new List<HistoryOfMigrationConfig>();

      if ( serializedHistoryOfMigrationConfigs == null)
      {
        return retval;
      }

      serializedHistoryOfMigrationConfigs.ForEach(sc =>
      {
        // A null element in the source list becomes a null entry in the result, because
        // ToHistoryOfMigrationConfig returns null for null input. The list keeps its original
        // length and order.
        var c = ToHistoryOfMigrationConfig(sc);
        retval.Add(c);
      });


      return retval;
    }

    /// <summary>
    /// Convert a serializable history of migration config in a history of migration config
    /// </summary>
    private static HistoryOfMigrationConfig ToHistoryOfMigrationConfig(this SerializableHistoryOfMigrationConfiguration config)
    {
      try
      {
        if (config == null)
        {
          return null;
        }


        DateTime mt;
        // The return value of TryParse is ignored. If MigratedTime is null or cannot be parsed
        // with the current culture, mt is left as DateTime.MinValue. For example, "abc" results in
        // a history entry timestamped DateTime.MinValue.
        DateTime.TryParse(config.MigratedTime, out mt);

        return new HistoryOfMigrationConfig(config.Name,mt);

      }
      catch (Exception e)
      {
        throw new Exception(string.Format("Extensions/ToSerializablePublishersJobsConfigs: {0}.\r\n{1}", Resources.ErrorDuringConversionOfConfigurationObjects, e.Message));
      }

    }

    /// <summary>
    /// Convert serializable general config in  general config
    /// </summary>
    private static GeneralConfiguration ToGeneralConfig(this SerializableGeneralConfuration config)
    {
      // When config is null, a default GeneralConfiguration is returned, so ToPublisherConfig
      // never stores null here.
      var retval = new GeneralConfiguration();

      try
      {
        if (config == null)
        {
          return retval;
        }

        retval.LoggingLevel = config.LoggingLevel;
        retval.SelectedLanguage = config.SelectedLanguage;
        retval.KillAutoCadApplication = config.KillAutoCadApplication;
        retval.KillInventorApplication = config.KillInventorApplication;
        retval.KillOfficeApplications = config.KillOfficeApplications;
  
        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format("Extensions/ToGeneralConfig: {0}.\r\n{1}", Resources.ErrorDuringConversionOfConfigurationObjects, e.Message));
      }
    }


    /// <summary>
    /// Convert a serializable PublishersJobsConfiguration in PublishersJobsConfiguration
    /// </summary>
    private static PublishersJobsConfiguration ToPublishersJobsConfigs( this SerializablePublishersJobsConfiguration config)
    {
      // Jobs are appended to the list that PublishersJobsConfiguration already exposes after
      // construction. No new list is assigned here.
      var retval = new PublishersJobsConfiguration();

      try
      {
        // A null config, a null job list or an empty job list all give the default object with no
        // jobs added. Each job's JobName is written to JobType, the reverse of the mapping used
        // when serializing visualization jobs.
        if (config != null && config.Jobs != null && config.Jobs.Any())
        {
          config.Jobs.ForEach(sji =>
          {
            var pji = new PublisherJobItem();
            pji.JobType = sji.JobName;
            pji.Priority = sji.Priority;
            retval.Jobs.Add(pji);
          });

        }

        return retval;
      }
      catch (Exception e)
      {
        throw new Exception(string.Format("Extensions/ToSerializablePublishersJobsConfigs: {0}.\r\n{1}", Resources.ErrorDuringConversionOfConfigurationObjects, e.Message));
      }
    }

    /// <summary>
    /// Conveert a list of serializable entity type configurations in list of entity type configurations
    /// </summary>
    private static List<EntityTypeConfiguration> ToEntityTypesConfigs(this List<SerializableEntityTypeConfiguration> entityTypesConfig, 
      PublisherConfigurationCore vpcCore)
    {

      // A null input returns an empty list. Elements are converted one by one in their original
      // order.
      var retval = new List<EntityTypeConfiguration>();

      try
      {
        if ( entityTypesConfig == null)
        {
          return retval;
        }

        entityTypesConfig.ForEach(e => {

          // A null element does not become null here. ToEntityTypesConfig returns a fresh
          // configuration with EntityClassIds.NA, so the list can hold NA placeholder entries.
          var c = ToEntityTypesConfig(e, vpcCore);

          retval.Add(c);
        });
      }
      catch (Exception)
      {
        // Rethrowing with a bare throw keeps the original stack trace. The exception already
        // carries the entity-specific message built in ToEntityTypesConfig.
        throw;
      }
     
      return retval;

    }

    /// <summary>
    /// Convert a serializable EntityTypesConfig object in EntityTypesConfig
    /// </summary>
    private static EntityTypeConfiguration ToEntityTypesConfig(this SerializableEntityTypeConfiguration c,  
      PublisherConfigurationCore vpcCore)
    {
      // Starting from EntityClassIds.NA means a null input still yields a usable object. That
      // object is tagged NA and has none of the assignments below applied.
      var retval = new EntityTypeConfiguration(EntityClassIds.NA);
      try
      {
        if (c == null)
        {
          return retval;
        }

        retval.EntityClassId = c.EntityClassId;

        // This guards against the constructor leaving the publish command settings unset. It must
        // run before the five flag assignments that follow, or they would dereference null.
        if (retval.PublishCommandConfig == null)
        {
          retval.PublishCommandConfig = new PublishCommandConfiguration();
        }
        retval.PublishCommandConfig.ShowJobPublishCommand = c.ShowJobPublishCommand;
        retval.PublishCommandConfig.ShowLocalPublishCommand = c.ShowLocalPublishCommnad;
        retval.PublishCommandConfig.ShowPublishedFilesCommand = c.ShowPublishedFilesCommand;
        retval.PublishCommandConfig.ShowPackAndGoCommand = c.ShowPackAndGoCommand;
        retval.PublishCommandConfig.ShowTabOfPublishedFiles = c.ShowTabOfPublishedFiles;

        // Every publishing module list is converted through the same
        // ToPublishingModuleConfigurations call, with vpcCore passed along. What happens for a
        // null source list is left to that helper.
        retval.AutoCadDwgs = ToPublishingModuleConfigurations(c.AutoCadDwgs, vpcCore);
        retval.AutoCadPdfs = ToPublishingModuleConfigurations(c.AutoCadPdfs, vpcCore);
        retval.AutoCadRasters = ToPublishingModuleConfigurations(c.AutoCadRasters, vpcCore);
        retval.InventorDrawingToAutoCads = ToPublishingModuleConfigurations(c.InventorDrawingToAutoCads, vpcCore);
        retval.InventorDxfs = ToPublishingModuleConfigurations(c.InventorDxfs, vpcCore);
        retval.InventorPdfs = ToPublishingModuleConfigurations(c.InventorPdfs, vpcCore);
        retval.InventorRasters = ToPublishingModuleConfigurations(c.InventorRasters, vpcCore);
        retval.InventorSats = ToPublishingModuleConfigurations(c.InventorSats, vpcCore);
        retval.InventorSteps = ToPublishingModuleConfigurations(c.InventorSteps, vpcCore);
        retval.InventorGeos = ToPublishingModuleConfigurations(c.InventorGeos, vpcCore);
        retval.InventorStls = ToPublishingModuleConfigurations(c.InventorStls, vpcCore);
        retval.InventorJts = ToPublishingModuleConfigurations(c.InventorJts, vpcCore);
        retval.InventorBoms = ToPublishingModuleConfigurations(c.InventorBoms, vpcCore);
        retval.OfficePdfs = ToPublishingModuleConfigurations(c.OfficePdfs, vpcCore);
        retval.CopyNativeFiles = ToPublishingModuleConfigurations(c.CopyNativeFiles, vpcCore);
        // The source and target names differ here. Thumbnails feeds PublishingThumbnails and
        // Visualizations feeds PublishingVisualizations, so adding a module means matching each
        // pair by hand.
        retval.PublishingThumbnails = ToPublishingModuleConfigurations(c.Thumbnails, vpcCore);
        retval.PublishingVisualizations = ToPublishingModuleConfigurations(c.Visualizations, vpcCore);
        retval.Eplans = ToPublishingModuleConfigurations(c.Eplans, vpcCore);

        retval.UpdateVisualisations = ToPublishingModuleConfigurations(c.UpdateVisualisations, vpcCore);
      }
      catch (Exception e)
      {
        // The message includes the entity class description, which helps locate the failing entity
        // in a list of many.
        throw new Exception(string.Format("Extensions/ToEntityTypesConfig: {0} '{1}'.\r\n{2}", Resources.ErrorDuringConversionOfConfigurationObjectsForEntity , GetDescription(c.EntityClassId), e.Message));
      }


      // The return is outside the try, so a failed conversion never returns a partly filled
      // object. It always throws instead.
      return retval;
    }



    #endregion toPublisherConfig
  }
}
