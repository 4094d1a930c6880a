/*
 * Converts stored module-specific publishing configurations into runtime configuration objects,
 * and converts runtime naming rules into XML-serializable items. Each Get…SpecificConfiguration
 * method casts the serializable base object to the subtype it expects. It then copies the fields
 * onto a new runtime configuration, turning integer flag fields into enum values. Any failure
 * during that copy is rethrown as one exception whose message names the publishing module. The
 * other direction starts at ToNamigXml, which walks a list of naming items, picks a helper by
 * naming type and collects the results in input order. All naming helpers except the
 * numbering-scheme one pass replacement pairs through ToReplaceItemXml.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.VaultPublisherConfiguration.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vault = Autodesk.Connectivity.WebServices;
using vGet = Autodesk.DataManagement.Client.Framework.Forms.Library;

namespace Ixsato.VaultPublisherConfiguration
{
  public static partial class Extensions
  {
    /// <summary>
    /// Builds the runtime Inventor geometry configuration from its serializable form, grouped as
    /// general export settings followed by bend, bend-extent, text, sketch, punch-tool,
    /// bend-builder, material-converter and quadrant-move settings. Each *Flag integer is cast to
    /// its enum; the other fields are copied unchanged.
    /// </summary>
    private static BaseSpecificConfiguration GetInventorGeoSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      InventorGeoSpecificConfiguration retval = new();

      try
      {
        // The as-cast yields null when c is not this subtype, so the first property read then
        // throws a NullReferenceException, which the catch below turns into the module-named
        // error.
        SerializableInventorGeoConfiguration spec = c as SerializableInventorGeoConfiguration;
        retval.DeferUpdates = spec.DeferUpdates;
        retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = spec.InventorPublishingApplication;
        retval.GeoPublishingType = spec.GeoPublishingType;
        // A cast from an integer to an enum does not check the value, so a stored number with no
        // matching enum member is carried through as that raw number rather than rejected.
        retval.InnerLineColor = (ColorEnum)spec.InnerLineColorFlag;
        retval.InnerLineType = (LineTypeEnum)spec.InnerLineTypeFlag;
        retval.OpenInViewer = spec.OpenInViewer;
        retval.OuterLineColor = (ColorEnum)spec.OuterLineColorFlag;
        retval.OuterLineType = (LineTypeEnum)spec.OuterLineTypeFlag;
        retval.Precision = spec.Precision;
        retval.SplineTolerance = spec.SplineTolerance;
        retval.Units = (UnitsEnum)spec.UnitsFlag;

        retval.BendsMarkerActivate = spec.BendsMarkerActivate;
        retval.BendsMarkerColor = (ColorEnum)spec.BendsMarkerColorFlag;
        retval.BendsMarkerLength = spec.BendsMarkerLength;
        retval.BendsMarkerPointSymbolStyle = (PointSymbolEnum)spec.BendsMarkerPointSymbolStyleFlag;
        retval.BendsMarkerLineType = (LineTypeEnum)spec.BendsMarkerLineTypeFlag;
        retval.BendsMarkerOffset = spec.BendsMarkerOffset;

        retval.BendExtentsMarkerActivate = spec.BendExtentsMarkerActivate;
        retval.BendExtentsMarkerActivateForMultipleBendRadius = spec.BendExtentsMarkerActivateForMultipleBendRadius;
        retval.BendExtentsMarkerColor = (ColorEnum)spec.BendExtentsMarkerColorFlag;
        retval.BendExtentsMarkerLength = spec.BendExtentsMarkerLength;
        retval.BendExtentsMarkerLineType = (LineTypeEnum)spec.BendExtentsMarkerLineTypeFlag;
        retval.BendExtentsMarkerOffset = spec.BendExtentsMarkerOffset;
        retval.BendExtentsMarkerSize = spec.BendExtentsMarkerSize;
        retval.BendExtentsMarkerPointSymbolStyle = (PointSymbolEnum)spec.BendExtentsMarkerPointSymbolStyleFlag;

        retval.TextMarkerActivate = spec.TextMarkerActivate;
        retval.TextMarkerColor = (ColorEnum)spec.TextMarkerColorFlag;
        retval.TextMarkerFontSize = spec.TextMarkerFontSize;
        retval.TextMarkerLocationSketchName = spec.TextMarkerLocationSketchName;

        retval.SketchMarkerActivate = spec.SketchMarkerActivate;
        retval.SketchMarkerColor = (ColorEnum)spec.SketchMarkerColorFlag;
        retval.SketchMarkerLineType = (LineTypeEnum)spec.SketchMarkerLineTypeFlag;
        retval.SketchMarkerPointColor = (ColorEnum)spec.SketchMarkerPointColorFlag;
        retval.SketchMarkerPointSymbol = (PointSymbolEnum)spec.SketchMarkerPointSymbolFlag;
        // The sketch names are stored as one string; the shared Common helper splits it into a
        // list, which is then turned into the array the runtime configuration holds.
        retval.SketchMarkerSketchNames = Services.Common.SeparateStringToList(spec.SketchMarkerSketchNames).ToArray();
        retval.SketchMarkerIncludeCenterPoints = spec.SketchMarkerIncludeCenterPoints;

        retval.PunchToolMarkerActivate = spec.PunchToolMarkerActivate;
        retval.PunchToolMarkerIncludeCenterPoints = spec.PunchToolMarkerIncludeCenterPoints;
        retval.PunchToolMarkerInclude2dRepresentation = spec.PunchToolMarkerInclude2dRepresentation;
        retval.PunchToolMarkerIncludePunchToolId = spec.PunchToolMarkerIncludePunchToolId;
        retval.PunchToolCenterSymbol = (PointSymbolEnum)spec.PunchToolCenterSymbolFlag;
        retval.PunchToolCenterColor = (ColorEnum)spec.PunchToolCenterColorFlag;
        retval.PunchToolLineType = (LineTypeEnum)spec.PunchToolLineTypeFlag;
        retval.PunchToolLineColor = (ColorEnum)spec.PunchToolLineColorFlag;
        retval.PunchToolIdTextSize = spec.PunchToolIdTextSize;
        retval.PunchToolIdTextColor = (ColorEnum)spec.PunchToolIdTextColorFlag;
        retval.PunchToolIdInheritPunchToolAngleToText = spec.PunchToolIdInheritPunchToolAngleToText;
        retval.PunchToolIdHorizontalTextAlign = (HorizontalTextAlignEnum)spec.PunchToolIdHorizontalTextAlignFlag;
        retval.PunchToolIdVerticalTextAlign = (VerticalTextAlignEnum)spec.PunchToolIdVerticalTextAlignFlag;

        retval.BoostBendBuilderActivate = spec.BoostBendBuilderActivate;
        retval.BoostBendBuilderBendLineColor = (ColorEnum)spec.BoostBendBuilderBendLineColorFlag;
        retval.BoostBendBuilderBendLineTypeDown = (LineTypeEnum)spec.BoostBendBuilderBendLineTypeDownFlag;
        retval.BoostBendBuilderBendLineTypeUp = (LineTypeEnum)spec.BoostBendBuilderBendLineTypeUpFlag;
        retval.BoostBendBuilderBendMethod = (BendMethodEnum)spec.BoostBendBuilderBendMethodFlag;
        retval.BoostBendBuilderBendTechnic = (BendTechnicEnum)spec.BoostBendBuilderBendTechnicFlag;
        retval.BoostBendBuilderBendType = (BendTypeEnum)spec.BoostBendBuilderBendTypeFlag;
        retval.BoostBendBuilderAttributesLibFileName = spec.BoostBendBuilderAttributesLibFileName;
        retval.BoostBendBuilderIgnoreThicknessForAttributes = spec.BoostBendBuilderIgnoreThicknessForAttributes;
        retval.BoostBendBuilderIgnoreInnerRadiusForAttributes = spec.BoostBendBuilderIgnoreInnerRadiusForAttributes;

        retval.MaterialConverterActivate = spec.MaterialConverterActivate;
        retval.MaterialConverterTableFileName = spec.MaterialConverterTableFileName;

        // The last assignment; if every copy above succeeds, the fully populated object is
        // returned below.
        retval.MoveToFirstQuadrantActivate = spec.MoveToFirstQuadrantActivate;
      }
      catch (Exception ex)
      {
        // Only the original exception's message is kept, formatted into the resource text after
        // the module's description; the original exception object itself is not attached to the
        // new one.
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Builds the runtime Inventor STL configuration. Every field here is copied directly, with no
    /// flag-to-enum conversion, and a non-matching input fails in the same wrapped way as the
    /// geometry case.
    /// </summary>
    private static BaseSpecificConfiguration GetInventorStlSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      InventorStlSpecificConfiguration retval = new();

      try
      {
        SerializableInventorStlConfiguration spec = c as SerializableInventorStlConfiguration;
        retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = spec.InventorPublishingApplication;
        retval.AllowMoveMeshNode = spec.AllowMoveMeshNode;
        retval.ExportColor = spec.ExportColor;
        retval.ExportFileStructure = spec.ExportFileStructure;
        retval.ExportUnits = spec.ExportUnits;
        retval.Resolution = spec.Resolution;
        retval.SurfaceDeviation = spec.SurfaceDeviation;
        retval.AspectRatio = spec.AspectRatio;
        retval.MaxEdgeLength = spec.MaxEdgeLength;
        retval.NormalDeviation = spec.NormalDeviation;
        retval.OutputFileType = spec.OutputFileType;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Builds the runtime Inventor JT configuration, including the configuration-file switch and
    /// path and the flags for work features, sketches, manufacturing information and B-rep output,
    /// all copied one to one.
    /// </summary>
    private static BaseSpecificConfiguration GetInventorJtSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      InventorJtSpecificConfiguration retval = new();

      try
      {
        SerializableInventorJtConfiguration spec = c as SerializableInventorJtConfiguration;
        retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = spec.InventorPublishingApplication;
        retval.OutputFileType = spec.OutputFileType;
        retval.UseConfigurationFile = spec.UseConfigurationFile;
        retval.ConfigurationFile = spec.ConfigurationFile;
        retval.WorkPlanes = spec.WorkPlanes;
        retval.WorkAxes = spec.WorkAxes;
        retval.WorkPoints = spec.WorkPoints;
        retval.Sketches = spec.Sketches;
        retval.ProductManufacturingInformation = spec.ProductManufacturingInformation;
        retval.XTBrep = spec.XTBrep;
        retval.JTBrep = spec.JTBrep;
        retval.FileStructure = spec.FileStructure;
        retval.Version = spec.Version;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Builds the runtime Inventor BOM configuration: output type, exported view, columns,
    /// structured level, virtual-component switch, item delimiter and the extension setting are
    /// copied directly.
    /// </summary>
    private static BaseSpecificConfiguration GetInventorBomSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      InventorBomSpecificConfiguration retval = new();

      try
      {
        SerializableInventorBomConfiguration spec = c as SerializableInventorBomConfiguration;
        retval.UpdateInventorDocumentType = spec.UpdateInventorDocumentType;
        retval.InventorPublishingApplication = spec.InventorPublishingApplication;
        retval.OutputFileType = spec.OutputFileType;
        retval.ViewToExport = spec.ViewToExport;
        retval.BomColumns = spec.BomColumns;
        retval.StructuredViewLevel = spec.StructuredViewLevel;
        retval.ExportVirtualComponents = spec.ExportVirtualComponents;
        retval.ItemDelimiter = spec.ItemDelimiter;
        retval.GetBomExtension = spec.GetBomExtension;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Builds the runtime Office PDF configuration from its two sheet options.
    /// </summary>
    private static BaseSpecificConfiguration GetOfficePdfSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      OfficePdfSpecificConfiguration retval = new();

      try
      {
        SerializableOfficePdfConfiguration spec = c as SerializableOfficePdfConfiguration;
        retval.OnlyActiveSheets = spec.OnlyActiveSheets;
        retval.SheetAsSeparateFile = spec.SheetAsSeparateFile;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    private static BaseSpecificConfiguration GetEplanSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      EplanSpecificConfiguration retval = new();

      try
      {
        SerializableEplanConfiguration spec = c as SerializableEplanConfiguration;

        // Unlike the Inventor cases, a null or mismatched input does not throw here; it leaves a
        // default EplanSpecificConfiguration, so the caller always gets a non-null object.
        if (spec != null)
        {
          retval.FileLinkToItem = spec.FileLinkToItem;
        }
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Returns null for every input, so no runtime specific configuration exists for this module;
    /// the try block contains nothing that can throw.
    /// </summary>
    private static BaseSpecificConfiguration GetCopyNativeFilesSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      try
      {
        return null;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
    }

    private static BaseSpecificConfiguration GetUpdateVisualizationSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      var retval = new UpdateVisualizationSpecificConfiguration();

      try
      {
        SerializableUpdateVisulationConfiguration spec = c as SerializableUpdateVisulationConfiguration;
        // As with Eplan, a null or mismatched input returns a default configuration with no jobs
        // instead of failing.
        if (spec != null)
        {
          retval.AlwaysUpdateVisualization = spec.AlwaysUpdateVisualization;
          // Both a null list and an empty list skip the loop, so VisualizationJobs keeps whatever
          // the new object started with.
          if (spec.VisualizationsJobs != null &&
            spec.VisualizationsJobs.Any())
          {
            // Each stored job becomes one PublisherJobItem: JobName maps to JobType and Priority
            // is kept. For example, stored jobs A with priority 1 and B with priority 5 become two
            // items appended in that same order.
            spec.VisualizationsJobs.ForEach(ji =>
            {
              var jipv = new PublisherJobItem();
              jipv.JobType = ji.JobName;
              jipv.Priority = ji.Priority;
              retval.VisualizationJobs.Add(jipv);
            });
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }


    /// <summary>
    /// Builds the runtime thumbnail configuration: JPEG quality, raster format and size, and
    /// whether to write an icon when no thumbnail exists.
    /// </summary>
    private static BaseSpecificConfiguration GetThumbnailSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      ThumbnailSpecificConfiguration retval = new();

      try
      {
        SerializablePublishingThumbnailConfiguration spec = c as SerializablePublishingThumbnailConfiguration;
        retval.JepgQuality = spec.JepgQuality;
        retval.RasterFormat = spec.RasterFormat;
        retval.WriteIconWhenThumbnailNotAvailable = spec.WriteIconWhenThumbnailNotAvailable;
        retval.RasterSize = spec.RasterSize;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Builds the runtime visualization configuration from the DWF publish switches for assemblies,
    /// drawings, parts and presentations, plus the matching system-DWF-only switches.
    /// </summary>
    private static BaseSpecificConfiguration GetVisualizationSpecificConfiguration(SerializableBaseSpecificConfiguration c)
    {
      VisualizationSpecificConfiguration retval = new();

      try
      {
        SerializablePublishingVisualizationConfiguration spec = c as SerializablePublishingVisualizationConfiguration;
        retval.EnablePublishAssembliesDwf = spec.EnablePublishAssembliesDwf;
        retval.EnablePublishDrawingsDwf = spec.EnablePublishDrawingsDwf;
        retval.EnablePublishPartsDwf = spec.EnablePublishPartsDwf;
        retval.EnablePublishPresentationsDwf = spec.EnablePublishPresentationsDwf;
        retval.EnableOnlySystemDwfAssemblies = spec.EnableOnlySystemDwfAssemblies;
        retval.EnableOnlySystemDwfDrawings = spec.EnableOnlySystemDwfDrawings;
        retval.EnableOnlySystemDwfParts = spec.EnableOnlySystemDwfParts;
        retval.EnableOnlySystemDwfPresentations = spec.EnableOnlySystemDwfPresentations;
      }
      catch (Exception ex)
      {
        throw new Exception(string.Format(Resources.UnableConvertTheSpecificConfigurationForTheModule, GetDescription(c.PublishingModule), ex.Message));
      }
      return retval;
    }

    /// <summary>
    /// Produces one NamingItemXml per input item, in the same order, by dispatching on each item's
    /// NamingType; the returned NamingXml holds them in its Name list.
    /// </summary>
    public static NamingXml ToNamigXml(this List<NamingItem> nis)
    {
      NamingXml retval = new();
      nis.ForEach(ni =>
      {
        var nixml = new NamingItemXml();

        // A naming type that matches none of these cases keeps the empty NamingItemXml created
        // above, which still gets added to the output.
        switch (ni.NamingType)
        {
          case NamingTypes.ByCustomNaming:
            nixml = GetCustomNameItemNamingXml(ni);
            break;

          case NamingTypes.ByNumberingScheme:
            nixml = GetNumberingSchemeItemNamingXml(ni);
            break;

          case NamingTypes.ByVaultProperty:
            nixml = GetPropertyItemNamingXml(ni);
            break;

          case NamingTypes.ByEntityPropInstance:
            nixml = GetEntityItemNamingXml(ni);
            break;

          case NamingTypes.ByInventorRaster:
            nixml = GetInventorRasterItemNamingXml(ni);
            break;

          case NamingTypes.ByInventorDrawingSheet:
            nixml = GetInventorDrawingSheetItemNamingXml(ni);
            break;

          case NamingTypes.ByEplan:
            nixml = GetEplanItemNamingXml(ni);
            break;
        }

        // Set after the helper runs, so every output item records its source naming type,
        // including items from an unmatched case.
        nixml.NamingType = ni.NamingType;
        retval.Name.Add(nixml);
      });

      return retval;
    }

    /// <summary>
    /// A custom naming item carries its text in Value plus any replacement pairs.
    /// </summary>
    private static NamingItemXml GetCustomNameItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      // A null item yields an empty NamingItemXml rather than an exception.
      if (ni == null) return retval;

      if (ni.CustomProjectName != null)
      {
        retval.Value = ni.CustomProjectName.Value;
      }
      // Replacement pairs are copied whether or not CustomProjectName is set; a null ReplaceItems
      // list is skipped by the null-conditional call.
      ni.ReplaceItems?.ForEach(ri =>
      {
        retval.ReplaceItems.Add(ri.ToReplaceItemXml());
      });
      return retval;
    }

    /// <summary>
    /// Records the numbering scheme's entity class, and the scheme's identity and fields only for
    /// file numbering schemes.
    /// </summary>
    private static NamingItemXml GetNumberingSchemeItemNamingXml(NamingItem ni)
    {
      // With no NumberingScheme the class id falls back to the enum's default value.
      var retval = new NamingItemXml()
      {
        EntityClassId = ni.NumberingScheme?.EntityClassId ?? default,
      };
      // Example: a scheme whose EntityClassId is File and whose inner scheme is set yields its
      // name, SchmID and fields; any other class id yields only EntityClassId, with name, id and
      // fields left unset.
      if (ni != null && ni.NumberingScheme?.EntityClassId == EntityClassIds.File && ni.NumberingScheme.NumberingScheme != null)
      {
        retval.NumberingSchemeName = ni.NumberingScheme.NumberingScheme.Name;
        retval.NumberingSchemeId = ni.NumberingScheme.NumberingScheme.SchmID;
        retval.NumberingSchemeFields = ni.NumberingScheme.NumberingSchemeFields;
      }
      return retval;
    }

    /// <summary>
    /// Records the Vault property that supplies the name: its entity class, date conversion format,
    /// display name, id and data type.
    /// </summary>
    private static NamingItemXml GetPropertyItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      if (ni == null) return retval;
      if (ni.PropertyProjectName != null)
      {
        retval.EntityClassId = ni.PropertyProjectName.EntityClassId;
        // The date format and the property details are each optional; a missing part leaves the
        // matching XML fields unset while the rest are still filled.
        if (ni.PropertyProjectName.DateFormat != null)
        {
          retval.ConversionDateFormat = ni.PropertyProjectName.DateFormat.ConversionDateFormat;
        }
        if (ni.PropertyProjectName.Property != null && ni.PropertyProjectName.Property.VdfProperty != null)
        {
          retval.PropertyName = ni.PropertyProjectName.Property.VdfProperty.DisplayName;
          retval.PropertyId = ni.PropertyProjectName.Property.VdfProperty.Id;
          retval.DataType = ni.PropertyProjectName.Property.DataType;
        }
        // Here replacement pairs are copied only when PropertyProjectName is present; a null
        // PropertyProjectName returns an item with no pairs.
        ni.ReplaceItems?.ForEach(ri =>
        {
          retval.ReplaceItems.Add(ri.ToReplaceItemXml());
        });
      }
      return retval;
    }

    /// <summary>
    /// Records an entity-instance naming rule: the entity class, date format, chosen entity (name
    /// and master id), the property read from it, and a fixed property value if one is set.
    /// </summary>
    private static NamingItemXml GetEntityItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      if (ni == null) return retval;
      if (ni.EntityName != null)
      {
        // Falls back to the enum's default class id when no entity item is chosen.
        retval.EntityClassId = ni.EntityName.EntityItem?.EntityClassId ?? default;
        if (ni.EntityName.DateFormat != null)
        {
          retval.ConversionDateFormat = ni.EntityName.DateFormat.ConversionDateFormat;
        }
        if (ni.EntityName.EntityItem != null && ni.EntityName.EntityItem.VdfEntity != null)
        {
          retval.EntityName = ni.EntityName.EntityItem.VdfEntity.EntityName;
          retval.EntityId = ni.EntityName.EntityItem.VdfEntity.EntityMasterId;
        }
        if (ni.EntityName.Property != null && ni.EntityName.Property.VdfProperty != null)
        {
          retval.PropertyName = ni.EntityName.Property.VdfProperty.DisplayName;
          retval.PropertyId = ni.EntityName.Property.VdfProperty.Id;
          retval.DataType = ni.EntityName.Property.DataType;
        }
        if (ni.EntityName.PropertyValue != null)
        {
          // The property value is stored as text via ToString, so its original type is not kept in
          // the XML, only the DataType recorded above.
          retval.Value = ni.EntityName.PropertyValue.ToString();
        }
        // As with property naming, replacement pairs are added only inside the EntityName check.
        ni.ReplaceItems?.ForEach(ri =>
        {
          retval.ReplaceItems.Add(ri.ToReplaceItemXml());
        });
      }
      return retval;
    }

    /// <summary>
    /// Records only the Inventor raster naming type, plus replacement pairs; without
    /// InventorRasterName the type field stays unset.
    /// </summary>
    private static NamingItemXml GetInventorRasterItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      if (ni == null) return retval;
      if (ni.InventorRasterName != null)
      {
        retval.InventorRasterNamingType = ni.InventorRasterName.InventorRasterNamingType;
      }
      ni.ReplaceItems?.ForEach(ri =>
      {
        retval.ReplaceItems.Add(ri.ToReplaceItemXml());
      });
      return retval;
    }

    private static NamingItemXml GetInventorDrawingSheetItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      if (ni == null) return retval;
      if (ni.InventorDrawingSheetName != null)
      {
        // The source's InventorSheetNamingType is written to the XML field
        // InventorDrawingSheetNamingType.
        retval.InventorDrawingSheetNamingType = ni.InventorDrawingSheetName.InventorSheetNamingType;
      }
      ni.ReplaceItems?.ForEach(ri =>
      {
        retval.ReplaceItems.Add(ri.ToReplaceItemXml());
      });
      return retval;
    }

    /// <summary>
    /// Records only the Eplan naming type, plus replacement pairs copied even when EplanName is
    /// absent.
    /// </summary>
    private static NamingItemXml GetEplanItemNamingXml(NamingItem ni)
    {
      var retval = new NamingItemXml();
      if (ni == null) return retval;
      if (ni.EplanName != null)
      {
        retval.EplanNamingType = ni.EplanName.EplanNamingType;
      }
      ni.ReplaceItems?.ForEach(ri =>
      {
        retval.ReplaceItems.Add(ri.ToReplaceItemXml());
      });
      return retval;
    }

    /// <summary>
    /// Copies one replacement pair as its old value and new value; it reads ri directly, so each
    /// ReplaceItems entry must be non-null.
    /// </summary>
    private static ReplaceItemXml ToReplaceItemXml(this ReplaceItem ri)
    {
      return new ReplaceItemXml()
      {
        OldValue = ri.OldValue,
        NewValue = ri.NewValue,
      };
    }
  }
}
