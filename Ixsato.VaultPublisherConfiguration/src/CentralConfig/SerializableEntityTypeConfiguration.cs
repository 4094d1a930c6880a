/*
 * Maps the central publisher configuration to XML through XmlSerializer. An entity type entry
 * holds command visibility flags and, for each output format, a list of publishing settings. Each
 * setting nests output, vault, naming, rule and custom-process parts, plus a SpecificConfig whose
 * concrete class is chosen on load from the xsi:type among the classes listed in XmlInclude.
 * Constructors set defaults that survive whenever an element or attribute is missing from the XML,
 * and they create lists and child objects so these are never null after loading. The XmlElement
 * and XmlAttribute strings, not the property names, decide the XML names, so renaming a property
 * leaves stored files readable while changing an attribute string does not.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Per-entity-class configuration: the UI command flags and the publishing settings for each
    /// output format, for the entity class given in EntityClassId.
    /// </summary>
    public class SerializableEntityTypeConfiguration
    {
        /// <summary>
        /// XmlSerializer calls this parameterless constructor before reading, so these values
        /// remain for anything the XML omits; e.g. a file without ShowJobPublishCommand loads with
        /// true, and one without ShowTabOfPublishedFiles loads with false.
        /// </summary>
        public SerializableEntityTypeConfiguration()
        {
            EntityClassId = EntityClassIds.NA;

            ShowJobPublishCommand = true;
            ShowLocalPublishCommnad = true;
            ShowPublishedFilesCommand = true;
            ShowPackAndGoCommand = true;
            ShowTabOfPublishedFiles = false;

            // The lists are created up front so an entity with no AutoCadPdf (or other) elements
            // loads with an empty list instead of null; items read from the XML are added to these
            // lists.
            AutoCadPdfs = new List<SerializablePublishingSettingConfiguration>();
            AutoCadDwgs = new List<SerializablePublishingSettingConfiguration>();
            AutoCadRasters = new List<SerializablePublishingSettingConfiguration>();

            InventorPdfs = new List<SerializablePublishingSettingConfiguration>();
            InventorDxfs = new List<SerializablePublishingSettingConfiguration>();
            InventorSteps = new List<SerializablePublishingSettingConfiguration>();
            InventorSats = new List<SerializablePublishingSettingConfiguration>();
            InventorStls = new List<SerializablePublishingSettingConfiguration>();
            InventorJts = new List<SerializablePublishingSettingConfiguration>();
            InventorBoms = new List<SerializablePublishingSettingConfiguration>();
            InventorDrawingToAutoCads = new List<SerializablePublishingSettingConfiguration>();
            InventorRasters = new List<SerializablePublishingSettingConfiguration>();
            InventorGeos = new List<SerializablePublishingSettingConfiguration>();
            OfficePdfs = new List<SerializablePublishingSettingConfiguration>();
            Eplans = new List<SerializablePublishingSettingConfiguration>();

            CopyNativeFiles = new List<SerializablePublishingSettingConfiguration>();
            Thumbnails = new List<SerializablePublishingSettingConfiguration>();
            Visualizations = new List<SerializablePublishingSettingConfiguration>();
            UpdateVisualisations = new List<SerializablePublishingSettingConfiguration>();
        }

        /// <summary>
        /// Written as an attribute holding the enum member name; it stays NA when the attribute is
        /// missing.
        /// </summary>
        [XmlAttribute("EntityClassId")]
        public EntityClassIds EntityClassId { get; set; }


        [XmlElement("ShowJobPublishCommand")]
        public bool ShowJobPublishCommand { get; set; }

        /// <summary>
        /// The property name and the element name differ, and only the element name given here
        /// appears in the XML, so this string must stay as it is for existing files to load.
        /// </summary>
        [XmlElement("ShowLocalPublishCommand")]
        public bool ShowLocalPublishCommnad { get; set; }

        [XmlElement("ShowPublishedFilesCommand")]
        public bool ShowPublishedFilesCommand { get; set; }

        [XmlElement("ShowPackAndGoCommand")]
        public bool ShowPackAndGoCommand { get; set; }

        [XmlElement("ShowTabOfPublishedFiles")]
        public bool ShowTabOfPublishedFiles { get; set; }


        /// <summary>
        /// XmlElement on a list writes no wrapper: each item becomes its own AutoCadPdf element
        /// directly under the entity element, so two such elements load as two items; every list
        /// below follows the same pattern.
        /// </summary>
        [XmlElement("AutoCadPdf")]
        public List<SerializablePublishingSettingConfiguration> AutoCadPdfs { get; set; }

        [XmlElement("AutoCadDwg")]
        public List<SerializablePublishingSettingConfiguration> AutoCadDwgs { get; set; }

        [XmlElement("AutoCadRaster")]
        public List<SerializablePublishingSettingConfiguration> AutoCadRasters { get; set; }

        [XmlElement("InventorPdf")]
        public List<SerializablePublishingSettingConfiguration> InventorPdfs { get; set; }

        [XmlElement("InventorDxf")]
        public List<SerializablePublishingSettingConfiguration> InventorDxfs { get; set; }

        [XmlElement("InventorStep")]
        public List<SerializablePublishingSettingConfiguration> InventorSteps { get; set; }

        [XmlElement("InventorStl")]
        public List<SerializablePublishingSettingConfiguration> InventorStls { get; set; }

        [XmlElement("InventorJt")]
        public List<SerializablePublishingSettingConfiguration> InventorJts { get; set; }

        [XmlElement("InventorBom")]
        public List<SerializablePublishingSettingConfiguration> InventorBoms { get; set; }

        [XmlElement("InventorSat")]
        public List<SerializablePublishingSettingConfiguration> InventorSats { get; set; }

        [XmlElement("InventorDrawingToAutoCad")]
        public List<SerializablePublishingSettingConfiguration> InventorDrawingToAutoCads { get; set; }

        [XmlElement("InventorRaster")]
        public List<SerializablePublishingSettingConfiguration> InventorRasters { get; set; }

        [XmlElement("InventorGeo")]
        public List<SerializablePublishingSettingConfiguration> InventorGeos { get; set; }

        [XmlElement("OfficePdf")]
        public List<SerializablePublishingSettingConfiguration> OfficePdfs { get; set; }

        [XmlElement("Eplan")]
        public List<SerializablePublishingSettingConfiguration> Eplans { get; set; }

        [XmlElement("CopyNativeFiles")]
        public List<SerializablePublishingSettingConfiguration> CopyNativeFiles { get; set; }

        [XmlElement("Thumbnails")]
        public List<SerializablePublishingSettingConfiguration> Thumbnails { get; set; }

        [XmlElement("Visualizations")]
        public List<SerializablePublishingSettingConfiguration> Visualizations { get; set; }

        [XmlElement("UpdateVisualisations")]
        public List<SerializablePublishingSettingConfiguration> UpdateVisualisations { get; set; }
    }

    /// <summary>
    /// Pack-and-go settings: enable flag, package type, whether original files are included, output
    /// location and file naming.
    /// </summary>
    public class SerializablePackAndGoConfiguration
    {
        /// <summary>
        /// Id starts at 0 and DisplayName starts empty; DisplayName is stored as the Description
        /// attribute.
        /// </summary>
        public SerializablePackAndGoConfiguration()
        {
            DisplayName = string.Empty;
            Id = 0;
            Enable = true;
            ConfigurationType = ConfigurationTypes.NA;
            AssociationsLevel = AssociationLevels.NoAssociations;
            // Both child objects exist even when the XML lacks their elements; when an element is
            // present, the serializer assigns a newly read object in place of the one created
            // here.
            PublishingFileNameSettings = new NamingXml();
            PublishOutSetting = new SerializablePublishOutSettingConfiguration();
            PackAndGoPackageType = PackAndGoPackageTypes.UncompressedPackage;
            IncludeOriginalFiles = false;
        }

        [XmlAttribute("Description")]
        public string DisplayName { get; set; }

        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Enable")]
        public bool Enable { get; set; }

        [XmlElement("ConfigurationType")]
        public ConfigurationTypes ConfigurationType { get; set; }

        /// <summary>
        /// XmlIgnore keeps this value out of both writing and reading, so right after loading it
        /// always holds NoAssociations from the constructor.
        /// </summary>
        [XmlIgnore]
        public AssociationLevels AssociationsLevel { get; set; }

        [XmlElement("PackAndGoPackageType")]
        public PackAndGoPackageTypes PackAndGoPackageType { get; set; }

        [XmlElement("IncludeOriginalFiles")]
        public bool IncludeOriginalFiles { get; set; }


        [XmlElement("PublishOutSetting")]
        public SerializablePublishOutSettingConfiguration PublishOutSetting { get; set; }

        [XmlElement("PublishingFileNameSettings")]
        public NamingXml PublishingFileNameSettings { get; set; }
    }

    /// <summary>
    /// Holds the list of publisher jobs.
    /// </summary>
    public class SerializablePublishersJobsConfiguration
    {
        public SerializablePublishersJobsConfiguration()
        {
            Jobs = new List<SerializableJobItem>();
        }

        /// <summary>
        /// Unlike the flattened lists above, XmlArray plus XmlArrayItem nests the items in one Jobs
        /// element, with one Job child per item.
        /// </summary>
        [XmlArray("Jobs")]
        [XmlArrayItem("Job")]
        public List<SerializableJobItem> Jobs { get; set; }
    }

    /// <summary>
    /// Publishing behaviour switches plus the illegal-character replacement settings.
    /// </summary>
    public class SerializableBehavioursConfiguration
    {
        public SerializableBehavioursConfiguration()
        {
            DoNotPublishIfPublishedFileAlreadyExists = false;
            KillAutoCadsPublicationApplications = false;
            KillInventorsPublicationApplications = false;
            KillMsOfficesPublicationApplications = false;
            // By default illegal-character replacement is on and uses "_" as the replacement.
            ReplaceIllegalCharacters = true;
            ReplacementString = "_";
        }

        [XmlElement("DoNotPublishIfPublishedFileAlreadyExists")]
        public bool DoNotPublishIfPublishedFileAlreadyExists { get; set; }

        [XmlElement("KillAutoCadsPublicationApplications")]
        public bool KillAutoCadsPublicationApplications { get; set; }

        [XmlElement("KillInventorsPublicationApplications")]
        public bool KillInventorsPublicationApplications { get; set; }

        [XmlElement("KillMsOfficesPublicationApplications")]
        public bool KillMsOfficesPublicationApplications { get; set; }

        [XmlElement("ReplaceIllegalCharacters")]
        public bool ReplaceIllegalCharacters { get; set; }

        [XmlElement("ReplacementString")]
        public string ReplacementString { get; set; }

        /// <summary>
        /// This property is not set in the constructor, so it is false whenever the element is
        /// missing.
        /// </summary>
        [XmlElement("LatestEntityVersionInRevisionForPubliation")]
        public bool LatestEntityVersionInRevisionForPubliation { get; set; }
    }

    /// <summary>
    /// XmlSerializer only handles derived classes it has been told about; each class listed here
    /// can be stored in a SpecificConfig property and is marked in the XML with an xsi:type naming
    /// the class. Writing an instance of an unlisted subclass fails with an
    /// InvalidOperationException, so any new module class must be added here or on an included
    /// base, as on SerializableInventorBaseSpecificConfiguration.
    /// </summary>
    [XmlInclude(typeof(SerializableInventorBaseSpecificConfiguration))]
    [XmlInclude(typeof(SerializableAutoCadPdfConfiguration))]
    [XmlInclude(typeof(SerializableAutoCadDwgConfiguration))]
    [XmlInclude(typeof(SerializableAutoCadRasterConfiguration))]
    [XmlInclude(typeof(SerializableInventorDxfConfiguration))]
    [XmlInclude(typeof(SerializableInventorStepConfiguration))]
    [XmlInclude(typeof(SerializableInventorStlConfiguration))]
    [XmlInclude(typeof(SerializableInventorJtConfiguration))]
    [XmlInclude(typeof(SerializableInventorBomConfiguration))]
    [XmlInclude(typeof(SerializableInventorSatConfiguration))]
    [XmlInclude(typeof(SerializableInventorDrawingToAutoCadConfiguration))]
    [XmlInclude(typeof(SerializableInventorRasterConfiguration))]
    [XmlInclude(typeof(SerializableInventorGeoConfiguration))]
    [XmlInclude(typeof(SerializableInventor3dPdfConfiguration))]
    [XmlInclude(typeof(SerializableOfficePdfConfiguration))]
    [XmlInclude(typeof(SerializableEplanConfiguration))]
    [XmlInclude(typeof(SerializableCopyNativeFilesConfiguration))]
    [XmlInclude(typeof(SerializablePublishingVisualizationConfiguration))]
    [XmlInclude(typeof(SerializablePublishingThumbnailConfiguration))]
    [XmlInclude(typeof(SerializableUpdateVisulationConfiguration))]
    public class SerializableBaseSpecificConfiguration
    {
        /// <summary>
        /// This constructor leaves PublishingModule at the enum's zero value; each derived
        /// constructor sets its own module after this runs.
        /// </summary>
        public SerializableBaseSpecificConfiguration()
        {
        }

        /// <summary>
        /// Stored under the attribute name SpecificConfigurationPublishingModule. A value read from
        /// the XML overwrites whatever the derived constructor assigned.
        /// </summary>
        [XmlAttribute("SpecificConfigurationPublishingModule")]
        public PublishModuleTypes PublishingModule { get; set; }
    }

    /// <summary>
    /// SerializableInventorPdfConfiguration is registered on this intermediate base rather than on
    /// the root list.
    /// </summary>
    [XmlInclude(typeof(SerializableInventorPdfConfiguration))]
    public class SerializableInventorBaseSpecificConfiguration : SerializableBaseSpecificConfiguration
    {
        /// <summary>
        /// Runs after the root constructor and before each Inventor subclass constructor, so every
        /// Inventor module starts with UpdateDocuments.
        /// </summary>
        public SerializableInventorBaseSpecificConfiguration()
        {
            UpdateInventorDocumentType = UpdateInventorDocumentTypes.UpdateDocuments;
        }


        /// <summary>
        /// Not set in the constructor, so it is false when the element is missing.
        /// </summary>
        [XmlElement("DeferUpdates")]
        public bool DeferUpdates { get; set; }

        [XmlElement("UpdateInventorDocumentType")]
        public UpdateInventorDocumentTypes UpdateInventorDocumentType { get; set; }
    }

    /// <summary>
    /// One publishing setting: the module and target type, output to disk and to the vault, file
    /// naming, condition and category rules, custom processes, and the module-specific options held
    /// in SpecificConfig.
    /// </summary>
    public class SerializablePublishingSettingConfiguration
    {
        public SerializablePublishingSettingConfiguration()
        {
            Enable = true;
            DisplayName = string.Empty;
            Id = 0;
            PublishModule = PublishModuleTypes.NA;
            PublishingTargetType = PublishingTargetTypes.NA;
            UseParameterTargetFileName = false;

            PublishOutSetting = new SerializablePublishOutSettingConfiguration();
            PublishToVaultSetting = new SerializablePublishToVaultSettingConfiguration();
            PublishingFileNameSettings = new NamingXml();
            // Both rule lists are flattened, one ConditionRulesSetting or CategoryRulesSetting
            // element per item, and they are empty when none are present.
            ConditionRulesSettings = new List<SerializableConditionItemSettingConfiguration>();
            CategoryRulesSettings = new List<SerializableCategoryItemSettingConfiguration>();
            CustomProcessesSettings = new SerializableCustomProcessItem();

            AssociatedDocumentsReleaseBiased = false;

            // This step copies PublishModule, which was set to NA a few lines earlier, so a new
            // setting starts with a base-class SpecificConfig whose module is NA. Because the copy
            // is a value, assigning PublishModule later does not change
            // SpecificConfig.PublishingModule. On load, a SpecificConfig element replaces this
            // object with an instance of the class named by its xsi:type.
            SpecificConfig = new SerializableBaseSpecificConfiguration()
            {
                PublishingModule = this.PublishModule,
            };
        }

        [XmlAttribute("Description")]
        public string DisplayName { get; set; }

        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Enable")]
        public bool Enable { get; set; }

        /// <summary>
        /// Stored as the PublishingModule attribute of the setting; the specific configuration
        /// keeps its own value under a different attribute name, and nothing here keeps the two in
        /// step.
        /// </summary>
        [XmlAttribute("PublishingModule")]
        public PublishModuleTypes PublishModule { get; set; }

        [XmlAttribute("PublishingTargetType")]
        public PublishingTargetTypes PublishingTargetType { get; set; }

        [XmlAttribute("UseParameterTargetFileName")]
        public bool UseParameterTargetFileName { get; set; }


        [XmlElement("PublishOutSetting")]
        public SerializablePublishOutSettingConfiguration PublishOutSetting { get; set; }

        [XmlElement("PublishToVaultSetting")]
        public SerializablePublishToVaultSettingConfiguration PublishToVaultSetting { get; set; }

        [XmlElement("PublishingFileNameSetting")]
        public NamingXml PublishingFileNameSettings { get; set; }

        [XmlElement("ConditionRulesSetting")]
        public List<SerializableConditionItemSettingConfiguration> ConditionRulesSettings { get; set; }

        [XmlElement("CategoryRulesSetting")]
        public List<SerializableCategoryItemSettingConfiguration> CategoryRulesSettings { get; set; }

        [XmlElement("CustomProcessesSettings")]
        public SerializableCustomProcessItem CustomProcessesSettings { get; set; }

        [XmlAttribute("AssociatedDocumentsReleaseBiased")]
        public bool AssociatedDocumentsReleaseBiased { get; set; }

        /// <summary>
        /// Declared as the base class, so the object read back can be any class listed in its
        /// XmlInclude attributes.
        /// </summary>
        [XmlElement("SpecificConfig")]
        public SerializableBaseSpecificConfiguration SpecificConfig { get; set; }
    }

    /// <summary>
    /// Output-to-disk location: an enable flag, a root path and a folder structure.
    /// </summary>
    public class SerializablePublishOutSettingConfiguration
    {
        public SerializablePublishOutSettingConfiguration()
        {
            // EnablePublishing is not set, so it starts false; FolderStructure starts at the
            // default value of its type.
            RootPath = string.Empty;
            FolderStructure = default(Ixsato.FilePathBuilder.TargetStructure);
        }

        [XmlElement("EnablePublishing")]
        public bool EnablePublishing { get; set; }

        [XmlElement("RootPath")]
        public string RootPath { get; set; }

        [XmlElement("FolderStructure")]
        public Ixsato.FilePathBuilder.TargetStructure FolderStructure { get; set; }
    }

    /// <summary>
    /// Options for publishing into the vault: target path, attachments, property copying, detaching
    /// on transitions, and the synchronization of category, lifecycle, state and revision.
    /// </summary>
    public class SerializablePublishToVaultSettingConfiguration
    {
        public SerializablePublishToVaultSettingConfiguration()
        {
            PublishToVaultTargetPathType = PublishToVaultTargetPathTypes.ToTheSameFolder;
            PathInVault = string.Empty;
            PublishToVaultFileAttachmentsType = PublishToVaultFilesAttachmentsTypes.DoNotAttached;
            EnableCopyProperties = false;
            PublishToVaultItemAttachmentsType = PublishToVaultItemAttachmentsTypes.DoNotAttached;
            EnableSecurityFilesOfItems = false;

            EnableDetachAttachmentOnTransition = false;
            DetachAttachmentOnTransitions = string.Empty;
            LifeCycleTransitionItems = new List<SerializableLifeCycleTransitionItem>();

            SynchronizeMethod = SynchronizeMethods.BySourceEntity;
            EnableSynchronizeLifecycleRevisions = false;
            // The four synchronization ids start at -1 and are longs; -1 is also what remains when
            // their elements are missing.
            SynchronizeCategoryId = -1;
            SynchronizeLifecycleId = -1;
            SynchronizeLifecycleStateId = -1;
            SynchronizeRevisionSchemeId = -1;

            // Only the category and revision scheme source selectors are set here. The lifecycle,
            // lifecycle state and revision index selectors, together with
            // SynchronizationOrSetItemPermitionType, keep their enum zero value.
            SynchronizeCategoryBySourceEntity = EntityClassIds.File;
            SynchronizeRevisionSchemeBySourceEntity = EntityClassIds.File;
        }

        [XmlElement("EnablePublishing")]
        public bool EnablePublishing { get; set; }

        [XmlElement("PublishToVaultTargetPathType")]
        public PublishToVaultTargetPathTypes PublishToVaultTargetPathType { get; set; }

        [XmlElement("PathInVault")]
        public string PathInVault { get; set; }

        [XmlElement("EnableCopyProperties")]
        public bool EnableCopyProperties { get; set; }

        [XmlElement("PublishToVaultFileAttachmentsType")]
        public PublishToVaultFilesAttachmentsTypes PublishToVaultFileAttachmentsType { get; set; }

        /// <summary>
        /// The element name given here is the one stored files contain, and it is independent of
        /// the property name.
        /// </summary>
        [XmlElement("PublishToVaultItemAttachmentsTyp")]
        public PublishToVaultItemAttachmentsTypes PublishToVaultItemAttachmentsType { get; set; }

        [XmlElement("EnableSecurityFilesOfItems")]
        public bool EnableSecurityFilesOfItems { get; set; }

        [XmlElement("EnableDetachAttachmentOnTransition")]
        public bool EnableDetachAttachmentOnTransition { get; set; }

        /// <summary>
        /// The property name is plural but the element is singular; the whole value is one string,
        /// empty by default, and is paired with EnableDetachAttachmentOnTransition.
        /// </summary>
        [XmlElement("DetachAttachmentOnTransition")]
        public string DetachAttachmentOnTransitions { get; set; }

        [XmlElement("SynchronizationOrSetItemPermitionType")]
        public SynchronizationOrSetItemPermitionTypes SynchronizationOrSetItemPermitionType { get; set; }

        [XmlElement("SynchronizeMethod")]
        public SynchronizeMethods SynchronizeMethod { get; set; }

        [XmlElement("EnableSynchronizeLifecycleRevisions")]
        public bool EnableSynchronizeLifecycleRevisions { get; set; }

        [XmlElement("SynchronizeCategoryBySourceEntity")]
        public EntityClassIds SynchronizeCategoryBySourceEntity { get; set; }

        [XmlElement("SynchronizeCategoryId")]
        public long SynchronizeCategoryId { get; set; }

        [XmlElement("SynchronizeLifecycleBySourceEntity")]
        public EntityClassIds SynchronizeLifecycleBySourceEntity { get; set; }

        [XmlElement("SynchronizeLifecycleId")]
        public long SynchronizeLifecycleId { get; set; }

        [XmlElement("SynchronizeLifecycleStateBySourceEntity")]
        public EntityClassIds SynchronizeLifecycleStateBySourceEntity { get; set; }

        [XmlElement("SynchronizeLifecycleStateId")]
        public long SynchronizeLifecycleStateId { get; set; }

        [XmlElement("SynchronizeRevisionSchemeBySourceEntity")]
        public EntityClassIds SynchronizeRevisionSchemeBySourceEntity { get; set; }

        [XmlElement("SynchronizeRevisionSchemeId")]
        public long SynchronizeRevisionSchemeId { get; set; }

        [XmlElement("SynchronizeRevisionIndexBySourceEntity")]
        public EntityClassIds SynchronizeRevisionIndexBySourceEntity { get; set; }

        /// <summary>
        /// Flattened list: one LifeCycleTransitionItem element per transition.
        /// </summary>
        [XmlElement("LifeCycleTransitionItem")]
        public List<SerializableLifeCycleTransitionItem> LifeCycleTransitionItems { get; set; }
    }

    /// <summary>
    /// One condition rule: a property identified by name and id, its data type and class, a checked
    /// flag, a value, and a condition with its description.
    /// </summary>
    public class SerializableConditionItemSettingConfiguration
    {
        public SerializableConditionItemSettingConfiguration()
        {
            PropertyName = string.Empty;
            PropertyId = -1;
            DataType = PropertyTypes.NA;
            EntityClassId = EntityClassIds.NA;
            Checked = true;
            // XmlSerializer writes no attribute for a null string, so a new rule has no Value
            // attribute and reads back as null. Condition and ConditionDescription are empty
            // strings, so they are written as empty attributes.
            Value = null;
            Condition = string.Empty;
            ConditionDescription = string.Empty;
        }

        [XmlAttribute("PropertyName")]
        public string PropertyName { get; set; }

        [XmlAttribute("PropertyId")]
        public long PropertyId { get; set; }

        [XmlAttribute("DataType")]
        public PropertyTypes DataType { get; set; }

        /// <summary>
        /// The property is stored under the attribute name ClassId.
        /// </summary>
        [XmlAttribute("ClassId")]
        public EntityClassIds EntityClassId { get; set; }

        [XmlAttribute("Checked")]
        public bool Checked { get; set; }

        [XmlAttribute("Value")]
        public string Value { get; set; }

        [XmlAttribute("Condition")]
        public string Condition { get; set; }

        [XmlAttribute("ConditionDescription")]
        public string ConditionDescription { get; set; }
    }

    /// <summary>
    /// One category rule: category name and id, the entity class it is assigned to, and a checked
    /// flag; the id starts at -1.
    /// </summary>
    public class SerializableCategoryItemSettingConfiguration
    {
        public SerializableCategoryItemSettingConfiguration()
        {
            CategoryName = string.Empty;
            CategoryId = -1;
            Checked = true;
            Assignment = EntityClassIds.NA;
        }

        [XmlAttribute("CategoryName")]
        public string CategoryName { get; set; }

        [XmlAttribute("CategoryId")]
        public long CategoryId { get; set; }

        [XmlAttribute("Assignment")]
        public EntityClassIds Assignment { get; set; }

        [XmlAttribute("Checked")]
        public bool Checked { get; set; }
    }

    /// <summary>
    /// Custom processing attached to a setting: custom jobs, custom applications and a watermark
    /// configuration.
    /// </summary>
    public class SerializableCustomProcessItem
    {
        public SerializableCustomProcessItem()
        {
            CustomJobs = new List<SerializableTrainJobItem>();

            CustomApplications = new List<SerializableCustomApplicationConfiguration>();

            // The watermark object always exists; it is read from and written to the
            // WatermarkConfiguration element.
            Watermarks = new SerializableWatermarkConfiguration();
        }

        /// <summary>
        /// Because the list is flattened, each job is its own CustomJobs element even though the
        /// name is plural; CustomApplications works the same way.
        /// </summary>
        [XmlElement("CustomJobs")]
        public List<SerializableTrainJobItem> CustomJobs { get; set; }

        [XmlElement("CustomApplications")]
        public List<SerializableCustomApplicationConfiguration> CustomApplications { get; set; }

        [XmlElement("WatermarkConfiguration")]
        public SerializableWatermarkConfiguration Watermarks { get; set; }
    }

    /// <summary>
    /// A lifecycle and transition pair, each stored as a display name plus an id; both ids start at
    /// -1.
    /// </summary>
    public class SerializableLifeCycleTransitionItem
    {
        public SerializableLifeCycleTransitionItem()
        {
            LifeCycleDisplayName = string.Empty;
            LifeCycleId = -1;
            TransitionDisplayName = string.Empty;
            TransitionId = -1;
        }

        [XmlAttribute("LifeCycleDisplayName")]
        public string LifeCycleDisplayName { get; set; }

        [XmlAttribute("LifeCycleId")]
        public long LifeCycleId { get; set; }

        [XmlAttribute("TransitionDisplayName")]
        public string TransitionDisplayName { get; set; }

        [XmlAttribute("TransitionId")]
        public long TransitionId { get; set; }
    }

    /// <summary>
    /// AutoCAD PDF options: publish range, page range, style sheet, publishing application and
    /// whether each sheet becomes a separate file.
    /// </summary>
    public class SerializableAutoCadPdfConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableAutoCadPdfConfiguration()
        {
            // The root constructor has run by this point, so this assignment sets the module; a
            // SpecificConfigurationPublishingModule attribute in the XML still overwrites it on
            // load.
            PublishingModule = PublishModuleTypes.AutoCadPdf;
            PublishRange = AutoCadPublishRanges.All;
            // The page range starts at 1 to 1 while PublishRange starts at All.
            PublishFromPage = 1;
            PublishToPage = 1;
            StyleSheetName = string.Empty;
            PublishingApplication = AutoCadPublishingApplications.AutoCad;
            SheetAsSeparateFile = false;
        }

        [XmlElement("PublishRange")]
        public AutoCadPublishRanges PublishRange { get; set; }

        [XmlElement("PublishFromPage")]
        public int PublishFromPage { get; set; }

        [XmlElement("PublishToPage")]
        public int PublishToPage { get; set; }

        [XmlElement("StyleSheetName")]
        public string StyleSheetName { get; set; }

        [XmlElement("PublishApplication")]
        public AutoCadPublishingApplications PublishingApplication { get; set; }

        /// <summary>
        /// This Description attribute sits on the SpecificConfig element and is separate from the
        /// Description of the enclosing setting.
        /// </summary>
        [XmlAttribute("Description")]
        public string DisplayName { get; set; }

        [XmlElement("SheetAsSeparateFile")]
        public bool SheetAsSeparateFile { get; set; }
    }

    /// <summary>
    /// AutoCAD DWG options: publishing application and target DWG version, which defaults to
    /// am2018.
    /// </summary>
    public class SerializableAutoCadDwgConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableAutoCadDwgConfiguration()
        {
            PublishingModule = PublishModuleTypes.AutoCadDwg;
            PublishingApplication = AutoCadPublishingApplications.AutoCad;
            TargetAutoCadDwgVersion = AutoCadDwgSupportVersions.am2018;
        }
        [XmlElement("PublishApplication")]
        public AutoCadPublishingApplications PublishingApplication { get; set; }

        [XmlElement("TargetAutoCadDwgVersion")]
        public AutoCadDwgSupportVersions TargetAutoCadDwgVersion { get; set; }
    }

    /// <summary>
    /// Adds no fields; it only marks the SpecificConfig as the AutoCadRaster module.
    /// </summary>
    public class SerializableAutoCadRasterConfiguration : SerializableBaseSpecificConfiguration
    {
        public SerializableAutoCadRasterConfiguration()
        {
            PublishingModule = PublishModuleTypes.AutoCadRaster;
        }
    }
}
