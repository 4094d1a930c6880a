/*
 * Option classes for the Inventor publishing modules, each derived from the Inventor base, so all
 * of them also carry DeferUpdates and UpdateInventorDocumentType. Each constructor runs after the
 * base constructors, sets its own PublishingModule and then its format defaults, which remain for
 * any element the XML omits. Which class is built on load is chosen by the xsi:type on the
 * SpecificConfig element, using the XmlInclude lists on the base classes.
 */
using Ixsato.VaultPublisherConfiguration.Enums;
using System.Xml.Serialization;


namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Inventor PDF options: the sheet range or all sheets, a custom property and value, and a
    /// target colour system.
    /// </summary>
    public class SerializableInventorPdfConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorPdfConfiguration()
        {
            // When this runs, the base constructors have already set UpdateInventorDocumentType to
            // UpdateDocuments; this constructor sets the module and a sheet range of 1 to 1, with
            // PublishAllSheets off.
            PublishingModule = PublishModuleTypes.InventorPdf;
            PublishAllSheets = false;
            PublishFromSheet = 1;
            PublishToSheet = 1;
            // A null string element is left out when written and stays null when read back;
            // CustomValue starts at 0.
            CustomProperty = null;
            CustomValue = 0;
            TargetCustomColourSystem = string.Empty;
        }

        [XmlElement("PublishAllSheets")]
        public bool PublishAllSheets { get; set; }

        [XmlElement("PublishFromSheet")]
        public int PublishFromSheet { get; set; }

        [XmlElement("PublishToSheet")]
        public int PublishToSheet { get; set; }

        [XmlElement("CustomProperty")]
        public string CustomProperty { get; set; }

        [XmlElement("CustomValue")]
        public int CustomValue { get; set; }



        [XmlElement("TargetCustomColourSystem")]
        public string TargetCustomColourSystem { get; set; }
    }

    /// <summary>
    /// Inventor DXF options: whether to publish as one file, and a style sheet name.
    /// </summary>
    public class SerializableInventorDxfConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorDxfConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorDxf;
            PublishAsOne = false;
            StyleSheetName = string.Empty;
        }

        [XmlElement("PublishAsOne")]
        public bool PublishAsOne { get; set; }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }
    }

    /// <summary>
    /// Inventor STEP options: the publishing type, style sheet, file version and export flags.
    /// </summary>
    public class SerializableInventorStepConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorStepConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorStep;
            PublishingType = NativeFormatPublishingTypes.SingleFile;
            StyleSheetName = string.Empty;
            // Defaults are AP203 with GenerateAssemblyStructure on; every later flag starts off.
            FileVersion = FileVersions.AP203;
            GenerateAssemblyStructure = true;
            PublishAsPoints = false;
            ExportParameters = false;
            ExportDrawingView = false;
            ExportFlatPatternView = false;
            ExportRefGeometry = false;
            VisibleOnly = false;
            SupressPrompt = false;
            SimplifyLogo = false;
        }

        /// <summary>
        /// Each format class stores PublishingType under its own element name, here
        /// StepPublishDesignType.
        /// </summary>
        [XmlElement("StepPublishDesignType")]
        public NativeFormatPublishingTypes PublishingType { get; set; }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }

        [XmlElement("FileVersion")]
        public FileVersions FileVersion { get; set; }

        [XmlElement("GenerateAssemblyStructure")]
        public bool GenerateAssemblyStructure { get; set; }

        [XmlElement("PublishAsPoint")]
        public bool PublishAsPoints { get; set; }

        [XmlElement("ExportParameters")]
        public bool ExportParameters { get; set; }

        [XmlElement("ExportDrawingView")]
        public bool ExportDrawingView { get; set; }

        [XmlElement("ExportFlatPatternView")]
        public bool ExportFlatPatternView { get; set; }

        [XmlElement("ExportRefGeometry")]
        public bool ExportRefGeometry { get; set; }

        /// <summary>
        /// VisibleOnly is stored under the element name VisibilityOption, which the STL and SAT
        /// classes use as well.
        /// </summary>
        [XmlElement("VisibilityOption")]
        public bool VisibleOnly { get; set; }

        /// <summary>
        /// The element name given here is the one stored files use, not the property name.
        /// </summary>
        [XmlElement("SuppressPrompt")]
        public bool SupressPrompt { get; set; }

        [XmlElement("SimplifyLogo")]
        public bool SimplifyLogo { get; set; }
    }

    /// <summary>
    /// Inventor STL options: the publishing type, style sheet, buffer format, assembly structure,
    /// scale, resolution, colour and visibility.
    /// </summary>
    public class SerializableInventorStlConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorStlConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorStl;
            PublishingType = NativeFormatPublishingTypes.SingleFile;
            StyleSheetName = string.Empty;
            BufferFormat = BufferFormats.Binary;
            GenerateAssemblyStructure = false;
            // ExportScale starts at 1.0; colour export and visible-only start on, and assembly
            // structure starts off, unlike in STEP.
            ExportScale = 1;
            ExportResolution = ExportResolutions.Medium;
            ExportColor = true;
            VisibleOnly = true;
        }

        [XmlElement("StlPublishDesignType")]
        public NativeFormatPublishingTypes PublishingType { get; set; }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }

        /// <summary>
        /// BufferFormat is written under the element name FileVersion, so stored files must use
        /// that name for this value.
        /// </summary>
        [XmlElement("FileVersion")]
        public BufferFormats BufferFormat { get; set; }

        [XmlElement("GenerateAssemblyStructure")]
        public bool GenerateAssemblyStructure { get; set; }

        [XmlElement("ExportScale")]
        public double ExportScale { get; set; }

        [XmlElement("ExportResolution")]
        public ExportResolutions ExportResolution { get; set; }

        [XmlElement("ExportColor")]
        public bool ExportColor { get; set; }

        [XmlElement("VisibilityOption")]
        public bool VisibleOnly { get; set; }
    }

    /// <summary>
    /// Inventor JT options; by default only PMI data is published.
    /// </summary>
    public class SerializableInventorJtConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorJtConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorJt;
            PublishCollaborationData = false;
            PublishLightWeightData = false;
            PublishPMIData = true;
            PublishProductDataOnly = false;
        }

        [XmlElement("PublishCollaborationData")]
        public bool PublishCollaborationData { get; set; }

        [XmlElement("PublishLightWeightData")]
        public bool PublishLightWeightData { get; set; }

        [XmlElement("PublishPMIData")]
        public bool PublishPMIData { get; set; }

        [XmlElement("PublishProductDataOnly")]
        public bool PublishProductDataOnly { get; set; }
    }

    /// <summary>
    /// Inventor BOM options: a style sheet and the BOM type, which defaults to Structured.
    /// </summary>
    public class SerializableInventorBomConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorBomConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorBom;
            // With a null style sheet the element is left out of the XML, and it stays null after
            // reading.
            StyleSheetName = null;
            BomType = BomTypes.Structured;
        }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }

        [XmlElement("BomType")]
        public BomTypes BomType { get; set; }
    }

    /// <summary>
    /// Inventor SAT options: the publishing type, style sheet, SAT version, precision, visibility,
    /// export flags and scale.
    /// </summary>
    public class SerializableInventorSatConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorSatConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorSat;
            PublishingType = NativeFormatPublishingTypes.SingleFile;
            StyleSheetName = string.Empty;
            // Defaults are version v7 with Super precision, visible-only on, every other export
            // flag off, and a scale of 1.0.
            SATVersion = SatVersions.v7;
            Precision = SatPrecisions.Super;
            VisibleOnly = true;
            ExportActiveViewOnly = false;
            ExportMiddleSurfaces = false;
            ExportMiddleCurves = false;
            ExportRefGeometry = false;
            ExportScale = 1;
        }

        [XmlElement("SatPublishDesignType")]
        public NativeFormatPublishingTypes PublishingType { get; set; }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }

        [XmlElement("SATVersion")]
        public SatVersions SATVersion { get; set; }

        [XmlElement("VisibilityOption")]
        public bool VisibleOnly { get; set; }

        [XmlElement("ExportActiveView")]
        public bool ExportActiveViewOnly { get; set; }

        [XmlElement("ExportMidSurfaces")]
        public bool ExportMiddleSurfaces { get; set; }

        [XmlElement("ExportMidCurves")]
        public bool ExportMiddleCurves { get; set; }

        [XmlElement("ExportRefGeometry")]
        public bool ExportRefGeometry { get; set; }

        /// <summary>
        /// The property is stored under the element name given here, which stored files must use.
        /// </summary>
        [XmlElement("Presicion")]
        public SatPrecisions Precision { get; set; }

        [XmlElement("ExportScale")]
        public double ExportScale { get; set; }


    }

    /// <summary>
    /// Options for converting Inventor drawings to AutoCAD: the conversion option and the sheet
    /// selected, which starts at 1.
    /// </summary>
    public class SerializableInventorDrawingToAutoCadConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorDrawingToAutoCadConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorDrawingToAutoCad;
            ConversionOptions = ConversionOptionsTypes.ConvertStandardSheet;
            SheetSelection = 1;
        }

        [XmlElement("ConversionOption")]
        public ConversionOptionsTypes ConversionOptions { get; set; }

        [XmlElement("SheetSelection")]
        public int SheetSelection { get; set; }
    }

    /// <summary>
    /// Adds no fields; it only marks the SpecificConfig as the InventorRaster module.
    /// </summary>
    public class SerializableInventorRasterConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorRasterConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorRaster;
        }
    }

    /// <summary>
    /// Inventor Geo options: the page range, which starts at 1 to 1, and a resolution that starts
    /// at 100.
    /// </summary>
    public class SerializableInventorGeoConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventorGeoConfiguration()
        {
            PublishingModule = PublishModuleTypes.InventorGeo;
            PublishFromPage = 1;
            PublishToPage = 1;
            Resolution = 100;
        }

        [XmlElement("PublishFromPage")]
        public int PublishFromPage { get; set; }

        [XmlElement("PublishToPage")]
        public int PublishToPage { get; set; }

        [XmlElement("Resolution")]
        public double Resolution { get; set; }
    }

    /// <summary>
    /// Inventor 3D PDF options: the same sheet range and colour system fields as the PDF class,
    /// with a Description attribute but no custom property or value.
    /// </summary>
    public class SerializableInventor3dPdfConfiguration : SerializableInventorBaseSpecificConfiguration
    {
        public SerializableInventor3dPdfConfiguration()
        {
            PublishingModule = PublishModuleTypes.Inventor3dPdf;
            PublishAllSheets = false;
            PublishFromSheet = 1;
            PublishToSheet = 1;
            TargetCustomColourSystem = string.Empty;
        }

        /// <summary>
        /// Description attribute of the SpecificConfig element, separate from the enclosing
        /// setting's Description.
        /// </summary>
        [XmlAttribute("Description")]
        public string DisplayName { get; set; }

        [XmlElement("PublishAllSheets")]
        public bool PublishAllSheets { get; set; }

        [XmlElement("PublishFromSheet")]
        public int PublishFromSheet { get; set; }

        [XmlElement("PublishToSheet")]
        public int PublishToSheet { get; set; }

        [XmlElement("TargetCustomColourSystem")]
        public string TargetCustomColourSystem { get; set; }
    }
}
