/*
 * Declares the enum types shared by the configuration, grouped by region: Vault entities and
 * permissions, configuration state, publishing modules, jobs, targets and naming, then AutoCAD,
 * Inventor, Eplan and watermark options. Many start with NA = 0, so an unset field reads as NA.
 * Where the first member has no initializer, that member is the default; Permissions has no member
 * for 0. Members without an initializer count on by one from the member before, so inserting a
 * member shifts every later value. An alias shares its value, so turning a value into text may
 * give any of its names, while parsing accepts each of them.
 */
namespace Ixsato.VaultPublisherConfiguration.Enums
{
    // The enumerations the configuration, services and publishers name. Where a publisher (002, 006),
    // Pack and Go (013) or the watermarks (019) name a member differently, that name is an alias of the
    // same value. Values are stored in the central configuration by name.

    #region Vault
    public enum EntityClassIds
    {
        /// <summary>
        /// NA is 0 and the rest count up: File 1, Folder 2, Item 3, up to Unknown 18. The aliases
        /// at the end have explicit values and add no new numbers: Files and FileEntity are 1,
        /// Items is 3.
        /// </summary>
        NA = 0,
        File,
        Folder,
        Item,
        ItemMaster,
        ChangeOrder,
        CustomEntity,
        Batch,
        ChangeRequest,
        ConfigurationFile,
        Customer,
        Plant,
        ProjectChange,
        Request,
        SolutionChange,
        Supplier,
        UnmanagedFile,
        Workflow,
        Unknown,
        Files = File,
        FileEntity = File,
        Items = Item,
    }

    /// <summary>The value is the server's permission id.</summary>
    public enum Permissions
    {
        /// <summary>
        /// No member is 0, so default(Permissions) and an unset field hold a value with no name.
        /// </summary>
        ManageSite = 1,
        FileRename = 2,
        ItemRead = 3,
        ChangeOrderRead = 4,
    }

    public enum VaultProductTypes
    {
        /// <summary>
        /// not_specified is 0 and so the default; Workgroup is 1 and Professional 2.
        /// </summary>
        not_specified = 0,
        Workgroup,
        Professional,
    }

    public enum FileIdTypes
    {
        /// <summary>
        /// IterationId is 0 and so the default.
        /// </summary>
        IterationId,
        MasterId,
    }

    public enum ItemFileLinks
    {
        /// <summary>
        /// NA is 0, then Primary 1 through Attachment 7.
        /// </summary>
        NA = 0,
        Primary,
        PrimarySub,
        Secondary,
        SecondarySub,
        Tertiary,
        StandardComponent,
        Attachment,
    }

    public enum BehaviorAssignmentTypes
    {
        NA = 0,
        Default,
        Assignable,
        Disabled,
    }

    public enum PropertyTypes
    {
        NA = 0,
        String,
        Number,
        Boolean,
        Date,
        List,
    }
    #endregion Vault

    #region Configuration
    public enum ConfigControlType
    {
        /// <summary>
        /// No initializers, so General is 0 and the default.
        /// </summary>
        General,
        EntityType,
        PackAndGo,
        PublisherJobs,
        Behaviours,
    }

    public enum ConfigTypes
    {
        MultiSite,
        SingleSite,
    }

    public enum ConfigurationTypes
    {
        NA = 0,
        CentralConfiguration,
        SilentMode,
    }

    public enum ConfigurationStates
    {
        NA = 0,
        New,
        Changed,
        Deleted,
    }

    public enum SupportedLanguages
    {
        /// <summary>
        /// ByDefautl is 0, so an unset language holds it; En is 1 and Es 5.
        /// </summary>
        ByDefautl = 0,
        En,
        Cz,
        Pl,
        Fr,
        Es,
    }

    public enum BooleanValues
    {
        /// <summary>
        /// False is 0 and True 1.
        /// </summary>
        False = 0,
        True = 1,
    }

    public enum MeasuringUnits
    {
        /// <summary>
        /// NA is 0, Millimeters 1 and Inches 2. GeoEnums' UnitsEnum numbers the same units from 0,
        /// so a number can't pass between the two types unchanged.
        /// </summary>
        NA = 0,
        Millimeters,
        Inches,
    }

    public enum SynchronizeMethods
    {
        /// <summary>
        /// BySourceEntity is 0 and so the default.
        /// </summary>
        BySourceEntity,
        ByCustomSettings,
    }

    public enum SynchronizationOrSetItemPermitionTypes
    {
        SynchronizationByCategoryLifecycleRevision,
        SetItemPermission,
    }

    /// <summary>
    /// Severity of a result; the order matters: anything above Success counts as a failure.
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// Info is 1, Warning 2, Error 3, Critical 4 and Fatal 5; Succeeded is 0, so a zero result
        /// equals both Success and Succeeded.
        /// </summary>
        Success = 0,
        Info,
        Warning,
        Error,
        Critical,
        Fatal,
        Succeeded = Success,
    }
    #endregion Configuration

    #region Publishing
    public enum PublishModuleTypes
    {
        /// <summary>
        /// NA is 0 and AutoCadDwg 1, counting on to InventorPdf 6, Inventor3dPdf 13,
        /// PublishingThumbnail 22, Thumbnail 23 and NbPtRules 25. None, Undefined and Unknown are
        /// all 0, the upper-case AutoCAD names are 1 to 3, and InventorPdf3d is 13.
        /// </summary>
        NA = 0,
        AutoCadDwg,
        AutoCadPdf,
        AutoCadRaster,
        InventorDrawingToAutoCad,
        InventorDxf,
        /// <summary>
        /// The Inventor PDF settings page takes its display name from this member's description.
        /// </summary>
        InventorPdf,
        InventorRaster,
        InventorSat,
        InventorStep,
        InventorStl,
        InventorGeo,
        InventorJt,
        Inventor3dPdf,
        InventorBom,
        OfficePdf,
        Eplan,
        EplanPdf,
        CopyNativeFiles,
        DeepView,
        PublishingVisualization,
        UpdateVisualization,
        /// <summary>
        /// The thumbnail settings page takes its display name from this member's description.
        /// Thumbnail, the next member, is a separate value (23), not an alias.
        /// </summary>
        PublishingThumbnail,
        Thumbnail,
        PackAndGo,
        NbPtRules,
        None = NA,
        Undefined = NA,
        Unknown = NA,
        AUTO_CAD_DWG = AutoCadDwg,
        AUTO_CAD_PDF = AutoCadPdf,
        AUTO_CAD_RASTER = AutoCadRaster,
        InventorPdf3d = Inventor3dPdf,
    }

    public enum PublishingJobTypes
    {
        /// <summary>
        /// No aliases: InventorRasterJob is 8 and InventorRasterJobOld 9. The numbers don't line up
        /// with PublishModuleTypes: InventorPdf is 6 there and InventorPdfPublishJob 7 here, so a
        /// cast between the two types gives a different module.
        /// </summary>
        NA = 0,
        PublishJob,
        AutoCadDwgPublishJob,
        AutoCadPdfPublishJob,
        AutoCadRasterPublishJob,
        InventorDrawingToAutoCadPublishPublishJob,
        InventorDxfPublishJob,
        InventorPdfPublishJob,
        InventorRasterJob,
        InventorRasterJobOld,
        InventorSatPublishJob,
        InventorStepPublishJob,
        InventorStlPublishJob,
        InventorGeoPublishJob,
        InventorJtPublishJob,
        Inventor3dPdfPublishJob,
        InventorBomPublishJob,
        OfficePdfPublishJob,
        PublishEplanJob,
        CopyNativeFilesJob,
        PublishVisualizationJob,
        UpdateVisualization,
        PublishThumbnailJob,
    }

    public enum PublishingTargetTypes
    {
        /// <summary>
        /// Undefined is 0 like NA; FromVault is 1 and ToVault 2, the same values as the long names.
        /// </summary>
        NA = 0,
        PublishingOutFromVault,
        PublishingIntoVault,
        Printed,
        Eng_DRW_2D_ORIGINAL,
        VaultFile,
        Undefined = NA,
        FromVault = PublishingOutFromVault,
        ToVault = PublishingIntoVault,
    }

    public enum PublishToVaultTargetPathTypes
    {
        NA = 0,
        ToTheSameFolder,
        FolderSelection,
    }

    public enum PublishToVaultFilesAttachmentsTypes
    {
        /// <summary>
        /// DoNotAttached is 0, so an unset field reads as DoNotAttached.
        /// </summary>
        DoNotAttached = 0,
        StandardAttachment,
        HiddenAttachment,
        HiddenFile,
        CheckInAsFileVisualAttachment,
        CheckInAsHiddenFileVisualAttachment,
    }

    public enum PublishToVaultItemAttachmentsTypes
    {
        DoNotAttached = 0,
        Attachment,
        Secondary,
        Tertiary,
    }

    public enum PackAndGoPackageTypes
    {
        /// <summary>
        /// Only two values exist. ZipPackage, Zip, ZIPFile and ZipFile are all 0, the default.
        /// UncompressedPackage, Folder and NoPackageFileOnlyTargetDataStructure are all 1.
        /// </summary>
        ZipPackage = 0,
        UncompressedPackage,
        Zip = ZipPackage,
        ZIPFile = ZipPackage,
        ZipFile = ZipPackage,
        Folder = UncompressedPackage,
        NoPackageFileOnlyTargetDataStructure = UncompressedPackage,
    }

    public enum FileLocations
    {
        /// <summary>
        /// NotDefined is 0, LocalDirectory 1 and VaultDirectory 2.
        /// </summary>
        NA = 0,
        Local,
        Vault,
        NotDefined = NA,
        LocalDirectory = Local,
        VaultDirectory = Vault,
    }

    public enum CustomProcessTypes
    {
        NA = 0,
        PreProcessJob,
        PostProcessJob,
        PreProcessApplication,
        PostProcessApplication,
        BeforePublishingProcess,
        AfterPublishingProcess,
        ApplicationProcess,
        TaskProcess,
        UserInteractiveProcess,
    }

    public enum CustomProcessEventTypes
    {
        NA = 0,
        None,
        AfterPublishing,
        AfterCopiedToTargetFolder,
    }

    public enum NamingTypes
    {
        /// <summary>
        /// ByCustomNaming is 0 and so the default naming.
        /// </summary>
        ByCustomNaming,
        ByVaultProperty,
        ByNumberingScheme,
        ByEntityPropInstance,
        ByInventorRaster,
        ByInventorDrawingSheet,
        ByEplan,
    }

    public enum DateFormats
    {
        /// <summary>
        /// NA is 0 and NotFormated 1; the remaining patterns follow in order, ending with
        /// DDspaceMMspaceYYYY at 33.
        /// </summary>
        NA = 0,
        NotFormated,
        ShortDate,
        LongDate,
        ShortDateAndShortTime,
        ShortDateAndLongTime,
        LongDateAndShortTime,
        LongDateAndLongTime,
        YY,
        YYYY,
        YYMM,
        YYYYMM,
        YYMMDD,
        YYYYMMDD,
        DDMMYY,
        DDMMYYYY,
        YY_MM,
        YYYY_MM,
        YY_MM_DD,
        YYYY_MM_DD,
        DD_MM_YY,
        DD_MM_YYYY,
        YYhyphenMM,
        YYYYhyphenMM,
        YYhyphenMMhyphenDD,
        YYYYhyphenMMhyphenDD,
        DDhyphenMMhyphenYY,
        DDhyphenMMhyphenYYYY,
        YYspaceMM,
        YYYYspaceMM,
        YYspaceMMspaceDD,
        YYYYspaceMMspaceDD,
        DDspaceMMspaceYY,
        DDspaceMMspaceYYYY,
    }

    public enum StringPropertyConditions
    {
        /// <summary>
        /// Is is 0 and so the default; IsEmpty is 8 and IsNotEmpty 9.
        /// </summary>
        Is,
        IsNot,
        Contains,
        DoesNotContain,
        StarsWith,
        DoesNotStartWith,
        EndWith,
        DoesNotEndWith,
        IsEmpty,
        IsNotEmpty,
    }

    public enum NumberPropertyConditions
    {
        /// <summary>
        /// Same members in the same order as DatePropertyConditions, so each name has the same
        /// number in both types, from Is 0 to LessThanOrEqual 5.
        /// </summary>
        Is,
        IsNot,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
    }

    public enum DatePropertyConditions
    {
        Is,
        IsNot,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
    }

    public enum BooleanPropertyConditions
    {
        /// <summary>
        /// The only member, 0.
        /// </summary>
        Is,
    }

    public enum ListPropertyConditions
    {
        Is,
        IsNot,
    }
    #endregion Publishing

    #region AutoCAD
    public enum AutoCadPublishingApplications
    {
        /// <summary>
        /// The upper-case names are aliases: AUTOCAD_COM is 1, ACCORECONSOL_EXE 2 and
        /// TRUEVIEWCORECONSOLE 3.
        /// </summary>
        NA = 0,
        AutoCad,
        AcCoreConsole,
        TrueViewCoreConsole,
        AUTOCAD_COM = AutoCad,
        ACCORECONSOL_EXE = AcCoreConsole,
        TRUEVIEWCORECONSOLE = TrueViewCoreConsole,
    }

    public enum DwgDxfPublicationConfigurationMethods
    {
        /// <summary>
        /// VaultPublisherSettings equals AutoCadDwgSupportVersion (1), and InventorPreferenceFile
        /// equals Optimalization (2).
        /// </summary>
        NA = 0,
        AutoCadDwgSupportVersion,
        Optimalization,
        VaultPublisherSettings = AutoCadDwgSupportVersion,
        InventorPreferenceFile = Optimalization,
    }
    #endregion AutoCAD

    #region Inventor
    public enum InventorPublishingApplications
    {
        /// <summary>
        /// VaultInventorServer is 2; InventorServer, Server and WithinInventorServer all hold that
        /// same value.
        /// </summary>
        NA = 0,
        Inventor,
        VaultInventorServer,
        InventorServer = VaultInventorServer,
        Server = VaultInventorServer,
        WithinInventorServer = VaultInventorServer,
    }

    public enum InventorDrawingPublishRanges
    {
        /// <summary>
        /// AllSheets is 1, CurrentSheet 2, SheetRange 3 and AllSeparated 4; All is 1 and
        /// ActiveSheet 2. The Inventor PDF page offers only 1 to 3.
        /// </summary>
        NA = 0,
        AllSheets,
        CurrentSheet,
        SheetRange,
        AllSeparated,
        All = AllSheets,
        ActiveSheet = CurrentSheet,
    }

    public enum InventorDrawingSheetNamingTypes
    {
        NA = 0,
        ByNameOfSheet,
        ByNumberOfSheet,
    }

    public enum InventorRasterNamingTypes
    {
        NA = 0,
        ByNameOfSheet,
        ByNumberOfSheet,
        ByResolution,
    }

    public enum SheetNameExtensions
    {
        NA = 0,
        NameOfSheet,
        NumberOfSheet,
        PrefixListNo_SheetName,
    }

    public enum UpdateInventorDocumentTypes
    {
        /// <summary>
        /// DocumentOnly is 1 like UpdateDocuments; DesignFileOnly is 2 like DeferUpdate.
        /// </summary>
        NA = 0,
        UpdateDocuments,
        DeferUpdate,
        DocumentOnly = UpdateDocuments,
        DesignFileOnly = DeferUpdate,
    }

    public enum InventorViewTypes
    {
        /// <summary>
        /// NA is 0, then Front 1 through Iso 7.
        /// </summary>
        NA = 0,
        Front,
        Back,
        Left,
        Right,
        Top,
        Bottom,
        Iso,
    }

    public enum RasterPublicationMethods
    {
        /// <summary>
        /// KnownColor is 3 and has no alias; PNG is 1 like BitmapMethod, and Pdf is 2 like
        /// PdfMethod.
        /// </summary>
        NA = 0,
        BitmapMethod,
        PdfMethod,
        KnownColor,
        PNG = BitmapMethod,
        Pdf = PdfMethod,
    }

    public enum RasterSourceDocumentTypes
    {
        NA = 0,
        Drawing,
        Model,
    }

    public enum RasterSize
    {
        /// <summary>
        /// The only member, 0; the thumbnail page lists it under this name.
        /// </summary>
        WH254,
    }

    public enum SupportedRasterFormats
    {
        /// <summary>
        /// BMP is 0 and so the default format; TIFF is 4.
        /// </summary>
        BMP,
        GIF,
        JPG,
        PNG,
        TIFF,
    }

    public enum GeoPublishSettingsTypes
    {
        NA = 0,
        Configuration,
        iLogicScript,
        InventorStoredPublishSettings,
    }

    public enum StepApplicationProtocol
    {
        /// <summary>
        /// AutomaticDesignIS is 0 and so the default.
        /// </summary>
        AutomaticDesignIS,
        AutomaticDesignDIS,
        DraftDriven,
    }

    public enum StlExportFileStructure
    {
        ONE_FILE,
        ONE_FILE_PER_PART_INSTANCE,
    }

    public enum StlExportUnits
    {
        /// <summary>
        /// SOURCE_UNIT is 0 and so the default unit.
        /// </summary>
        SOURCE_UNIT,
        INCH,
        FOOT,
        CENTIMETER,
        MILLIMETER,
        METER,
        MICRON,
    }

    public enum StlOutputFileType
    {
        BINARY,
        ASCII,
    }

    public enum StlResolution
    {
        /// <summary>
        /// HIGH is 0 and so the default; CUSTOM is 4.
        /// </summary>
        HIGH,
        MEDIUM,
        LOW,
        BREP,
        CUSTOM,
    }

    /// <summary>
    /// JtFileStructure, like the other single-member enums below it, has one value, 0, which is
    /// also the default.
    /// </summary>
    public enum JtFileStructure
    {
        MONOLITHIC,
    }

    public enum JtOutputFileType
    {
        BREP_AND_FACETS,
    }

    public enum JtVersion
    {
        V_108,
    }

    public enum BomOutputFileType
    {
        CSV,
    }

    public enum BomStructuredViewLevel
    {
        /// <summary>
        /// FirstLevel is 0 like StructuredViewFirstLevelOnly; AllLevels is 1.
        /// </summary>
        StructuredViewFirstLevelOnly,
        AllLevels,
        FirstLevel = StructuredViewFirstLevelOnly,
    }

    public enum BomViewToExport
    {
        STRUCTURED,
        PartsOnlyViewType,
    }

    public enum BomTypes
    {
        Structured,
    }

    public enum BomPropertyType
    {
        /// <summary>
        /// VaultPropety is an alias of VaultProperty; both are 2.
        /// </summary>
        InventorProperty,
        BomProperty,
        VaultProperty,
        VaultPropety = VaultProperty,
    }

    public enum BufferFormats
    {
        Binary,
    }

    public enum ExportResolutions
    {
        Medium,
    }

    public enum NativeFormatPublishingTypes
    {
        SingleFile,
    }

    public enum SatVersions
    {
        v7,
    }

    public enum SatPrecisions
    {
        Super,
    }

    public enum FileVersions
    {
        AP203,
    }

    public enum ConversionOptionsTypes
    {
        ConvertStandardSheet,
    }
    #endregion Inventor

    #region Eplan
    public enum EplanNamingTypes
    {
        /// <summary>
        /// NA is 0, RevisionByPdfFile 1 and RevisionByZw1File 2.
        /// </summary>
        NA = 0,
        RevisionByPdfFile,
        RevisionByZw1File,
    }

    public enum EplanPublishingFiles
    {
        /// <summary>
        /// Pdf is 0 and so the default.
        /// </summary>
        Pdf,
        Zip,
        Zw1,
    }
    #endregion Eplan

    #region Watermark
    public enum WatermarkTypes
    {
        /// <summary>
        /// None is 0 like NA; TextWatermark is 1 and PictureWatermark 2.
        /// </summary>
        NA = 0,
        Text,
        Picture,
        None = NA,
        TextWatermark = Text,
        PictureWatermark = Picture,
    }

    public enum WatermarkLocationTypes
    {
        /// <summary>
        /// NA is 0, Horizontal 1, Vertical 2, Diagonal 3 and SpecificLocation 4. Each alias below
        /// takes one of these values, with TopRight taking 0.
        /// </summary>
        NA = 0,
        Horizontal,
        Vertical,
        Diagonal,
        SpecificLocation,
        // The watermark builder's names: upright and centred, turned -90°, along the diagonal, none.
        TopLeft = Horizontal,
        BottomLeft = Vertical,
        BottomRight = Diagonal,
        TopRight = NA,
        Specific = SpecificLocation,
    }
    #endregion Watermark

    public enum InitializationApplications
    {
        /// <summary>
        /// NA is 0, VaultExplorer 1 and JobProcessor 2.
        /// </summary>
        NA = 0,
        VaultExplorer,
        JobProcessor,
    }
}
