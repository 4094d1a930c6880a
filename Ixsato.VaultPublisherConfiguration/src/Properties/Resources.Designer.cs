namespace Ixsato.VaultPublisherConfiguration.Properties
{
    /// <summary>
    /// The add-in's texts, read from Resources.resx ("Ixsato.VaultPublisherConfiguration.Properties.Resources").
    /// The three row images of the naming grid are blank placeholders.
    /// </summary>
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources()
        {
        }

        public static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ??= new global::System.Resources.ResourceManager("Ixsato.VaultPublisherConfiguration.Properties.Resources", typeof(Resources).Assembly);

        public static global::System.Globalization.CultureInfo Culture { get; set; }

        private static string Get(string name) => ResourceManager.GetString(name, Culture);

        public static global::System.Drawing.Bitmap AddNamingRowImage { get; } = new global::System.Drawing.Bitmap(16, 16);

        public static global::System.Drawing.Bitmap RemoveNamingRowImage { get; } = new global::System.Drawing.Bitmap(16, 16);

        public static global::System.Drawing.Bitmap ReplaceNamingRowImage { get; } = new global::System.Drawing.Bitmap(16, 16);

        /// <summary>Error during change value for</summary>
        public static string CommonControls_ErrorDuringChangeValueFor => Get(nameof(CommonControls_ErrorDuringChangeValueFor));

        /// <summary>Not a type</summary>
        public static string NotAType => Get(nameof(NotAType));

        /// <summary>Initialize components: {0}, {1}</summary>
        public static string CommonControls_InitializeComponents => Get(nameof(CommonControls_InitializeComponents));

        /// <summary>Error during change value of message: {0}, {1}</summary>
        public static string ErrorDuringChangeValueOfMessage => Get(nameof(ErrorDuringChangeValueOfMessage));

        /// <summary>Unable validate values: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UnableValidateValues => Get(nameof(CommonControls_UnableValidateValues));

        /// <summary>Update values by save config: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UpdateValuesBySaveConfig => Get(nameof(CommonControls_UpdateValuesBySaveConfig));

        /// <summary>Unable get values: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UnableGetValues => Get(nameof(CommonControls_UnableGetValues));

        /// <summary>Unable convert the specific configuration for the module to serializable object: {0}, {1}</summary>
        public static string UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject => Get(nameof(UnableConvertTheSpecificConfigurationForTheModuleToSerializableObject));

        /// <summary>Unable convert the specific configuration for the module: {0}, {1}, {2}</summary>
        public static string UnableConvertTheSpecificConfigurationForTheModule => Get(nameof(UnableConvertTheSpecificConfigurationForTheModule));

        /// <summary>Folder structure</summary>
        public static string FolderStructure => Get(nameof(FolderStructure));

        /// <summary>Error during conversion of configuration objects</summary>
        public static string ErrorDuringConversionOfConfigurationObjects => Get(nameof(ErrorDuringConversionOfConfigurationObjects));

        /// <summary>Load error of control: {0}, {1}</summary>
        public static string LoadErrorOfControl => Get(nameof(LoadErrorOfControl));

        /// <summary>Object vault publisher configuration core is null</summary>
        public static string ObjectVaultPublisherConfigurationCoreIsNull => Get(nameof(ObjectVaultPublisherConfigurationCoreIsNull));

        /// <summary>Unable set values to: {0}, {1}, {2}, {3}</summary>
        public static string UnableSetValuesTo => Get(nameof(UnableSetValuesTo));

        /// <summary>Vdf entity is not file</summary>
        public static string VdfEntityIsNotFile => Get(nameof(VdfEntityIsNotFile));

        /// <summary>Vdf entity is null</summary>
        public static string VdfEntityIsNull => Get(nameof(VdfEntityIsNull));

        /// <summary>Error during unselect rows: {0}, {1}, {2}</summary>
        public static string ErrorDuringUnselectRows => Get(nameof(ErrorDuringUnselectRows));

        /// <summary>Error while setting texts in the: {0}, {1}, {2}, {3}</summary>
        public static string ErrorWhileSettingTextsInThe => Get(nameof(ErrorWhileSettingTextsInThe));

        /// <summary>Category rules setting control load error control: {0}, {1}</summary>
        public static string CategoryRulesSettingControl_LoadErrorControl => Get(nameof(CategoryRulesSettingControl_LoadErrorControl));

        /// <summary>Unable set value in combobox: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UnableSetValueInCombobox => Get(nameof(CommonControls_UnableSetValueInCombobox));

        /// <summary>Configuration label: {0}</summary>
        public static string ConfigurationLabel => Get(nameof(ConfigurationLabel));

        /// <summary>Error obtain job parameter: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainJobParameter => Get(nameof(ErrorObtainJobParameter));

        /// <summary>Unable getting values from: {0}, {1}, {2}, {3}</summary>
        public static string UnableGettingValuesFrom => Get(nameof(UnableGettingValuesFrom));

        /// <summary>Checked</summary>
        public static string Checked => Get(nameof(Checked));

        /// <summary>Defer updates</summary>
        public static string CommonControls_DeferUpdates => Get(nameof(CommonControls_DeferUpdates));

        /// <summary>Error during change value: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringChangeValue => Get(nameof(ErrorDuringChangeValue));

        /// <summary>Error during select row: {0}, {1}, {2}</summary>
        public static string ErrorDuringSelectRow => Get(nameof(ErrorDuringSelectRow));

        /// <summary>For entity: {0}</summary>
        public static string ForEntity => Get(nameof(ForEntity));

        /// <summary>Inventor raster</summary>
        public static string InventorRaster => Get(nameof(InventorRaster));

        /// <summary>Unchecked</summary>
        public static string Unchecked => Get(nameof(Unchecked));

        /// <summary>Add new row to data grid error: {0}, {1}, {2}</summary>
        public static string CommonControls_AddNewRowToDataGridError => Get(nameof(CommonControls_AddNewRowToDataGridError));

        /// <summary>Entity for download is null</summary>
        public static string EntityForDownloadIsNull => Get(nameof(EntityForDownloadIsNull));

        /// <summary>Vault numbering scheme</summary>
        public static string VaultNumberingScheme => Get(nameof(VaultNumberingScheme));

        /// <summary>Entity is not file: {0}</summary>
        public static string EntityIsNotFile => Get(nameof(EntityIsNotFile));

        /// <summary>Error during conversion condition settings</summary>
        public static string ErrorDuringConversionConditionSettings => Get(nameof(ErrorDuringConversionConditionSettings));

        /// <summary>Error during conversion text watermark settings</summary>
        public static string ErrorDuringConversionTextWatermarkSettings => Get(nameof(ErrorDuringConversionTextWatermarkSettings));

        /// <summary>File was not found: {0}</summary>
        public static string FileWasNotFound => Get(nameof(FileWasNotFound));

        /// <summary>Is</summary>
        public static string Is => Get(nameof(Is));

        /// <summary>Items is null</summary>
        public static string ItemsIsNull => Get(nameof(ItemsIsNull));

        /// <summary>Publish to vault setting control error during change value for select how to attach published file to original file: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToOriginalFile));

        /// <summary>The file id is not valid it must be greater than0</summary>
        public static string TheFileIdIsNotValidItMustBeGreaterThan0 => Get(nameof(TheFileIdIsNotValidItMustBeGreaterThan0));

        /// <summary>Visualization specific setting control error during change value for: {0}, {1}</summary>
        public static string VisualizationSpecificSettingControl_ErrorDuringChangeValueFor => Get(nameof(VisualizationSpecificSettingControl_ErrorDuringChangeValueFor));

        /// <summary>Add new row error: {0}, {1}, {2}</summary>
        public static string AddNewRowError => Get(nameof(AddNewRowError));

        /// <summary>Add publishing temporary full file name: {0}</summary>
        public static string AddPublishingTemporaryFullFileName => Get(nameof(AddPublishingTemporaryFullFileName));

        /// <summary>Common control unable enable or disable controls: {0}, {1}, {2}, {3}</summary>
        public static string CommonControl_UnableEnableOrDisableControls => Get(nameof(CommonControl_UnableEnableOrDisableControls));

        /// <summary>File attachment</summary>
        public static string CommonControls_FileAttachment => Get(nameof(CommonControls_FileAttachment));

        /// <summary>Eco number</summary>
        public static string EcoNumber => Get(nameof(EcoNumber));

        /// <summary>Error acquire items from file: {0}, {1}</summary>
        public static string ErrorAcquireItemsFromFile => Get(nameof(ErrorAcquireItemsFromFile));

        /// <summary>Error during initialization of control: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringInitializationOfControl => Get(nameof(ErrorDuringInitializationOfControl));

        /// <summary>Error during update values by save sonfiguration in the: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringUpdateValuesBySaveSonfigurationInThe => Get(nameof(ErrorDuringUpdateValuesBySaveSonfigurationInThe));

        /// <summary>Error when enabling or disabling controls: {0}, {1}, {2}, {3}</summary>
        public static string ErrorWhenEnablingOrDisablingControls => Get(nameof(ErrorWhenEnablingOrDisablingControls));

        /// <summary>Flat list</summary>
        public static string FlatList => Get(nameof(FlatList));

        /// <summary>Is not</summary>
        public static string IsNot => Get(nameof(IsNot));

        /// <summary>Is not implemented getting publishing entity for: {0}</summary>
        public static string IsNotImplementedGettingPublishingEntityFor => Get(nameof(IsNotImplementedGettingPublishingEntityFor));

        /// <summary>Name of sheet</summary>
        public static string NameOfSheet => Get(nameof(NameOfSheet));

        /// <summary>Number of sheet</summary>
        public static string NumberOfSheet => Get(nameof(NumberOfSheet));

        /// <summary>The item id is not valid it must be greater than</summary>
        public static string TheItemIdIsNotValidItMustBeGreaterThan => Get(nameof(TheItemIdIsNotValidItMustBeGreaterThan));

        /// <summary>Unable set root path: {0}</summary>
        public static string UnableSetRootPath => Get(nameof(UnableSetRootPath));

        /// <summary>Vault folder hierarchy</summary>
        public static string VaultFolderHierarchy => Get(nameof(VaultFolderHierarchy));

        /// <summary>Attachment</summary>
        public static string Attachment => Get(nameof(Attachment));

        /// <summary>Bold font is: {0}</summary>
        public static string BoldFontIs => Get(nameof(BoldFontIs));

        /// <summary>Application protocol</summary>
        public static string CommonControls_ApplicationProtocol => Get(nameof(CommonControls_ApplicationProtocol));

        /// <summary>Enable publishing of sheet metal parts</summary>
        public static string CommonControls_EnablePublishingOfSheetMetalParts => Get(nameof(CommonControls_EnablePublishingOfSheetMetalParts));

        /// <summary>Enable publishing of standard assemblies</summary>
        public static string CommonControls_EnablePublishingOfStandardAssemblies => Get(nameof(CommonControls_EnablePublishingOfStandardAssemblies));

        /// <summary>Enable publishing of standard parts</summary>
        public static string CommonControls_EnablePublishingOfStandardParts => Get(nameof(CommonControls_EnablePublishingOfStandardParts));

        /// <summary>Enable publishing of weldment assemblies</summary>
        public static string CommonControls_EnablePublishingOfWeldmentAssemblies => Get(nameof(CommonControls_EnablePublishingOfWeldmentAssemblies));

        /// <summary>Include sketches</summary>
        public static string CommonControls_IncludeSketches => Get(nameof(CommonControls_IncludeSketches));

        /// <summary>Resolution</summary>
        public static string CommonControls_Resolution => Get(nameof(CommonControls_Resolution));

        /// <summary>Stl export file structure</summary>
        public static string CommonControls_StlExportFileStructure => Get(nameof(CommonControls_StlExportFileStructure));

        /// <summary>Stl export units</summary>
        public static string CommonControls_StlExportUnits => Get(nameof(CommonControls_StlExportUnits));

        /// <summary>Stl resolution custom</summary>
        public static string CommonControls_StlResolutionCustom => Get(nameof(CommonControls_StlResolutionCustom));

        /// <summary>Compressed zip package</summary>
        public static string CompressedZipPackage => Get(nameof(CompressedZipPackage));

        /// <summary>Convert specific configuration error</summary>
        public static string ConvertSpecificConfigurationError => Get(nameof(ConvertSpecificConfigurationError));

        /// <summary>Copy of: {0}</summary>
        public static string CopyOf => Get(nameof(CopyOf));

        /// <summary>Displays a dialog for editing drawing formats</summary>
        public static string DisplaysADialogForEditingDrawingFormats => Get(nameof(DisplaysADialogForEditingDrawingFormats));

        /// <summary>Download file error: {0}, {1}</summary>
        public static string DownloadFileError => Get(nameof(DownloadFileError));

        /// <summary>Entity does not meet the publishing conditions by configuration: {0}, {1}</summary>
        public static string EntityDoesNotMeetThePublishingConditionsByConfiguration => Get(nameof(EntityDoesNotMeetThePublishingConditionsByConfiguration));

        /// <summary>Entity job was successful added: {0}, {1}</summary>
        public static string EntityJobWasSuccessfulAdded => Get(nameof(EntityJobWasSuccessfulAdded));

        /// <summary>Error adding module configuration: {0}, {1}, {2}</summary>
        public static string ErrorAddingModuleConfiguration => Get(nameof(ErrorAddingModuleConfiguration));

        /// <summary>Error displaying published files for the entity: {0}, {1}</summary>
        public static string ErrorDisplayingPublishedFilesForTheEntity => Get(nameof(ErrorDisplayingPublishedFilesForTheEntity));

        /// <summary>Error during change value for enable disable specific format settings: {0}</summary>
        public static string ErrorDuringChangeValueForEnableDisableSpecificFormatSettings => Get(nameof(ErrorDuringChangeValueForEnableDisableSpecificFormatSettings));

        /// <summary>Error during conversion category rules settings</summary>
        public static string ErrorDuringConversionCategoryRulesSettings => Get(nameof(ErrorDuringConversionCategoryRulesSettings));

        /// <summary>Error during conversion of configuration objects for entity</summary>
        public static string ErrorDuringConversionOfConfigurationObjectsForEntity => Get(nameof(ErrorDuringConversionOfConfigurationObjectsForEntity));

        /// <summary>Error during conversion setting of publishing back to vault</summary>
        public static string ErrorDuringConversionSettingOfPublishingBackToVault => Get(nameof(ErrorDuringConversionSettingOfPublishingBackToVault));

        /// <summary>Error during conversion setting of publishing out from vault</summary>
        public static string ErrorDuringConversionSettingOfPublishingOutFromVault => Get(nameof(ErrorDuringConversionSettingOfPublishingOutFromVault));

        /// <summary>Error during convert description to boolean property condition enumeration for value: {0}</summary>
        public static string ErrorDuringConvertDescriptionToBooleanPropertyConditionEnumerationForValue => Get(nameof(ErrorDuringConvertDescriptionToBooleanPropertyConditionEnumerationForValue));

        /// <summary>Error during convert description to date property condition enumeration for value: {0}</summary>
        public static string ErrorDuringConvertDescriptionToDatePropertyConditionEnumerationForValue => Get(nameof(ErrorDuringConvertDescriptionToDatePropertyConditionEnumerationForValue));

        /// <summary>Error during convert description to list property condition enumeration for value: {0}</summary>
        public static string ErrorDuringConvertDescriptionToListPropertyConditionEnumerationForValue => Get(nameof(ErrorDuringConvertDescriptionToListPropertyConditionEnumerationForValue));

        /// <summary>Error during convert description to number property condition enumeration for value: {0}</summary>
        public static string ErrorDuringConvertDescriptionToNumberPropertyConditionEnumerationForValue => Get(nameof(ErrorDuringConvertDescriptionToNumberPropertyConditionEnumerationForValue));

        /// <summary>Error during convert description to string property condition enumeration for value: {0}</summary>
        public static string ErrorDuringConvertDescriptionToStringPropertyConditionEnumerationForValue => Get(nameof(ErrorDuringConvertDescriptionToStringPropertyConditionEnumerationForValue));

        /// <summary>Error euring validation values: {0}, {1}, {2}, {3}</summary>
        public static string ErrorEuringValidationValues => Get(nameof(ErrorEuringValidationValues));

        /// <summary>Error getting an entity: {0}, {1}, {2}</summary>
        public static string ErrorGettingAnEntity => Get(nameof(ErrorGettingAnEntity));

        /// <summary>Error getting file name by configuration: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingFileNameByConfiguration => Get(nameof(ErrorGettingFileNameByConfiguration));

        /// <summary>Error getting from job parameters: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingFromJobParameters => Get(nameof(ErrorGettingFromJobParameters));

        /// <summary>Error initialize inventor apprentice server: {0}, {1}, {2}</summary>
        public static string ErrorInitializeInventorApprenticeServer => Get(nameof(ErrorInitializeInventorApprenticeServer));

        /// <summary>Error obtaining file entity by configuration: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingFileEntityByConfiguration => Get(nameof(ErrorObtainingFileEntityByConfiguration));

        /// <summary>Error obtaining last version file in revision: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorObtainingLastVersionFileInRevision => Get(nameof(ErrorObtainingLastVersionFileInRevision));

        /// <summary>Error returning module configuration: {0}, {1}, {2}</summary>
        public static string ErrorReturningModuleConfiguration => Get(nameof(ErrorReturningModuleConfiguration));

        /// <summary>Error while filling the control with a list of properties: {0}, {1}, {2}</summary>
        public static string ErrorWhileFillingTheControlWithAListOfProperties => Get(nameof(ErrorWhileFillingTheControlWithAListOfProperties));

        /// <summary>File to obtain change order is null</summary>
        public static string FileToObtainChangeOrderIsNull => Get(nameof(FileToObtainChangeOrderIsNull));

        /// <summary>Getting</summary>
        public static string Getting => Get(nameof(Getting));

        /// <summary>Getting parameter by job params object: {0}</summary>
        public static string GettingParameterByJobParamsObject => Get(nameof(GettingParameterByJobParamsObject));

        /// <summary>Initialize error in: {0}, {1}, {2}, {3}</summary>
        public static string InitializeErrorIn => Get(nameof(InitializeErrorIn));

        /// <summary>Is not inventor model: {0}</summary>
        public static string IsNotInventorModel => Get(nameof(IsNotInventorModel));

        /// <summary>Is not possible obtain native files from item by link: {0}, {1}, {2}, {3}, {4}</summary>
        public static string IsNotPossibleObtainNativeFilesFromItemByLink => Get(nameof(IsNotPossibleObtainNativeFilesFromItemByLink));

        /// <summary>Italic font is: {0}</summary>
        public static string ItalicFontIs => Get(nameof(ItalicFontIs));

        /// <summary>Not assign</summary>
        public static string NotAssign => Get(nameof(NotAssign));

        /// <summary>Not implemented value: {0}</summary>
        public static string NotImplementedValue => Get(nameof(NotImplementedValue));

        /// <summary>Not implemented value of property type: {0}</summary>
        public static string NotImplementedValueOfPropertyType => Get(nameof(NotImplementedValueOfPropertyType));

        /// <summary>Priority of the job must be positive: {0}</summary>
        public static string PriorityOfTheJobMustBePositive => Get(nameof(PriorityOfTheJobMustBePositive));

        /// <summary>Publication path is not defined</summary>
        public static string PublicationPathIsNotDefined => Get(nameof(PublicationPathIsNotDefined));

        /// <summary>Publish out setting control unable set root path: {0}</summary>
        public static string PublishOutSettingControl_UnableSetRootPath => Get(nameof(PublishOutSettingControl_UnableSetRootPath));

        /// <summary>Publish to vault setting control error during change value for select how to attach published file to items: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToItems => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForSelectHowToAttachPublishedFileToItems));

        /// <summary>Published files</summary>
        public static string PublishedFiles => Get(nameof(PublishedFiles));

        /// <summary>Secondary</summary>
        public static string Secondary => Get(nameof(Secondary));

        /// <summary>Tertiary</summary>
        public static string Tertiary => Get(nameof(Tertiary));

        /// <summary>The format is already exist: {0}</summary>
        public static string TheFormatIsAlreadyExist => Get(nameof(TheFormatIsAlreadyExist));

        /// <summary>The page format for which the watermark is written</summary>
        public static string ThePageFormatForWhichTheWatermarkIsWritten => Get(nameof(ThePageFormatForWhichTheWatermarkIsWritten));

        /// <summary>The property does not have a value for the selected entity</summary>
        public static string ThePropertyDoesNotHaveAValueForTheSelectedEntity => Get(nameof(ThePropertyDoesNotHaveAValueForTheSelectedEntity));

        /// <summary>The units of the new format will be: {0}</summary>
        public static string TheUnitsOfTheNewFormatWillBe => Get(nameof(TheUnitsOfTheNewFormatWillBe));

        /// <summary>Unable remove paper format: {0}, {1}, {2}</summary>
        public static string UnableRemovePaperFormat => Get(nameof(UnableRemovePaperFormat));

        /// <summary>Unable set value in watermark types combobox: {0}, {1}, {2}</summary>
        public static string UnableSetValueInWatermarkTypesCombobox => Get(nameof(UnableSetValueInWatermarkTypesCombobox));

        /// <summary>Unable to add basic search criterion: {0}, {1}, {2}</summary>
        public static string UnableToAddBasicSearchCriterion => Get(nameof(UnableToAddBasicSearchCriterion));

        /// <summary>Unable to retrieve files for publication from entity: {0}, {1}, {2}, {3}</summary>
        public static string UnableToRetrieveFilesForPublicationFromEntity => Get(nameof(UnableToRetrieveFilesForPublicationFromEntity));

        /// <summary>Uncompressed package</summary>
        public static string UncompressedPackage => Get(nameof(UncompressedPackage));

        /// <summary>Underline font is: {0}</summary>
        public static string UnderlineFontIs => Get(nameof(UnderlineFontIs));

        /// <summary>Value stl file structure one file</summary>
        public static string ValueStlFileStructureOneFile => Get(nameof(ValueStlFileStructureOneFile));

        /// <summary>Value stl source unit</summary>
        public static string ValueStlSourceUnit => Get(nameof(ValueStlSourceUnit));

        /// <summary>Value stl unit centimeter</summary>
        public static string ValueStlUnitCentimeter => Get(nameof(ValueStlUnitCentimeter));

        /// <summary>Value stl unit foot</summary>
        public static string ValueStlUnitFoot => Get(nameof(ValueStlUnitFoot));

        /// <summary>Value stl unit inch</summary>
        public static string ValueStlUnitInch => Get(nameof(ValueStlUnitInch));

        /// <summary>Value stl unit meter</summary>
        public static string ValueStlUnitMeter => Get(nameof(ValueStlUnitMeter));

        /// <summary>Value stl unit micron</summary>
        public static string ValueStlUnitMicron => Get(nameof(ValueStlUnitMicron));

        /// <summary>Value stl unit millimeter</summary>
        public static string ValueStlUnitMillimeter => Get(nameof(ValueStlUnitMillimeter));

        /// <summary>Add a naming item</summary>
        public static string AddANamingItem => Get(nameof(AddANamingItem));

        /// <summary>Add entities</summary>
        public static string AddEntities => Get(nameof(AddEntities));

        /// <summary>Add entitiess attachments</summary>
        public static string AddEntitiessAttachments => Get(nameof(AddEntitiessAttachments));

        /// <summary>Add new paper format to list</summary>
        public static string AddNewPaperFormatToList => Get(nameof(AddNewPaperFormatToList));

        /// <summary>Add publishing full file name to list of target paths: {0}</summary>
        public static string AddPublishingFullFileNameToListOfTargetPaths => Get(nameof(AddPublishingFullFileNameToListOfTargetPaths));

        /// <summary>Add related entities</summary>
        public static string AddRelatedEntities => Get(nameof(AddRelatedEntities));

        /// <summary>Add watermark setting</summary>
        public static string AddWatermarkSetting => Get(nameof(AddWatermarkSetting));

        /// <summary>Adding pack and go rule error: {0}, {1}, {2}</summary>
        public static string AddingPackAndGoRuleError => Get(nameof(AddingPackAndGoRuleError));

        /// <summary>Adjust horizontally</summary>
        public static string AdjustHorizontally => Get(nameof(AdjustHorizontally));

        /// <summary>Adjust vertically</summary>
        public static string AdjustVertically => Get(nameof(AdjustVertically));

        /// <summary>Administrator permissions are required for edit the configuration</summary>
        public static string AdministratorPermissionsAreRequiredForEditTheConfiguration => Get(nameof(AdministratorPermissionsAreRequiredForEditTheConfiguration));

        /// <summary>All levels</summary>
        public static string AllLevels => Get(nameof(AllLevels));

        /// <summary>All sheets</summary>
        public static string AllSheets => Get(nameof(AllSheets));

        /// <summary>An error occurred while loading a control with a list of data formats: {0}, {1}, {2}</summary>
        public static string AnErrorOccurredWhileLoadingAControlWithAListOfDataFormats => Get(nameof(AnErrorOccurredWhileLoadingAControlWithAListOfDataFormats));

        /// <summary>And entity: {0}</summary>
        public static string AndEntity => Get(nameof(AndEntity));

        /// <summary>Application processes</summary>
        public static string ApplicationProcesses => Get(nameof(ApplicationProcesses));

        /// <summary>Attribute name is null</summary>
        public static string AttributeNameIsNull => Get(nameof(AttributeNameIsNull));

        /// <summary>Back view</summary>
        public static string BackView => Get(nameof(BackView));

        /// <summary>Base configuration test error: {0}, {1}, {2}</summary>
        public static string BaseConfigurationTestError => Get(nameof(BaseConfigurationTestError));

        /// <summary>Behaviors</summary>
        public static string Behaviors => Get(nameof(Behaviors));

        /// <summary>Boolean</summary>
        public static string Boolean => Get(nameof(Boolean));

        /// <summary>Bottom view</summary>
        public static string BottomView => Get(nameof(BottomView));

        /// <summary>By item: {0}</summary>
        public static string ByItem => Get(nameof(ByItem));

        /// <summary>Can not change the components of a numeric scheme: {0}, {1}, {2}</summary>
        public static string CanNotChangeTheComponentsOfANumericScheme => Get(nameof(CanNotChangeTheComponentsOfANumericScheme));

        /// <summary>Can not delete file static</summary>
        public static string CanNotDeleteFileStatic => Get(nameof(CanNotDeleteFileStatic));

        /// <summary>Can not find value of property: {0}, {1}, {2}, {3}</summary>
        public static string CanNotFindValueOfProperty => Get(nameof(CanNotFindValueOfProperty));

        /// <summary>Can not get the value of the detting from the control: {0}, {1}, {2}</summary>
        public static string CanNotGetTheValueOfTheDettingFromTheControl => Get(nameof(CanNotGetTheValueOfTheDettingFromTheControl));

        /// <summary>Can not replace naming method due to error: {0}, {1}, {2}</summary>
        public static string CanNotReplaceNamingMethodDueToError => Get(nameof(CanNotReplaceNamingMethodDueToError));

        /// <summary>Cannot add replace definition rows: {0}, {1}, {2}</summary>
        public static string CannotAddReplaceDefinitionRows => Get(nameof(CannotAddReplaceDefinitionRows));

        /// <summary>Cannot get replace item: {0}, {1}, {2}</summary>
        public static string CannotGetReplaceItem => Get(nameof(CannotGetReplaceItem));

        /// <summary>Cannot set file as design representation to source entity: {0}, {1}, {2}, {3}, {4}</summary>
        public static string CannotSetFileAsDesignRepresentationToSourceEntity => Get(nameof(CannotSetFileAsDesignRepresentationToSourceEntity));

        /// <summary>Cannot set or change file to design representation clasification: {0}, {1}</summary>
        public static string CannotSetOrChangeFileToDesignRepresentationClasification => Get(nameof(CannotSetOrChangeFileToDesignRepresentationClasification));

        /// <summary>Category rules setting control unable add row to datagrid for category: {0}, {1}, {2}, {3}</summary>
        public static string CategoryRulesSettingControl_UnableAddRowToDatagridForCategory => Get(nameof(CategoryRulesSettingControl_UnableAddRowToDatagridForCategory));

        /// <summary>Change order</summary>
        public static string ChangeOrder => Get(nameof(ChangeOrder));

        /// <summary>Change the file to design representation</summary>
        public static string ChangeTheFileToDesignRepresentation_ => Get(nameof(ChangeTheFileToDesignRepresentation_));

        /// <summary>Check if exist a published file for entity: {0}</summary>
        public static string CheckIfExistAPublishedFileForEntity => Get(nameof(CheckIfExistAPublishedFileForEntity));

        /// <summary>Check in a file as a hidden visualization attachment</summary>
        public static string CheckInAFileAsAHiddenVisualizationAttachment => Get(nameof(CheckInAFileAsAHiddenVisualizationAttachment));

        /// <summary>Check in a file as a visualization attachment</summary>
        public static string CheckInAFileAsAVisualizationAttachment => Get(nameof(CheckInAFileAsAVisualizationAttachment));

        /// <summary>Check in as hidden file</summary>
        public static string CheckInAsHiddenFile => Get(nameof(CheckInAsHiddenFile));

        /// <summary>Check in file as standard file attachment</summary>
        public static string CheckInFileAsStandardFileAttachment => Get(nameof(CheckInFileAsStandardFileAttachment));

        /// <summary>Checked jobs will be processed on the job processor on this machine: {0}</summary>
        public static string CheckedJobsWillBeProcessedOnTheJobProcessorOnThisMachine => Get(nameof(CheckedJobsWillBeProcessedOnTheJobProcessorOnThisMachine));

        /// <summary>Choose the namings method</summary>
        public static string ChooseTheNamingsMethod => Get(nameof(ChooseTheNamingsMethod));

        /// <summary>Clone configuration error: {0}, {1}, {2}</summary>
        public static string CloneConfigurationError => Get(nameof(CloneConfigurationError));

        /// <summary>Assemblies</summary>
        public static string CommonControls_Assemblies => Get(nameof(CommonControls_Assemblies));

        /// <summary>Author</summary>
        public static string CommonControls_Author => Get(nameof(CommonControls_Author));

        /// <summary>Authorization</summary>
        public static string CommonControls_Authorization => Get(nameof(CommonControls_Authorization));

        /// <summary>Compresion</summary>
        public static string CommonControls_Compresion => Get(nameof(CommonControls_Compresion));

        /// <summary>Configuration</summary>
        public static string CommonControls_Configuration => Get(nameof(CommonControls_Configuration));

        /// <summary>Confirm settings</summary>
        public static string CommonControls_ConfirmSettings => Get(nameof(CommonControls_ConfirmSettings));

        /// <summary>Convert to black and white</summary>
        public static string CommonControls_ConvertToBlackAndWhite => Get(nameof(CommonControls_ConvertToBlackAndWhite));

        /// <summary>Description</summary>
        public static string CommonControls_Description => Get(nameof(CommonControls_Description));

        /// <summary>Drawings</summary>
        public static string CommonControls_Drawings => Get(nameof(CommonControls_Drawings));

        /// <summary>Format ascii</summary>
        public static string CommonControls_FormatASCII => Get(nameof(CommonControls_FormatASCII));

        /// <summary>Help</summary>
        public static string CommonControls_Help => Get(nameof(CommonControls_Help));

        /// <summary>Item attachment</summary>
        public static string CommonControls_ItemAttachment => Get(nameof(CommonControls_ItemAttachment));

        /// <summary>Leave settings unchanged</summary>
        public static string CommonControls_LeaveSettingsUnchanged => Get(nameof(CommonControls_LeaveSettingsUnchanged));

        /// <summary>Offset</summary>
        public static string CommonControls_Offset => Get(nameof(CommonControls_Offset));

        /// <summary>Organization</summary>
        public static string CommonControls_Organization => Get(nameof(CommonControls_Organization));

        /// <summary>Parts</summary>
        public static string CommonControls_Parts => Get(nameof(CommonControls_Parts));

        /// <summary>Presentations</summary>
        public static string CommonControls_Presentations => Get(nameof(CommonControls_Presentations));

        /// <summary>Publish only active worksheet</summary>
        public static string CommonControls_PublishOnlyActiveWorksheet => Get(nameof(CommonControls_PublishOnlyActiveWorksheet));

        /// <summary>Publish page from</summary>
        public static string CommonControls_PublishPageFrom => Get(nameof(CommonControls_PublishPageFrom));

        /// <summary>Publish to</summary>
        public static string CommonControls_PublishTo => Get(nameof(CommonControls_PublishTo));

        /// <summary>Publishing range</summary>
        public static string CommonControls_PublishingRange => Get(nameof(CommonControls_PublishingRange));

        /// <summary>Raster format</summary>
        public static string CommonControls_RasterFormat => Get(nameof(CommonControls_RasterFormat));

        /// <summary>Remove thickness</summary>
        public static string CommonControls_RemoveThickness => Get(nameof(CommonControls_RemoveThickness));

        /// <summary>Stl allow to move internal mesh</summary>
        public static string CommonControls_StlAllowToMoveInternalMesh => Get(nameof(CommonControls_StlAllowToMoveInternalMesh));

        /// <summary>Stl export colors</summary>
        public static string CommonControls_StlExportColors => Get(nameof(CommonControls_StlExportColors));

        /// <summary>Stl format binary</summary>
        public static string CommonControls_StlFormatBinary => Get(nameof(CommonControls_StlFormatBinary));

        /// <summary>Stl resolution brep</summary>
        public static string CommonControls_StlResolutionBREP => Get(nameof(CommonControls_StlResolutionBREP));

        /// <summary>Stl resolution type</summary>
        public static string CommonControls_StlResolutionType => Get(nameof(CommonControls_StlResolutionType));

        /// <summary>Stl resolution values</summary>
        public static string CommonControls_StlResolutionValues => Get(nameof(CommonControls_StlResolutionValues));

        /// <summary>Tolerance</summary>
        public static string CommonControls_Tolerance => Get(nameof(CommonControls_Tolerance));

        /// <summary>Unable set values on numeric slider box: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UnableSetValuesOnNumericSliderBox => Get(nameof(CommonControls_UnableSetValuesOnNumericSliderBox));

        /// <summary>Unable set values on radio button: {0}, {1}, {2}, {3}</summary>
        public static string CommonControls_UnableSetValuesOnRadioButton => Get(nameof(CommonControls_UnableSetValuesOnRadioButton));

        /// <summary>Configuration is not required: {0}</summary>
        public static string ConfigurationIsNotRequired => Get(nameof(ConfigurationIsNotRequired));

        /// <summary>Contains</summary>
        public static string Contains => Get(nameof(Contains));

        /// <summary>Convert configuration error</summary>
        public static string ConvertConfigurationError => Get(nameof(ConvertConfigurationError));

        /// <summary>Convert pdf to bitmap</summary>
        public static string ConvertPdfToBitmap => Get(nameof(ConvertPdfToBitmap));

        /// <summary>Convert to base publishing module configuration error</summary>
        public static string ConvertToBasePublishingModuleConfigurationError => Get(nameof(ConvertToBasePublishingModuleConfigurationError));

        /// <summary>Copy pack and gorule error: {0}, {1}, {2}</summary>
        public static string CopyPackAndGoruleError => Get(nameof(CopyPackAndGoruleError));

        /// <summary>Copy publishing configuration error: {0}, {1}, {2}</summary>
        public static string CopyPublishingConfigurationError => Get(nameof(CopyPublishingConfigurationError));

        /// <summary>Could not load the vault publishers central configuration: {0}, {1}, {2}</summary>
        public static string CouldNotLoadTheVaultPublishersCentralConfiguration => Get(nameof(CouldNotLoadTheVaultPublishersCentralConfiguration));

        /// <summary>Create job error: {0}, {1}, {2}, {3}</summary>
        public static string CreateJobError => Get(nameof(CreateJobError));

        /// <summary>Current sheet</summary>
        public static string CurrentSheet => Get(nameof(CurrentSheet));

        /// <summary>Custom application processes setting control adding custom application error: {0}, {1}, {2}</summary>
        public static string CustomApplicationProcessesSettingControl_AddingCustomApplicationError => Get(nameof(CustomApplicationProcessesSettingControl_AddingCustomApplicationError));

        /// <summary>Custom application processes setting control editing custom appliction error: {0}, {1}, {2}</summary>
        public static string CustomApplicationProcessesSettingControl_EditingCustomApplictionError => Get(nameof(CustomApplicationProcessesSettingControl_EditingCustomApplictionError));

        /// <summary>Custom application processes setting control error during modify checked value for publishing configuration: {0}, {1}, {2}</summary>
        public static string CustomApplicationProcessesSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration => Get(nameof(CustomApplicationProcessesSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration));

        /// <summary>Custom application processes setting control unable remove custom application configuration: {0}, {1}, {2}</summary>
        public static string CustomApplicationProcessesSettingControl_UnableRemoveCustomApplicationConfiguration => Get(nameof(CustomApplicationProcessesSettingControl_UnableRemoveCustomApplicationConfiguration));

        /// <summary>Custom application processes setting control unable update data grid row: {0}, {1}, {2}, {3}</summary>
        public static string CustomApplicationProcessesSettingControl_UnableUpdateDataGridRow => Get(nameof(CustomApplicationProcessesSettingControl_UnableUpdateDataGridRow));

        /// <summary>Custom application processes setting control unable update list of custom applications: {0}, {1}, {2}, {3}</summary>
        public static string CustomApplicationProcessesSettingControl_UnableUpdateListOfCustomApplications => Get(nameof(CustomApplicationProcessesSettingControl_UnableUpdateListOfCustomApplications));

        /// <summary>Custom job settings</summary>
        public static string CustomJobSettings => Get(nameof(CustomJobSettings));

        /// <summary>Custom layout selection</summary>
        public static string CustomLayoutSelection => Get(nameof(CustomLayoutSelection));

        /// <summary>Custom object</summary>
        public static string CustomObject => Get(nameof(CustomObject));

        /// <summary>Custom process event types after copied to target folder</summary>
        public static string CustomProcessEventTypes_AfterCopiedToTargetFolder => Get(nameof(CustomProcessEventTypes_AfterCopiedToTargetFolder));

        /// <summary>Custom process event types after publishing to temporary folder</summary>
        public static string CustomProcessEventTypes_AfterPublishingToTemporaryFolder => Get(nameof(CustomProcessEventTypes_AfterPublishingToTemporaryFolder));

        /// <summary>Date</summary>
        public static string Date => Get(nameof(Date));

        /// <summary>Date format is not defined</summary>
        public static string DateFormatIsNotDefined => Get(nameof(DateFormatIsNotDefined));

        /// <summary>Date value of selected entity property</summary>
        public static string DateValueOfSelectedEntityProperty => Get(nameof(DateValueOfSelectedEntityProperty));

        /// <summary>Defer update</summary>
        public static string DeferUpdate => Get(nameof(DeferUpdate));

        /// <summary>Delete the selected format from the list</summary>
        public static string DeleteTheSelectedFormatFromTheList => Get(nameof(DeleteTheSelectedFormatFromTheList));

        /// <summary>Description stl aspect ratio</summary>
        public static string Description_StlAspectRatio => Get(nameof(Description_StlAspectRatio));

        /// <summary>Description stl max edge length</summary>
        public static string Description_StlMaxEdgeLength => Get(nameof(Description_StlMaxEdgeLength));

        /// <summary>Description stl normal deviation</summary>
        public static string Description_StlNormalDeviation => Get(nameof(Description_StlNormalDeviation));

        /// <summary>Description stl surface deviation</summary>
        public static string Description_StlSurfaceDeviation => Get(nameof(Description_StlSurfaceDeviation));

        /// <summary>Diagonal</summary>
        public static string Diagonal => Get(nameof(Diagonal));

        /// <summary>Dialog initialization error for naminga new project: {0}, {1}, {2}</summary>
        public static string DialogInitializationErrorForNamingaNewProject => Get(nameof(DialogInitializationErrorForNamingaNewProject));

        /// <summary>Display name must not be empty</summary>
        public static string DisplayNameMustNotBeEmpty => Get(nameof(DisplayNameMustNotBeEmpty));

        /// <summary>Displays a dialog box for defining watermark text from for example vault properties</summary>
        public static string DisplaysADialogBoxForDefiningWatermarkTextFromForExampleVaultProperties => Get(nameof(DisplaysADialogBoxForDefiningWatermarkTextFromForExampleVaultProperties));

        /// <summary>Displays a dialog for the image file path to be used as watermark</summary>
        public static string DisplaysADialogForTheImageFilePathToBeUsedAsWatermark => Get(nameof(DisplaysADialogForTheImageFilePathToBeUsedAsWatermark));

        /// <summary>Document does not support the dwf visualization attachment: {0}</summary>
        public static string DocumentDoesNotSupportTheDwfVisualizationAttachment => Get(nameof(DocumentDoesNotSupportTheDwfVisualizationAttachment));

        /// <summary>Does not contain</summary>
        public static string DoesNotContain => Get(nameof(DoesNotContain));

        /// <summary>Does not end with</summary>
        public static string DoesNotEndWith => Get(nameof(DoesNotEndWith));

        /// <summary>Does not stars with</summary>
        public static string DoesNotStarsWith => Get(nameof(DoesNotStarsWith));

        /// <summary>Dont attach</summary>
        public static string DontAttach => Get(nameof(DontAttach));

        /// <summary>Dont attach check in as a standard file</summary>
        public static string DontAttachCheckInAsAStandardFile => Get(nameof(DontAttachCheckInAsAStandardFile));

        /// <summary>Download file to path: {0}, {1}</summary>
        public static string DownloadFileToPath => Get(nameof(DownloadFileToPath));

        /// <summary>Edit selected watermark setting</summary>
        public static string EditSelectedWatermarkSetting => Get(nameof(EditSelectedWatermarkSetting));

        /// <summary>Enabling watermark configuration</summary>
        public static string EnablingWatermarkConfiguration => Get(nameof(EnablingWatermarkConfiguration));

        /// <summary>End with</summary>
        public static string EndWith => Get(nameof(EndWith));

        /// <summary>Entity for getting associations is null</summary>
        public static string EntityForGettingAssociationsIsNull => Get(nameof(EntityForGettingAssociationsIsNull));

        /// <summary>Entity for getting property value is null</summary>
        public static string EntityForGettingPropertyValueIsNull => Get(nameof(EntityForGettingPropertyValueIsNull));

        /// <summary>Entity for set attribute is null</summary>
        public static string EntityForSetAttributeIsNull => Get(nameof(EntityForSetAttributeIsNull));

        /// <summary>Entity id is not valid it must be greater than</summary>
        public static string EntityIdIsNotValidItMustBeGreaterThan => Get(nameof(EntityIdIsNotValidItMustBeGreaterThan));

        /// <summary>Entity id is not valid must be greater than0</summary>
        public static string EntityIdIsNotValidMustBeGreaterThan0 => Get(nameof(EntityIdIsNotValidMustBeGreaterThan0));

        /// <summary>Entity is not defined</summary>
        public static string EntityIsNotDefined => Get(nameof(EntityIsNotDefined));

        /// <summary>Entity is publishable by publishing module: {0}, {1}</summary>
        public static string EntityIsPublishableByPublishingModule => Get(nameof(EntityIsPublishableByPublishingModule));

        /// <summary>Entity publishable check</summary>
        public static string EntityPublishableCheck => Get(nameof(EntityPublishableCheck));

        /// <summary>Entity publishable check was successful</summary>
        public static string EntityPublishableCheckWasSuccessful => Get(nameof(EntityPublishableCheckWasSuccessful));

        /// <summary>Entity type</summary>
        public static string EntityType => Get(nameof(EntityType));

        /// <summary>Entity visualization job was successful added: {0}, {1}</summary>
        public static string EntityVisualizationJobWasSuccessfulAdded => Get(nameof(EntityVisualizationJobWasSuccessfulAdded));

        /// <summary>Enum publish to vault target path types publish to the same folder as the source file</summary>
        public static string Enum_PublishToVaultTargetPathTypes_PublishToTheSameFolderAsTheSourceFile => Get(nameof(Enum_PublishToVaultTargetPathTypes_PublishToTheSameFolderAsTheSourceFile));

        /// <summary>Enum publish to vault target path types select a folder in the vault</summary>
        public static string Enum_PublishToVaultTargetPathTypes_SelectAFolderInTheVault => Get(nameof(Enum_PublishToVaultTargetPathTypes_SelectAFolderInTheVault));

        /// <summary>Eplan</summary>
        public static string Eplan => Get(nameof(Eplan));

        /// <summary>Error acquire change orders linked to file: {0}, {1}</summary>
        public static string ErrorAcquireChangeOrdersLinkedToFile => Get(nameof(ErrorAcquireChangeOrdersLinkedToFile));

        /// <summary>Error acquire change orders linked to item: {0}, {1}</summary>
        public static string ErrorAcquireChangeOrdersLinkedToItem => Get(nameof(ErrorAcquireChangeOrdersLinkedToItem));

        /// <summary>Error attaching file: {0}, {1}</summary>
        public static string ErrorAttachingFile => Get(nameof(ErrorAttachingFile));

        /// <summary>Error changing entity selection: {0}, {1}, {2}</summary>
        public static string ErrorChangingEntitySelection => Get(nameof(ErrorChangingEntitySelection));

        /// <summary>Error changing value for visualization update: {0}</summary>
        public static string ErrorChangingValueForVisualizationUpdate => Get(nameof(ErrorChangingValueForVisualizationUpdate));

        /// <summary>Error during acquire category id</summary>
        public static string ErrorDuringAcquireCategoryId => Get(nameof(ErrorDuringAcquireCategoryId));

        /// <summary>Error during add of new naming row: {0}, {1}, {2}</summary>
        public static string ErrorDuringAddOfNewNamingRow => Get(nameof(ErrorDuringAddOfNewNamingRow));

        /// <summary>Error during add sub controls for publish module: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringAddSubControlsForPublishModule => Get(nameof(ErrorDuringAddSubControlsForPublishModule));

        /// <summary>Error during build name by: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringBuildNameBy => Get(nameof(ErrorDuringBuildNameBy));

        /// <summary>Error during build name by custom value: {0}, {1}, {2}</summary>
        public static string ErrorDuringBuildNameByCustomValue => Get(nameof(ErrorDuringBuildNameByCustomValue));

        /// <summary>Error during build name by inventor raster: {0}, {1}, {2}</summary>
        public static string ErrorDuringBuildNameByInventorRaster => Get(nameof(ErrorDuringBuildNameByInventorRaster));

        /// <summary>Error during build name by property value: {0}, {1}, {2}</summary>
        public static string ErrorDuringBuildNameByPropertyValue => Get(nameof(ErrorDuringBuildNameByPropertyValue));

        /// <summary>Error during build name eplan naming type: {0}, {1}, {2}</summary>
        public static string ErrorDuringBuildNameEplanNamingType => Get(nameof(ErrorDuringBuildNameEplanNamingType));

        /// <summary>Error during build temporary name of inventor drawing sheet: {0}, {1}, {2}</summary>
        public static string ErrorDuringBuildTemporaryNameOfInventorDrawingSheet => Get(nameof(ErrorDuringBuildTemporaryNameOfInventorDrawingSheet));

        /// <summary>Error during change naming method: {0}, {1}, {2}</summary>
        public static string ErrorDuringChangeNamingMethod => Get(nameof(ErrorDuringChangeNamingMethod));

        /// <summary>Error during change value of root path: {0}</summary>
        public static string ErrorDuringChangeValueOfRootPath => Get(nameof(ErrorDuringChangeValueOfRootPath));

        /// <summary>Error during deserialization of the central configuration: {0}, {1}, {2}</summary>
        public static string ErrorDuringDeserializationOfTheCentralConfiguration => Get(nameof(ErrorDuringDeserializationOfTheCentralConfiguration));

        /// <summary>Error during deserialize central configuration: {0}, {1}</summary>
        public static string ErrorDuringDeserializeCentralConfiguration => Get(nameof(ErrorDuringDeserializeCentralConfiguration));

        /// <summary>Error during deserialize local configuration: {0}, {1}</summary>
        public static string ErrorDuringDeserializeLocalConfiguration => Get(nameof(ErrorDuringDeserializeLocalConfiguration));

        /// <summary>Error during deserialize login history for local configuration: {0}, {1}</summary>
        public static string ErrorDuringDeserializeLoginHistoryForLocalConfiguration => Get(nameof(ErrorDuringDeserializeLoginHistoryForLocalConfiguration));

        /// <summary>Error during folders containing publishing file tests: {0}, {1}, {2}</summary>
        public static string ErrorDuringFoldersContainingPublishingFileTests => Get(nameof(ErrorDuringFoldersContainingPublishingFileTests));

        /// <summary>Error during font change when cell is heightened: {0}, {1}, {2}</summary>
        public static string ErrorDuringFontChangeWhenCellIsHeightened => Get(nameof(ErrorDuringFontChangeWhenCellIsHeightened));

        /// <summary>Error during highlightings cells: {0}, {1}, {2}</summary>
        public static string ErrorDuringHighlightingsCells => Get(nameof(ErrorDuringHighlightingsCells));

        /// <summary>Error during initialization of vault property collections: {0}, {1}, {2}</summary>
        public static string ErrorDuringInitializationOfVaultPropertyCollections => Get(nameof(ErrorDuringInitializationOfVaultPropertyCollections));

        /// <summary>Error during list initialization: {0}, {1}, {2}</summary>
        public static string ErrorDuringListInitialization => Get(nameof(ErrorDuringListInitialization));

        /// <summary>Error during load control: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringLoadControl => Get(nameof(ErrorDuringLoadControl));

        /// <summary>Error during obtain change orders property in vault: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringObtainChangeOrdersPropertyInVault => Get(nameof(ErrorDuringObtainChangeOrdersPropertyInVault));

        /// <summary>Error during obtain custom objects property in vault: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringObtainCustomObjectsPropertyInVault => Get(nameof(ErrorDuringObtainCustomObjectsPropertyInVault));

        /// <summary>Error during obtain files property in vault: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringObtainFilesPropertyInVault => Get(nameof(ErrorDuringObtainFilesPropertyInVault));

        /// <summary>Error during obtain folders property in vault: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringObtainFoldersPropertyInVault => Get(nameof(ErrorDuringObtainFoldersPropertyInVault));

        /// <summary>Error during obtain items property in vault: {0}, {1}, {2}, {3}</summary>
        public static string ErrorDuringObtainItemsPropertyInVault => Get(nameof(ErrorDuringObtainItemsPropertyInVault));

        /// <summary>Error during property services initialization: {0}, {1}, {2}</summary>
        public static string ErrorDuringPropertyServicesInitialization => Get(nameof(ErrorDuringPropertyServicesInitialization));

        /// <summary>Error during remove the naming row: {0}, {1}, {2}</summary>
        public static string ErrorDuringRemoveTheNamingRow => Get(nameof(ErrorDuringRemoveTheNamingRow));

        /// <summary>Error during remove the naming row from the list: {0}, {1}, {2}</summary>
        public static string ErrorDuringRemoveTheNamingRowFromTheList => Get(nameof(ErrorDuringRemoveTheNamingRowFromTheList));

        /// <summary>Error during replace the naming row: {0}, {1}, {2}</summary>
        public static string ErrorDuringReplaceTheNamingRow => Get(nameof(ErrorDuringReplaceTheNamingRow));

        /// <summary>Error during replace the naming row from the list: {0}, {1}, {2}</summary>
        public static string ErrorDuringReplaceTheNamingRowFromTheList => Get(nameof(ErrorDuringReplaceTheNamingRowFromTheList));

        /// <summary>Error during serialization of the central configuration: {0}, {1}, {2}</summary>
        public static string ErrorDuringSerializationOfTheCentralConfiguration => Get(nameof(ErrorDuringSerializationOfTheCentralConfiguration));

        /// <summary>Error during serialize central configuration: {0}, {1}</summary>
        public static string ErrorDuringSerializeCentralConfiguration => Get(nameof(ErrorDuringSerializeCentralConfiguration));

        /// <summary>Error during serialize local configuration: {0}, {1}</summary>
        public static string ErrorDuringSerializeLocalConfiguration => Get(nameof(ErrorDuringSerializeLocalConfiguration));

        /// <summary>Error during serialize login history for local configuration: {0}, {1}</summary>
        public static string ErrorDuringSerializeLoginHistoryForLocalConfiguration => Get(nameof(ErrorDuringSerializeLoginHistoryForLocalConfiguration));

        /// <summary>Error during set message: {0}, {1}</summary>
        public static string ErrorDuringSetMessage => Get(nameof(ErrorDuringSetMessage));

        /// <summary>Error during set paper formats: {0}</summary>
        public static string ErrorDuringSetPaperFormats => Get(nameof(ErrorDuringSetPaperFormats));

        /// <summary>Error during set watermark text: {0}</summary>
        public static string ErrorDuringSetWatermarkText => Get(nameof(ErrorDuringSetWatermarkText));

        /// <summary>Error during update list of full file names for publishing: {0}, {1}, {2}</summary>
        public static string ErrorDuringUpdateListOfFullFileNamesForPublishing => Get(nameof(ErrorDuringUpdateListOfFullFileNamesForPublishing));

        /// <summary>Error during updating project naming preview example: {0}, {1}, {2}</summary>
        public static string ErrorDuringUpdatingProjectNamingPreviewExample => Get(nameof(ErrorDuringUpdatingProjectNamingPreviewExample));

        /// <summary>Error euring modify checked value for pack and go rule: {0}, {1}, {2}</summary>
        public static string ErrorEuringModifyCheckedValueForPackAndGoRule => Get(nameof(ErrorEuringModifyCheckedValueForPackAndGoRule));

        /// <summary>Error finding associated files: {0}, {1}</summary>
        public static string ErrorFindingAssociatedFiles => Get(nameof(ErrorFindingAssociatedFiles));

        /// <summary>Error finding files: {0}, {1}, {2}</summary>
        public static string ErrorFindingFiles => Get(nameof(ErrorFindingFiles));

        /// <summary>Error finding folders: {0}, {1}, {2}</summary>
        public static string ErrorFindingFolders => Get(nameof(ErrorFindingFolders));

        /// <summary>Error finding items: {0}, {1}, {2}</summary>
        public static string ErrorFindingItems => Get(nameof(ErrorFindingItems));

        /// <summary>Error finding permission for user in role: {0}, {1}, {2}</summary>
        public static string ErrorFindingPermissionForUserInRole => Get(nameof(ErrorFindingPermissionForUserInRole));

        /// <summary>Error finding user objects: {0}, {1}, {2}</summary>
        public static string ErrorFindingUserObjects => Get(nameof(ErrorFindingUserObjects));

        /// <summary>Error getting a control to the vault property with the list of value: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingAControlToTheVaultPropertyWithTheListOfValue => Get(nameof(ErrorGettingAControlToTheVaultPropertyWithTheListOfValue));

        /// <summary>Error getting associated ailes by item: {0}, {1}</summary>
        public static string ErrorGettingAssociatedAilesByItem => Get(nameof(ErrorGettingAssociatedAilesByItem));

        /// <summary>Error getting attachment files by item: {0}, {1}</summary>
        public static string ErrorGettingAttachmentFilesByItem => Get(nameof(ErrorGettingAttachmentFilesByItem));

        /// <summary>Error getting collection of all vault properties: {0}, {1}, {2}</summary>
        public static string ErrorGettingCollectionOfAllVaultProperties => Get(nameof(ErrorGettingCollectionOfAllVaultProperties));

        /// <summary>Error getting local save configuration: {0}, {1}, {2}</summary>
        public static string ErrorGettingLocalSaveConfiguration => Get(nameof(ErrorGettingLocalSaveConfiguration));

        /// <summary>Error getting number scheme components: {0}, {1}, {2}</summary>
        public static string ErrorGettingNumberSchemeComponents => Get(nameof(ErrorGettingNumberSchemeComponents));

        /// <summary>Error getting object property item for entities and property id: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorGettingObjectPropertyItemForEntitiesAndPropertyId => Get(nameof(ErrorGettingObjectPropertyItemForEntitiesAndPropertyId));

        /// <summary>Error getting object vdf properties for entities and property id: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorGettingObjectVdfPropertiesForEntitiesAndPropertyId => Get(nameof(ErrorGettingObjectVdfPropertiesForEntitiesAndPropertyId));

        /// <summary>Error getting property collection for entity: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingPropertyCollectionForEntity => Get(nameof(ErrorGettingPropertyCollectionForEntity));

        /// <summary>Error getting property value: {0}, {1}</summary>
        public static string ErrorGettingPropertyValue => Get(nameof(ErrorGettingPropertyValue));

        /// <summary>Error getting property values to entity: {0}, {1}, {2}</summary>
        public static string ErrorGettingPropertyValuesToEntity => Get(nameof(ErrorGettingPropertyValuesToEntity));

        /// <summary>Error getting source entity item from job parameters: {0}, {1}, {2}</summary>
        public static string ErrorGettingSourceEntityItemFromJobParameters => Get(nameof(ErrorGettingSourceEntityItemFromJobParameters));

        /// <summary>Error getting the control for the standard vault property: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingTheControlForTheStandardVaultProperty => Get(nameof(ErrorGettingTheControlForTheStandardVaultProperty));

        /// <summary>Error getting user object entity by iteration id: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingUserObjectEntityByIterationId => Get(nameof(ErrorGettingUserObjectEntityByIterationId));

        /// <summary>Error getting vault properties for entity: {0}, {1}, {2}, {3}</summary>
        public static string ErrorGettingVaultPropertiesForEntity => Get(nameof(ErrorGettingVaultPropertiesForEntity));

        /// <summary>Error getting vault properties for entity and property type: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorGettingVaultPropertiesForEntityAndPropertyType => Get(nameof(ErrorGettingVaultPropertiesForEntityAndPropertyType));

        /// <summary>Error getting vault publisher configuration entity item from job parameters: {0}, {1}, {2}</summary>
        public static string ErrorGettingVaultPublisherConfigurationEntityItemFromJobParameters => Get(nameof(ErrorGettingVaultPublisherConfigurationEntityItemFromJobParameters));

        /// <summary>Error loading local module configuration</summary>
        public static string ErrorLoadingLocalModuleConfiguration => Get(nameof(ErrorLoadingLocalModuleConfiguration));

        /// <summary>Error loading login history file static</summary>
        public static string ErrorLoadingLoginHistoryFileStatic => Get(nameof(ErrorLoadingLoginHistoryFileStatic));

        /// <summary>Error obtain numeric schemas from vault: {0}, {1}, {2}</summary>
        public static string ErrorObtainNumericSchemasFromVault => Get(nameof(ErrorObtainNumericSchemasFromVault));

        /// <summary>Error obtaining associations to source file: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingAssociationsToSourceFile => Get(nameof(ErrorObtainingAssociationsToSourceFile));

        /// <summary>Error obtaining associations to source item: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingAssociationsToSourceItem => Get(nameof(ErrorObtainingAssociationsToSourceItem));

        /// <summary>Error obtaining file entities by list of files: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingFileEntitiesByListOfFiles => Get(nameof(ErrorObtainingFileEntitiesByListOfFiles));

        /// <summary>Error obtaining file entity by file: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorObtainingFileEntityByFile => Get(nameof(ErrorObtainingFileEntityByFile));

        /// <summary>Error obtaining file entity by file name: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingFileEntityByFileName => Get(nameof(ErrorObtainingFileEntityByFileName));

        /// <summary>Error obtaining file entity by path: {0}, {1}, {2}, {3}</summary>
        public static string ErrorObtainingFileEntityByPath => Get(nameof(ErrorObtainingFileEntityByPath));

        /// <summary>Error obtaining last version item in revision: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorObtainingLastVersionItemInRevision => Get(nameof(ErrorObtainingLastVersionItemInRevision));

        /// <summary>Error obtaining value for property for the entity: {0}, {1}, {2}, {3}, {4}</summary>
        public static string ErrorObtainingValueForPropertyForTheEntity => Get(nameof(ErrorObtainingValueForPropertyForTheEntity));

        /// <summary>Error retrieving attribute values for: {0}, {1}, {2}, {3}</summary>
        public static string ErrorRetrievingAttributeValuesFor => Get(nameof(ErrorRetrievingAttributeValuesFor));

        /// <summary>Error retrieving values from saved configuration: {0}, {1}, {2}</summary>
        public static string ErrorRetrievingValuesFromSavedConfiguration => Get(nameof(ErrorRetrievingValuesFromSavedConfiguration));

        /// <summary>Error saving last login file: {0}, {1}, {2}</summary>
        public static string ErrorSavingLastLoginFile => Get(nameof(ErrorSavingLastLoginFile));

        /// <summary>Error saving last login file static</summary>
        public static string ErrorSavingLastLoginFileStatic => Get(nameof(ErrorSavingLastLoginFileStatic));

        /// <summary>Error saving local configuration: {0}, {1}, {2}</summary>
        public static string ErrorSavingLocalConfiguration => Get(nameof(ErrorSavingLocalConfiguration));

        /// <summary>Error setting acl for attached file by item permition: {0}, {1}</summary>
        public static string ErrorSettingAclForAttachedFileByItemPermition => Get(nameof(ErrorSettingAclForAttachedFileByItemPermition));

        /// <summary>Error turning on off controls depending on number of naming items: {0}, {1}, {2}</summary>
        public static string ErrorTurningOnOffControlsDependingOnNumberOfNamingItems => Get(nameof(ErrorTurningOnOffControlsDependingOnNumberOfNamingItems));

        /// <summary>Error updating job parameters: {0}, {1}, {2}, {3}</summary>
        public static string ErrorUpdatingJobParameters => Get(nameof(ErrorUpdatingJobParameters));

        /// <summary>Error when the control is populated with a list of custom entity filters: {0}, {1}, {2}</summary>
        public static string ErrorWhenTheControlIsPopulatedWithAListOfCustomEntityFilters => Get(nameof(ErrorWhenTheControlIsPopulatedWithAListOfCustomEntityFilters));

        /// <summary>Error while changing numeric scheme selection: {0}, {1}, {2}</summary>
        public static string ErrorWhileChangingNumericSchemeSelection => Get(nameof(ErrorWhileChangingNumericSchemeSelection));

        /// <summary>Error while copying a file from to: {0}, {1}, {2}</summary>
        public static string ErrorWhileCopyingAFileFromTo => Get(nameof(ErrorWhileCopyingAFileFromTo));

        /// <summary>Error while getting values from the vault entity naming control: {0}, {1}, {2}</summary>
        public static string ErrorWhileGettingValuesFromTheVaultEntityNamingControl => Get(nameof(ErrorWhileGettingValuesFromTheVaultEntityNamingControl));

        /// <summary>Error while saving local configuration for module</summary>
        public static string ErrorWhileSavingLocalConfigurationForModule => Get(nameof(ErrorWhileSavingLocalConfigurationForModule));

        /// <summary>Error while selecting a property filter: {0}, {1}, {2}</summary>
        public static string ErrorWhileSelectingAPropertyFilter => Get(nameof(ErrorWhileSelectingAPropertyFilter));

        /// <summary>Error while selecting date format: {0}, {1}, {2}</summary>
        public static string ErrorWhileSelectingDateFormat => Get(nameof(ErrorWhileSelectingDateFormat));

        /// <summary>Error writing an attribute: {0}, {1}</summary>
        public static string ErrorWritingAnAttribute => Get(nameof(ErrorWritingAnAttribute));

        /// <summary>Errorselectingproperty: {0}, {1}, {2}</summary>
        public static string Errorselectingproperty => Get(nameof(Errorselectingproperty));

        /// <summary>False</summary>
        public static string False => Get(nameof(False));

        /// <summary>File</summary>
        public static string File => Get(nameof(File));

        /// <summary>File already exists do you want to delete it: {0}</summary>
        public static string FileAlreadyExistsDoYouWantToDeleteIt => Get(nameof(FileAlreadyExistsDoYouWantToDeleteIt));

        /// <summary>File fo obtain items is null</summary>
        public static string FileFoObtainItemsIsNull => Get(nameof(FileFoObtainItemsIsNull));

        /// <summary>File in vault</summary>
        public static string FileInVault => Get(nameof(FileInVault));

        /// <summary>File is null error testing if the attachment is addable</summary>
        public static string FileIsNullErrorTestingIfTheAttachmentIsAddable => Get(nameof(FileIsNullErrorTestingIfTheAttachmentIsAddable));

        /// <summary>File name help file</summary>
        public static string FileNameHelpFile => Get(nameof(FileNameHelpFile));

        /// <summary>File on local machine</summary>
        public static string FileOnLocalMachine => Get(nameof(FileOnLocalMachine));

        /// <summary>Folder</summary>
        public static string Folder => Get(nameof(Folder));

        /// <summary>For property: {0}</summary>
        public static string ForProperty => Get(nameof(ForProperty));

        /// <summary>Format is not defined</summary>
        public static string FormatIsNotDefined => Get(nameof(FormatIsNotDefined));

        /// <summary>Free text</summary>
        public static string FreeText => Get(nameof(FreeText));

        /// <summary>Front view</summary>
        public static string FrontView => Get(nameof(FrontView));

        /// <summary>General</summary>
        public static string General => Get(nameof(General));

        /// <summary>Getting associations error: {0}, {1}</summary>
        public static string GettingAssociationsError => Get(nameof(GettingAssociationsError));

        /// <summary>Greater than</summary>
        public static string GreaterThan => Get(nameof(GreaterThan));

        /// <summary>Greater than or equal</summary>
        public static string GreaterThanOrEqual => Get(nameof(GreaterThanOrEqual));

        /// <summary>Horizontal</summary>
        public static string Horizontal => Get(nameof(Horizontal));

        /// <summary>If the watermark option is checked it will only be written for the selected page format</summary>
        public static string IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPageFormat => Get(nameof(IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPageFormat));

        /// <summary>If the watermark option is checked it will only be written for the selected pdf page format</summary>
        public static string IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPdfPageFormat => Get(nameof(IfTheWatermarkOptionIsCheckedItWillOnlyBeWrittenForTheSelectedPdfPageFormat));

        /// <summary>Image location local vault that will be used as a watermark</summary>
        public static string ImageLocationLocalVaultThatWillBeUsedAsAWatermark => Get(nameof(ImageLocationLocalVaultThatWillBeUsedAsAWatermark));

        /// <summary>Inches</summary>
        public static string Inches => Get(nameof(Inches));

        /// <summary>Initialize control error: {0}, {1}, {2}, {3}</summary>
        public static string InitializeControlError => Get(nameof(InitializeControlError));

        /// <summary>Initialize pack and go package types collection and combobox error: {0}, {1}, {2}</summary>
        public static string InitializePackAndGoPackageTypesCollectionAndComboboxError => Get(nameof(InitializePackAndGoPackageTypesCollectionAndComboboxError));

        /// <summary>Inv raster specific setting control display name</summary>
        public static string InvRasterSpecificSettingControl_DisplayName => Get(nameof(InvRasterSpecificSettingControl_DisplayName));

        /// <summary>Inv sat specific setting control display name</summary>
        public static string InvSatSpecificSettingControl_DisplayName => Get(nameof(InvSatSpecificSettingControl_DisplayName));

        /// <summary>Inv step specific setting control display name</summary>
        public static string InvStepSpecificSettingControl_DisplayName => Get(nameof(InvStepSpecificSettingControl_DisplayName));

        /// <summary>Inventor application</summary>
        public static string InventorApplication => Get(nameof(InventorApplication));

        /// <summary>Inventor drawing</summary>
        public static string InventorDrawing => Get(nameof(InventorDrawing));

        /// <summary>Inventor drawing sheet</summary>
        public static string InventorDrawingSheet => Get(nameof(InventorDrawingSheet));

        /// <summary>Inventor model</summary>
        public static string InventorModel => Get(nameof(InventorModel));

        /// <summary>Is empty</summary>
        public static string IsEmpty => Get(nameof(IsEmpty));

        /// <summary>Is not auto cad drawing: {0}</summary>
        public static string IsNotAutoCadDrawing => Get(nameof(IsNotAutoCadDrawing));

        /// <summary>Is not available publishing configuration</summary>
        public static string IsNotAvailablePublishingConfiguration => Get(nameof(IsNotAvailablePublishingConfiguration));

        /// <summary>Is not empty</summary>
        public static string IsNotEmpty => Get(nameof(IsNotEmpty));

        /// <summary>Is not eplan document: {0}</summary>
        public static string IsNotEplanDocument => Get(nameof(IsNotEplanDocument));

        /// <summary>Is not implemented naming by vault entity</summary>
        public static string IsNotImplementedNamingByVaultEntity => Get(nameof(IsNotImplementedNamingByVaultEntity));

        /// <summary>Is not inventor drawing: {0}</summary>
        public static string IsNotInventorDrawing => Get(nameof(IsNotInventorDrawing));

        /// <summary>Is not inventor model or inventor drawing: {0}</summary>
        public static string IsNotInventorModelOrInventorDrawing => Get(nameof(IsNotInventorModelOrInventorDrawing));

        /// <summary>Is not inventor sheet metal part: {0}</summary>
        public static string IsNotInventorSheetMetalPart => Get(nameof(IsNotInventorSheetMetalPart));

        /// <summary>Is not microsoft office document: {0}</summary>
        public static string IsNotMicrosoftOfficeDocument => Get(nameof(IsNotMicrosoftOfficeDocument));

        /// <summary>Is not possible get attachments: {0}, {1}</summary>
        public static string IsNotPossibleGetAttachments => Get(nameof(IsNotPossibleGetAttachments));

        /// <summary>Is not possible get path for file entity by config: {0}, {1}, {2}, {3}, {4}</summary>
        public static string IsNotPossibleGetPathForFileEntityByConfig => Get(nameof(IsNotPossibleGetPathForFileEntityByConfig));

        /// <summary>Is not possible obtain attachment files from item: {0}, {1}, {2}, {3}</summary>
        public static string IsNotPossibleObtainAttachmentFilesFromItem => Get(nameof(IsNotPossibleObtainAttachmentFilesFromItem));

        /// <summary>Is not possible obtain item by iteration id: {0}, {1}, {2}, {3}</summary>
        public static string IsNotPossibleObtainItemByIterationId => Get(nameof(IsNotPossibleObtainItemByIterationId));

        /// <summary>Is not possible to get path for file entity: {0}, {1}, {2}, {3}</summary>
        public static string IsNotPossibleToGetPathForFileEntity => Get(nameof(IsNotPossibleToGetPathForFileEntity));

        /// <summary>Iso view f4 view in inventor</summary>
        public static string IsoViewF4ViewInInventor => Get(nameof(IsoViewF4ViewInInventor));

        /// <summary>It is not possible to get item by iteration id: {0}</summary>
        public static string ItIsNotPossibleToGetItemByIterationId => Get(nameof(ItIsNotPossibleToGetItemByIterationId));

        /// <summary>It is not possible to get the vault file from the iteration id: {0}</summary>
        public static string ItIsNotPossibleToGetTheVaultFileFromTheIterationId => Get(nameof(ItIsNotPossibleToGetTheVaultFileFromTheIterationId));

        /// <summary>It is not possible to get the vault files by the list of iteration ids</summary>
        public static string ItIsNotPossibleToGetTheVaultFilesByTheListOfIterationIds => Get(nameof(ItIsNotPossibleToGetTheVaultFilesByTheListOfIterationIds));

        /// <summary>It is not possible to get the vdf entitle from the iteration id: {0}</summary>
        public static string ItIsNotPossibleToGetTheVdfEntitleFromTheIterationId => Get(nameof(ItIsNotPossibleToGetTheVdfEntitleFromTheIterationId));

        /// <summary>It is not possible to get vdf entity by iteration id: {0}</summary>
        public static string ItIsNotPossibleToGetVdfEntityByIterationId => Get(nameof(ItIsNotPossibleToGetVdfEntityByIterationId));

        /// <summary>It is not possible to get vdf entity from item: {0}</summary>
        public static string ItIsNotPossibleToGetVdfEntityFromItem => Get(nameof(ItIsNotPossibleToGetVdfEntityFromItem));

        /// <summary>It was not possible to add a job by configuration for selected entities</summary>
        public static string ItWasNotPossibleToAddAJobByConfigurationForSelectedEntities => Get(nameof(ItWasNotPossibleToAddAJobByConfigurationForSelectedEntities));

        /// <summary>It was not possible to build the name of the published file: {0}</summary>
        public static string ItWasNotPossibleToBuildTheNameOfThePublishedFile => Get(nameof(ItWasNotPossibleToBuildTheNameOfThePublishedFile));

        /// <summary>It was not possible to recognize an entity from the job parameters job parameter entity class id value is: {0}</summary>
        public static string ItWasNotPossibleToRecognizeAnEntityFromTheJobParametersJobParameterEntityClassIdValueIs => Get(nameof(ItWasNotPossibleToRecognizeAnEntityFromTheJobParametersJobParameterEntityClassIdValueIs));

        /// <summary>It was not possible to recognize an entity id from the job parameters job parameter value is: {0}, {1}</summary>
        public static string ItWasNotPossibleToRecognizeAnEntityIdFromTheJobParametersJobParameterValueIs => Get(nameof(ItWasNotPossibleToRecognizeAnEntityIdFromTheJobParametersJobParameterValueIs));

        /// <summary>It was not possible to specify the naming configuration processing change order for the published entity: {0}, {1}, {2}, {3}</summary>
        public static string ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingChangeOrderForThePublishedEntity => Get(nameof(ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingChangeOrderForThePublishedEntity));

        /// <summary>It was not possible to specify the naming configuration processing folder for the published entity: {0}, {1}, {2}, {3}</summary>
        public static string ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingFolderForThePublishedEntity => Get(nameof(ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingFolderForThePublishedEntity));

        /// <summary>It was not possible to specify the naming configuration processing item for the published entity: {0}, {1}, {2}, {3}</summary>
        public static string ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingItemForThePublishedEntity => Get(nameof(ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingItemForThePublishedEntity));

        /// <summary>Item</summary>
        public static string Item => Get(nameof(Item));

        /// <summary>Iteration id</summary>
        public static string IterationId => Get(nameof(IterationId));

        /// <summary>Job is already in the queue check processing status: {0}</summary>
        public static string JobIsAlreadyInTheQueueCheckProcessingStatus => Get(nameof(JobIsAlreadyInTheQueueCheckProcessingStatus));

        /// <summary>Job type is not defined</summary>
        public static string JobTypeIsNotDefined => Get(nameof(JobTypeIsNotDefined));

        /// <summary>Job was created in</summary>
        public static string JobWasCreatedIn => Get(nameof(JobWasCreatedIn));

        /// <summary>Jobs setting control display name</summary>
        public static string JobsSettingControl_DisplayName => Get(nameof(JobsSettingControl_DisplayName));

        /// <summary>Jobs setting control unable add job: {0}, {1}</summary>
        public static string JobsSettingControl_UnableAddJob => Get(nameof(JobsSettingControl_UnableAddJob));

        /// <summary>Layouts</summary>
        public static string Layouts => Get(nameof(Layouts));

        /// <summary>Left view</summary>
        public static string LeftView => Get(nameof(LeftView));

        /// <summary>Less than</summary>
        public static string LessThan => Get(nameof(LessThan));

        /// <summary>Less than or equal</summary>
        public static string LessThanOrEqual => Get(nameof(LessThanOrEqual));

        /// <summary>Life cycle have not any states: {0}</summary>
        public static string LifeCycleHaveNotAnyStates => Get(nameof(LifeCycleHaveNotAnyStates));

        /// <summary>List</summary>
        public static string List => Get(nameof(List));

        /// <summary>List of entities idsis null</summary>
        public static string ListOfEntitiesIdsisNull => Get(nameof(ListOfEntitiesIdsisNull));

        /// <summary>Local configuration conversion error: {0}, {1}, {2}</summary>
        public static string LocalConfigurationConversionError => Get(nameof(LocalConfigurationConversionError));

        /// <summary>Long date</summary>
        public static string LongDate => Get(nameof(LongDate));

        /// <summary>Long date and long time</summary>
        public static string LongDateAndLongTime => Get(nameof(LongDateAndLongTime));

        /// <summary>Long date and short time</summary>
        public static string LongDateAndShortTime => Get(nameof(LongDateAndShortTime));

        /// <summary>Master id</summary>
        public static string MasterId => Get(nameof(MasterId));

        /// <summary>Millimeters</summary>
        public static string Millimeters => Get(nameof(Millimeters));

        /// <summary>Model</summary>
        public static string Model => Get(nameof(Model));

        /// <summary>Model and layouts</summary>
        public static string ModelAndLayouts => Get(nameof(ModelAndLayouts));

        /// <summary>Move the selected naming item down</summary>
        public static string MoveTheSelectedNamingItemDown => Get(nameof(MoveTheSelectedNamingItemDown));

        /// <summary>Move the selected naming item up</summary>
        public static string MoveTheSelectedNamingItemUp => Get(nameof(MoveTheSelectedNamingItemUp));

        /// <summary>Names of vault publisher publishing jobs</summary>
        public static string NamesOfVaultPublisherPublishingJobs => Get(nameof(NamesOfVaultPublisherPublishingJobs));

        /// <summary>Naming example</summary>
        public static string NamingExample => Get(nameof(NamingExample));

        /// <summary>Naming is null in configuration: {0}</summary>
        public static string NamingIsNullInConfiguration => Get(nameof(NamingIsNullInConfiguration));

        /// <summary>New format name</summary>
        public static string NewFormatName => Get(nameof(NewFormatName));

        /// <summary>No associations</summary>
        public static string NoAssociations => Get(nameof(NoAssociations));

        /// <summary>No entity selected</summary>
        public static string NoEntitySelected => Get(nameof(NoEntitySelected));

        /// <summary>No nonfiguration is enabled for module: {0}</summary>
        public static string NoNonfigurationIsEnabledForModule => Get(nameof(NoNonfigurationIsEnabledForModule));

        /// <summary>No numbering scheme selected</summary>
        public static string NoNumberingSchemeSelected => Get(nameof(NoNumberingSchemeSelected));

        /// <summary>No value</summary>
        public static string NoValue => Get(nameof(NoValue));

        /// <summary>Not formatted</summary>
        public static string NotFormatted => Get(nameof(NotFormatted));

        /// <summary>Not implemented value of class id name: {0}</summary>
        public static string NotImplementedValueOfClassIdName => Get(nameof(NotImplementedValueOfClassIdName));

        /// <summary>Not implemented value of date format: {0}</summary>
        public static string NotImplementedValueOfDateFormat => Get(nameof(NotImplementedValueOfDateFormat));

        /// <summary>Not supported dwf dwfx visualization file for entity: {0}</summary>
        public static string NotSupportedDwfDwfx_VisualizationFileForEntity => Get(nameof(NotSupportedDwfDwfx_VisualizationFileForEntity));

        /// <summary>Not supported job type: {0}</summary>
        public static string NotSupportedJobType => Get(nameof(NotSupportedJobType));

        /// <summary>Number</summary>
        public static string Number => Get(nameof(Number));

        /// <summary>Numbering scheme control utils initialization error: {0}, {1}, {2}</summary>
        public static string NumberingSchemeControlUtilsInitializationError => Get(nameof(NumberingSchemeControlUtilsInitializationError));

        /// <summary>Object vault publisher core is null</summary>
        public static string ObjectVaultPublisherCoreIsNull => Get(nameof(ObjectVaultPublisherCoreIsNull));

        /// <summary>Obtain temporary publishing full file names for entity: {0}</summary>
        public static string ObtainTemporaryPublishingFullFileNamesForEntity => Get(nameof(ObtainTemporaryPublishingFullFileNamesForEntity));

        /// <summary>Obtaining associations for entity: {0}</summary>
        public static string ObtainingAssociationsForEntity => Get(nameof(ObtainingAssociationsForEntity));

        /// <summary>Obtaining publishing entities were skipped for publishing module type and entity class id: {0}, {1}</summary>
        public static string ObtainingPublishingEntitiesWereSkippedForPublishingModuleTypeAndEntityClassId => Get(nameof(ObtainingPublishingEntitiesWereSkippedForPublishingModuleTypeAndEntityClassId));

        /// <summary>Obtaining publishing requests for: {0}</summary>
        public static string ObtainingPublishingRequestsFor => Get(nameof(ObtainingPublishingRequestsFor));

        /// <summary>Obtaining publishing requests were skipped configuration is not enabled: {0}</summary>
        public static string ObtainingPublishingRequestsWereSkippedConfigurationIsNotEnabled => Get(nameof(ObtainingPublishingRequestsWereSkippedConfigurationIsNotEnabled));

        /// <summary>Obtaining publishing requests were skipped link between file and item is not link type in configuration: {0}, {1}, {2}</summary>
        public static string ObtainingPublishingRequestsWereSkippedLinkBetweenFileAndItemIsNotLinkTypeInConfiguration => Get(nameof(ObtainingPublishingRequestsWereSkippedLinkBetweenFileAndItemIsNotLinkTypeInConfiguration));

        /// <summary>Obtaining source publishing entities: {0}</summary>
        public static string ObtainingSourcePublishingEntities => Get(nameof(ObtainingSourcePublishingEntities));

        /// <summary>Obtaining the name of the publication file for entity and configuration: {0}, {1}</summary>
        public static string ObtainingTheNameOfThePublicationFileForEntityAndConfiguration => Get(nameof(ObtainingTheNameOfThePublicationFileForEntityAndConfiguration));

        /// <summary>Office pdf specific setting control display name</summary>
        public static string OfficePdfSpecificSettingControl_DisplayName => Get(nameof(OfficePdfSpecificSettingControl_DisplayName));

        /// <summary>One level</summary>
        public static string OneLevel => Get(nameof(OneLevel));

        /// <summary>Open file in vault dialog</summary>
        public static string OpenFileInVaultDialog => Get(nameof(OpenFileInVaultDialog));

        /// <summary>Pack and go</summary>
        public static string PackAndGo => Get(nameof(PackAndGo));

        /// <summary>Pack and go rule: {0}</summary>
        public static string PackAndGoRule => Get(nameof(PackAndGoRule));

        /// <summary>Pack and go rules</summary>
        public static string PackAndGoRules => Get(nameof(PackAndGoRules));

        /// <summary>Page as separate file</summary>
        public static string PageAsSeparateFile => Get(nameof(PageAsSeparateFile));

        /// <summary>Parameter is not defined</summary>
        public static string ParameterIsNotDefined => Get(nameof(ParameterIsNotDefined));

        /// <summary>Parameter value is: {0}, {1}</summary>
        public static string ParameterValueIs => Get(nameof(ParameterValueIs));

        /// <summary>Path for download of entity is nullor empty: {0}</summary>
        public static string PathForDownloadOfEntityIsNullorEmpty => Get(nameof(PathForDownloadOfEntityIsNullorEmpty));

        /// <summary>Path is not defined for publishing out from vault in configuration: {0}</summary>
        public static string PathIsNotDefinedForPublishingOutFromVaultInConfiguration => Get(nameof(PathIsNotDefinedForPublishingOutFromVaultInConfiguration));

        /// <summary>Path to image file to be used as watermark</summary>
        public static string PathToImageFileToBeUsedAsWatermark => Get(nameof(PathToImageFileToBeUsedAsWatermark));

        /// <summary>Pdf file</summary>
        public static string PdfFile => Get(nameof(PdfFile));

        /// <summary>Picture</summary>
        public static string Picture => Get(nameof(Picture));

        /// <summary>Post applications processes</summary>
        public static string PostApplicationsProcesses => Get(nameof(PostApplicationsProcesses));

        /// <summary>Post jobs processes</summary>
        public static string PostJobsProcesses => Get(nameof(PostJobsProcesses));

        /// <summary>Pre applications processes</summary>
        public static string PreApplicationsProcesses => Get(nameof(PreApplicationsProcesses));

        /// <summary>Pre jobs processes</summary>
        public static string PreJobsProcesses => Get(nameof(PreJobsProcesses));

        /// <summary>Primary</summary>
        public static string Primary => Get(nameof(Primary));

        /// <summary>Primary sub component</summary>
        public static string PrimarySubComponent => Get(nameof(PrimarySubComponent));

        /// <summary>Priority must be between1 and999 now priority is set to value: {0}</summary>
        public static string PriorityMustBeBetween1And999NowPriorityIsSetToValue => Get(nameof(PriorityMustBeBetween1And999NowPriorityIsSetToValue));

        /// <summary>Priority of the visualization job is not a number: {0}</summary>
        public static string PriorityOfTheVisualizationJobIsNotANumber => Get(nameof(PriorityOfTheVisualizationJobIsNotANumber));

        /// <summary>Publish out setting control display name</summary>
        public static string PublishOutSettingControl_DisplayName => Get(nameof(PublishOutSettingControl_DisplayName));

        /// <summary>Publish out setting control error during change value of folder structure</summary>
        public static string PublishOutSettingControl_ErrorDuringChangeValueOfFolderStructure => Get(nameof(PublishOutSettingControl_ErrorDuringChangeValueOfFolderStructure));

        /// <summary>Publish out setting control error during change value of root path</summary>
        public static string PublishOutSettingControl_ErrorDuringChangeValueOfRootPath => Get(nameof(PublishOutSettingControl_ErrorDuringChangeValueOfRootPath));

        /// <summary>Publish out setting control unable get path structures: {0}, {1}, {2}</summary>
        public static string PublishOutSettingControl_UnableGetPathStructures => Get(nameof(PublishOutSettingControl_UnableGetPathStructures));

        /// <summary>Publish out setting control unable set path structures combobox: {0}, {1}, {2}</summary>
        public static string PublishOutSettingControl_UnableSetPathStructuresCombobox => Get(nameof(PublishOutSettingControl_UnableSetPathStructuresCombobox));

        /// <summary>Publish settings by configuration</summary>
        public static string PublishSettingsByConfiguration => Get(nameof(PublishSettingsByConfiguration));

        /// <summary>Publish settings by i logic script</summary>
        public static string PublishSettingsByILogicScript => Get(nameof(PublishSettingsByILogicScript));

        /// <summary>Publish to vault setting control display name</summary>
        public static string PublishToVaultSettingControl_DisplayName => Get(nameof(PublishToVaultSettingControl_DisplayName));

        /// <summary>Publish to vault setting control error during change value for enable copy properties: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForEnableCopyProperties => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForEnableCopyProperties));

        /// <summary>Publish to vault setting control error during change value for enable detach attachment on transition: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForEnableDetachAttachmentOnTransition => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForEnableDetachAttachmentOnTransition));

        /// <summary>Publish to vault setting control error during change value for enable take file permissions from item: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForEnableTakeFilePermissionsFromItem => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForEnableTakeFilePermissionsFromItem));

        /// <summary>Publish to vault setting control error during change value for setting detach attachment on transition: {0}</summary>
        public static string PublishToVaultSettingControl_ErrorDuringChangeValueForSettingDetachAttachmentOnTransition => Get(nameof(PublishToVaultSettingControl_ErrorDuringChangeValueForSettingDetachAttachmentOnTransition));

        /// <summary>Published file was found in local path: {0}</summary>
        public static string PublishedFileWasFoundInLocalPath => Get(nameof(PublishedFileWasFoundInLocalPath));

        /// <summary>Published file was found in vault: {0}</summary>
        public static string PublishedFileWasFoundInVault => Get(nameof(PublishedFileWasFoundInVault));

        /// <summary>Publishers jobs</summary>
        public static string PublishersJobs => Get(nameof(PublishersJobs));

        /// <summary>Publishing application does not support the publication of an: {0}, {1}</summary>
        public static string PublishingApplicationDoesNotSupportThePublicationOfAn => Get(nameof(PublishingApplicationDoesNotSupportThePublicationOfAn));

        /// <summary>Publishing entity item is null</summary>
        public static string PublishingEntityItemIsNull => Get(nameof(PublishingEntityItemIsNull));

        /// <summary>Publishing entity itemust be file type</summary>
        public static string PublishingEntityItemustBeFileType => Get(nameof(PublishingEntityItemustBeFileType));

        /// <summary>Publishing error: {0}, {1}, {2}, {3}</summary>
        public static string PublishingError => Get(nameof(PublishingError));

        /// <summary>Publishing files name settings</summary>
        public static string PublishingFilesNameSettings => Get(nameof(PublishingFilesNameSettings));

        /// <summary>Publishing for entity is not implemented: {0}</summary>
        public static string PublishingForEntityIsNotImplemented => Get(nameof(PublishingForEntityIsNotImplemented));

        /// <summary>Publishing full file name for upload into the vault is null or emplty</summary>
        public static string PublishingFullFileNameForUploadIntoTheVaultIsNullOrEmplty => Get(nameof(PublishingFullFileNameForUploadIntoTheVaultIsNullOrEmplty));

        /// <summary>Publishing into vault</summary>
        public static string PublishingIntoVault => Get(nameof(PublishingIntoVault));

        /// <summary>Publishing out from vault</summary>
        public static string PublishingOutFromVault => Get(nameof(PublishingOutFromVault));

        /// <summary>Publishing request is null</summary>
        public static string PublishingRequestIsNULL => Get(nameof(PublishingRequestIsNULL));

        /// <summary>Publishing setting control display name</summary>
        public static string PublishingSettingControl_DisplayName => Get(nameof(PublishingSettingControl_DisplayName));

        /// <summary>Publishing setting control error during modify checked value for publishing configuration: {0}, {1}, {2}</summary>
        public static string PublishingSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration => Get(nameof(PublishingSettingControl_ErrorDuringModifyCheckedValueForPublishingConfiguration));

        /// <summary>Publishing setting control error during update datagrid row: {0}, {1}, {2}, {3}</summary>
        public static string PublishingSettingControl_ErrorDuringUpdateDatagridRow => Get(nameof(PublishingSettingControl_ErrorDuringUpdateDatagridRow));

        /// <summary>Publishing setting control error during update list of configuration settings: {0}, {1}, {2}</summary>
        public static string PublishingSettingControl_ErrorDuringUpdateListOfConfigurationSettings => Get(nameof(PublishingSettingControl_ErrorDuringUpdateListOfConfigurationSettings));

        /// <summary>Publishing setting control error while obtaining new configuration: {0}, {1}, {2}, {3}</summary>
        public static string PublishingSettingControl_ErrorWhileObtainingNewConfiguration => Get(nameof(PublishingSettingControl_ErrorWhileObtainingNewConfiguration));

        /// <summary>Publishing setting control is not definition publish module for getting new configuration</summary>
        public static string PublishingSettingControl_IsNotDefinitionPublishModuleForGettingNewConfiguration => Get(nameof(PublishingSettingControl_IsNotDefinitionPublishModuleForGettingNewConfiguration));

        /// <summary>Publishing setting control unable add new configuration setting: {0}, {1}, {2}</summary>
        public static string PublishingSettingControl_UnableAddNewConfigurationSetting => Get(nameof(PublishingSettingControl_UnableAddNewConfigurationSetting));

        /// <summary>Publishing setting control unable edit configuration setting: {0}, {1}, {2}</summary>
        public static string PublishingSettingControl_UnableEditConfigurationSetting => Get(nameof(PublishingSettingControl_UnableEditConfigurationSetting));

        /// <summary>Publishing setting control unable remove configuration setting: {0}, {1}, {2}</summary>
        public static string PublishingSettingControl_UnableRemoveConfigurationSetting => Get(nameof(PublishingSettingControl_UnableRemoveConfigurationSetting));

        /// <summary>Publishing targets setting control</summary>
        public static string PublishingTargetsSettingControl => Get(nameof(PublishingTargetsSettingControl));

        /// <summary>Publishing vdf e entity is null</summary>
        public static string PublishingVdfEEntityIsNull => Get(nameof(PublishingVdfEEntityIsNull));

        /// <summary>Raster property</summary>
        public static string RasterProperty => Get(nameof(RasterProperty));

        /// <summary>Remove selected watermark setting</summary>
        public static string RemoveSelectedWatermarkSetting => Get(nameof(RemoveSelectedWatermarkSetting));

        /// <summary>Remove the selected naming item</summary>
        public static string RemoveTheSelectedNamingItem => Get(nameof(RemoveTheSelectedNamingItem));

        /// <summary>Replace illegal characters error: {0}, {1}, {2}</summary>
        public static string ReplaceIllegalCharactersError => Get(nameof(ReplaceIllegalCharactersError));

        /// <summary>Replace selected paper format</summary>
        public static string ReplaceSelectedPaperFormat_ => Get(nameof(ReplaceSelectedPaperFormat_));

        /// <summary>Replace settings</summary>
        public static string ReplaceSettings => Get(nameof(ReplaceSettings));

        /// <summary>Replace the selected naming item</summary>
        public static string ReplaceTheSelectedNamingItem => Get(nameof(ReplaceTheSelectedNamingItem));

        /// <summary>Replacing error: {0}, {1}, {2}</summary>
        public static string ReplacingError => Get(nameof(ReplacingError));

        /// <summary>Requested by</summary>
        public static string RequestedBy => Get(nameof(RequestedBy));

        /// <summary>Resolution of raster</summary>
        public static string ResolutionOfRaster => Get(nameof(ResolutionOfRaster));

        /// <summary>Results</summary>
        public static string Results => Get(nameof(Results));

        /// <summary>Revision by pdf file</summary>
        public static string RevisionByPdfFile => Get(nameof(RevisionByPdfFile));

        /// <summary>Revision by zw1 file</summary>
        public static string RevisionByZw1File => Get(nameof(RevisionByZw1File));

        /// <summary>Right view</summary>
        public static string RightView => Get(nameof(RightView));

        /// <summary>Screenshots method</summary>
        public static string ScreenshotsMethod => Get(nameof(ScreenshotsMethod));

        /// <summary>Secondary sub component</summary>
        public static string SecondarySubComponent => Get(nameof(SecondarySubComponent));

        /// <summary>Selec a vault entity with defined numbering schemes</summary>
        public static string SelecAVaultEntityWithDefinedNumberingSchemes => Get(nameof(SelecAVaultEntityWithDefinedNumberingSchemes));

        /// <summary>Select a numbering scheme for the selected vault entity</summary>
        public static string SelectANumberingSchemeForTheSelectedVaultEntity => Get(nameof(SelectANumberingSchemeForTheSelectedVaultEntity));

        /// <summary>Select date format if property is date type</summary>
        public static string SelectDateFormatIfPropertyIsDateType => Get(nameof(SelectDateFormatIfPropertyIsDateType));

        /// <summary>Select one type for publishing target type</summary>
        public static string SelectOneTypeForPublishingTargetType => Get(nameof(SelectOneTypeForPublishingTargetType));

        /// <summary>Select one type for watermark</summary>
        public static string SelectOneTypeForWatermark => Get(nameof(SelectOneTypeForWatermark));

        /// <summary>Select watermark picture</summary>
        public static string SelectWatermarkPicture => Get(nameof(SelectWatermarkPicture));

        /// <summary>Selecting a property show only non list properties</summary>
        public static string SelectingAPropertyShowOnlyNonListProperties => Get(nameof(SelectingAPropertyShowOnlyNonListProperties));

        /// <summary>Set item permission</summary>
        public static string SetItemPermission => Get(nameof(SetItemPermission));

        /// <summary>Set publishing source full file name: {0}</summary>
        public static string SetPublishingSourceFullFileName => Get(nameof(SetPublishingSourceFullFileName));

        /// <summary>Set the publication job priority</summary>
        public static string SetThePublicationJobPriority => Get(nameof(SetThePublicationJobPriority));

        /// <summary>Setting formats control</summary>
        public static string SettingFormatsControl => Get(nameof(SettingFormatsControl));

        /// <summary>Sheet range</summary>
        public static string SheetRange => Get(nameof(SheetRange));

        /// <summary>Short date</summary>
        public static string ShortDate => Get(nameof(ShortDate));

        /// <summary>Short date and long time</summary>
        public static string ShortDateAndLongTime => Get(nameof(ShortDateAndLongTime));

        /// <summary>Short date and short time</summary>
        public static string ShortDateAndShortTime => Get(nameof(ShortDateAndShortTime));

        /// <summary>Source entity is null</summary>
        public static string SourceEntityIsNull => Get(nameof(SourceEntityIsNull));

        /// <summary>Source full file name for upload into the vault is null or emplty</summary>
        public static string SourceFullFileNameForUploadIntoTheVaultIsNullOrEmplty => Get(nameof(SourceFullFileNameForUploadIntoTheVaultIsNullOrEmplty));

        /// <summary>Specific location</summary>
        public static string SpecificLocation => Get(nameof(SpecificLocation));

        /// <summary>Standard component</summary>
        public static string StandardComponent => Get(nameof(StandardComponent));

        /// <summary>Stars with</summary>
        public static string StarsWith => Get(nameof(StarsWith));

        /// <summary>String</summary>
        public static string String => Get(nameof(String));

        /// <summary>Supported languages czech</summary>
        public static string SupportedLanguages_Czech => Get(nameof(SupportedLanguages_Czech));

        /// <summary>Supported languages default</summary>
        public static string SupportedLanguages_Default => Get(nameof(SupportedLanguages_Default));

        /// <summary>Supported languages english</summary>
        public static string SupportedLanguages_English => Get(nameof(SupportedLanguages_English));

        /// <summary>Supported languages french</summary>
        public static string SupportedLanguages_French => Get(nameof(SupportedLanguages_French));

        /// <summary>Supported languages polish</summary>
        public static string SupportedLanguages_Polish => Get(nameof(SupportedLanguages_Polish));

        /// <summary>Supported languages spanish</summary>
        public static string SupportedLanguages_Spanish => Get(nameof(SupportedLanguages_Spanish));

        /// <summary>Synchronization category lifecycle and revision</summary>
        public static string SynchronizationCategoryLifecycleAndRevision => Get(nameof(SynchronizationCategoryLifecycleAndRevision));

        /// <summary>System property name for getting property value is null or empty</summary>
        public static string SystemPropertyNameForGettingPropertyValueIsNullOrEmpty => Get(nameof(SystemPropertyNameForGettingPropertyValueIsNullOrEmpty));

        /// <summary>Text</summary>
        public static string Text => Get(nameof(Text));

        /// <summary>Text to be displayed as a watermark</summary>
        public static string TextToBeDisplayedAsAWatermark => Get(nameof(TextToBeDisplayedAsAWatermark));

        /// <summary>The change order to build a name is null</summary>
        public static string TheChangeOrderToBuildANameIsNull => Get(nameof(TheChangeOrderToBuildANameIsNull));

        /// <summary>The color used to write the watermark</summary>
        public static string TheColorUsedToWriteTheWatermark => Get(nameof(TheColorUsedToWriteTheWatermark));

        /// <summary>The custom object to build a name is null</summary>
        public static string TheCustomObjectToBuildANameIsNull => Get(nameof(TheCustomObjectToBuildANameIsNull));

        /// <summary>The direction type is not supported: {0}</summary>
        public static string TheDirectionTypeIsNotSupported => Get(nameof(TheDirectionTypeIsNotSupported));

        /// <summary>The entity type is not supported: {0}</summary>
        public static string TheEntityTypeIsNotSupported => Get(nameof(TheEntityTypeIsNotSupported));

        /// <summary>The file cannot be check out</summary>
        public static string TheFileCannotBeCheckOut => Get(nameof(TheFileCannotBeCheckOut));

        /// <summary>The file to build a name is null</summary>
        public static string TheFileToBuildANameIsNull => Get(nameof(TheFileToBuildANameIsNull));

        /// <summary>The folder to build a name is null</summary>
        public static string TheFolderToBuildANameIsNull => Get(nameof(TheFolderToBuildANameIsNull));

        /// <summary>The font used to write the watermark</summary>
        public static string TheFontUsedToWriteTheWatermark => Get(nameof(TheFontUsedToWriteTheWatermark));

        /// <summary>The job name must be specified</summary>
        public static string TheJobNameMustBeSpecified => Get(nameof(TheJobNameMustBeSpecified));

        /// <summary>The last version item for publication is: {0}</summary>
        public static string TheLastVersionItemForPublicationIs => Get(nameof(TheLastVersionItemForPublicationIs));

        /// <summary>The logical value of the property of the selected entity</summary>
        public static string TheLogicalValueOfThePropertyOfTheSelectedEntity => Get(nameof(TheLogicalValueOfThePropertyOfTheSelectedEntity));

        /// <summary>The module name for specifying the local configuration name must not be empty or null</summary>
        public static string TheModuleNameForSpecifyingTheLocalConfigurationNameMustNotBeEmptyOrNull => Get(nameof(TheModuleNameForSpecifyingTheLocalConfigurationNameMustNotBeEmptyOrNull));

        /// <summary>The number field field type is not supported: {0}, {1}, {2}</summary>
        public static string TheNumberFieldFieldTypeIsNotSupported => Get(nameof(TheNumberFieldFieldTypeIsNotSupported));

        /// <summary>The numeric value of the property of the selected entity</summary>
        public static string TheNumericValueOfThePropertyOfTheSelectedEntity => Get(nameof(TheNumericValueOfThePropertyOfTheSelectedEntity));

        /// <summary>The parameter association levels is null in: {0}, {1}</summary>
        public static string TheParameterAssociationLevelsIsNullIn => Get(nameof(TheParameterAssociationLevelsIsNullIn));

        /// <summary>The parameter entities is null in: {0}, {1}</summary>
        public static string TheParameterEntitiesIsNullIn => Get(nameof(TheParameterEntitiesIsNullIn));

        /// <summary>The size of font used to write the watermark</summary>
        public static string TheSizeOfFontUsedToWriteTheWatermark => Get(nameof(TheSizeOfFontUsedToWriteTheWatermark));

        /// <summary>The source and the target paths are the same: {0}, {1}</summary>
        public static string TheSourceAndTheTargetPathsAreTheSame => Get(nameof(TheSourceAndTheTargetPathsAreTheSame));

        /// <summary>The text value of the property of the selected entity</summary>
        public static string TheTextValueOfThePropertyOfTheSelectedEntity => Get(nameof(TheTextValueOfThePropertyOfTheSelectedEntity));

        /// <summary>The value is not supported type of link file to item: {0}</summary>
        public static string TheValueIsNotSupportedTypeOfLinkFileToItem => Get(nameof(TheValueIsNotSupportedTypeOfLinkFileToItem));

        /// <summary>The value is not supported type of publishing file for eplan: {0}</summary>
        public static string TheValueIsNotSupportedTypeOfPublishingFileForEplan => Get(nameof(TheValueIsNotSupportedTypeOfPublishingFileForEplan));

        /// <summary>The vault publisher configuration core object is null</summary>
        public static string TheVaultPublisherConfigurationCoreObjectIsNull => Get(nameof(TheVaultPublisherConfigurationCoreObjectIsNull));

        /// <summary>The vault publisher configuration settings object is null</summary>
        public static string TheVaultPublisherConfigurationSettingsObjectIsNull => Get(nameof(TheVaultPublisherConfigurationSettingsObjectIsNull));

        /// <summary>The vault source entity list could not be retrieved due to permissions: {0}, {1}, {2}</summary>
        public static string TheVaultSourceEntityListCouldNotBeRetrievedDueToPermissions => Get(nameof(TheVaultSourceEntityListCouldNotBeRetrievedDueToPermissions));

        /// <summary>There is no file in folder: {0}</summary>
        public static string ThereIsNoFileInFolder => Get(nameof(ThereIsNoFileInFolder));

        /// <summary>To item: {0}</summary>
        public static string ToItem => Get(nameof(ToItem));

        /// <summary>To path: {0}</summary>
        public static string ToPath => Get(nameof(ToPath));

        /// <summary>Top view</summary>
        public static string TopView => Get(nameof(TopView));

        /// <summary>Train job control continue with target entity configuration: {0}, {1}, {2}</summary>
        public static string TrainJobControl_ContinueWithTargetEntityConfiguration => Get(nameof(TrainJobControl_ContinueWithTargetEntityConfiguration));

        /// <summary>True</summary>
        public static string True => Get(nameof(True));

        /// <summary>Trying to get the latest version of item: {0}</summary>
        public static string TryingToGetTheLatestVersionOfItem => Get(nameof(TryingToGetTheLatestVersionOfItem));

        /// <summary>Type of file attachment is not supported: {0}</summary>
        public static string TypeOfFileAttachmentIsNotSupported => Get(nameof(TypeOfFileAttachmentIsNotSupported));

        /// <summary>Type of link anitem to file is not supported: {0}</summary>
        public static string TypeOfLinkAnitemToFileIsNotSupported => Get(nameof(TypeOfLinkAnitemToFileIsNotSupported));

        /// <summary>Unable edit pack and go rule: {0}, {1}, {2}</summary>
        public static string UnableEditPackAndGoRule => Get(nameof(UnableEditPackAndGoRule));

        /// <summary>Unable getting job in data grid: {0}, {1}, {2}</summary>
        public static string UnableGettingJobInDataGrid => Get(nameof(UnableGettingJobInDataGrid));

        /// <summary>Unable getting parameters values: {0}, {1}, {2}</summary>
        public static string UnableGettingParametersValues => Get(nameof(UnableGettingParametersValues));

        /// <summary>Unable remove pack and go rule: {0}, {1}, {2}</summary>
        public static string UnableRemovePackAndGoRule => Get(nameof(UnableRemovePackAndGoRule));

        /// <summary>Unable select file in local folder: {0}, {1}, {2}, {3}</summary>
        public static string UnableSelectFileInLocalFolder => Get(nameof(UnableSelectFileInLocalFolder));

        /// <summary>Unable select file in vault folder: {0}, {1}, {2}, {3}</summary>
        public static string UnableSelectFileInVaultFolder => Get(nameof(UnableSelectFileInVaultFolder));

        /// <summary>Unable set new pack and go rule name: {0}</summary>
        public static string UnableSetNewPackAndGoRuleName => Get(nameof(UnableSetNewPackAndGoRuleName));

        /// <summary>Unable set path structures: {0}, {1}, {2}</summary>
        public static string UnableSetPathStructures => Get(nameof(UnableSetPathStructures));

        /// <summary>Unable to add a naming method due to an error: {0}, {1}, {2}</summary>
        public static string UnableToAddANamingMethodDueToAnError => Get(nameof(UnableToAddANamingMethodDueToAnError));

        /// <summary>Unable to add basic search criterion for user objects: {0}, {1}, {2}</summary>
        public static string UnableToAddBasicSearchCriterionForUserObjects => Get(nameof(UnableToAddBasicSearchCriterionForUserObjects));

        /// <summary>Unable to build local configuration file name for module</summary>
        public static string UnableToBuildLocalConfigurationFileNameForModule => Get(nameof(UnableToBuildLocalConfigurationFileNameForModule));

        /// <summary>Unable to build the filename of the last login to the vault</summary>
        public static string UnableToBuildTheFilenameOfTheLastLoginToTheVault => Get(nameof(UnableToBuildTheFilenameOfTheLastLoginToTheVault));

        /// <summary>Unable to get a number from the numbering scheme: {0}, {1}, {2}, {3}</summary>
        public static string UnableToGetANumberFromTheNumberingScheme => Get(nameof(UnableToGetANumberFromTheNumberingScheme));

        /// <summary>Unable to get vault change order from iteration id: {0}</summary>
        public static string UnableToGetVaultChangeOrderFromIterationId => Get(nameof(UnableToGetVaultChangeOrderFromIterationId));

        /// <summary>Unable to get vdf entity from iteration id: {0}</summary>
        public static string UnableToGetVdfEntityFromIterationId => Get(nameof(UnableToGetVdfEntityFromIterationId));

        /// <summary>Unable to move the naming method down due to an error: {0}, {1}, {2}</summary>
        public static string UnableToMoveTheNamingMethodDownDueToAnError => Get(nameof(UnableToMoveTheNamingMethodDownDueToAnError));

        /// <summary>Unable to move the naming method upwards due to an error: {0}, {1}, {2}</summary>
        public static string UnableToMoveTheNamingMethodUpwardsDueToAnError => Get(nameof(UnableToMoveTheNamingMethodUpwardsDueToAnError));

        /// <summary>Unable to remove the naming method due to an error: {0}, {1}, {2}</summary>
        public static string UnableToRemoveTheNamingMethodDueToAnError => Get(nameof(UnableToRemoveTheNamingMethodDueToAnError));

        /// <summary>Unable to save central configuration of to vault options: {0}, {1}, {2}, {3}</summary>
        public static string UnableToSaveCentralConfigurationOfToVaultOptions => Get(nameof(UnableToSaveCentralConfigurationOfToVaultOptions));

        /// <summary>Unable to set numbering scheme for entity: {0}, {1}, {2}, {3}</summary>
        public static string UnableToSetNumberingSchemeForEntity => Get(nameof(UnableToSetNumberingSchemeForEntity));

        /// <summary>Unable to set pack and go package type: {0}</summary>
        public static string UnableToSetPackAndGoPackageType => Get(nameof(UnableToSetPackAndGoPackageType));

        /// <summary>Unable to set the naming method: {0}, {1}, {2}</summary>
        public static string UnableToSetTheNamingMethod => Get(nameof(UnableToSetTheNamingMethod));

        /// <summary>Unable update list of document types: {0}, {1}, {2}</summary>
        public static string UnableUpdateListOfDocumentTypes => Get(nameof(UnableUpdateListOfDocumentTypes));

        /// <summary>Unable update list of pack and go rules: {0}, {1}, {2}</summary>
        public static string UnableUpdateListOfPackAndGoRules => Get(nameof(UnableUpdateListOfPackAndGoRules));

        /// <summary>Unable update pack and go rule on the row: {0}, {1}, {2}, {3}</summary>
        public static string UnableUpdatePackAndGoRuleOnTheRow => Get(nameof(UnableUpdatePackAndGoRuleOnTheRow));

        /// <summary>Unsupported property type to build a name</summary>
        public static string UnsupportedPropertyTypeToBuildAName => Get(nameof(UnsupportedPropertyTypeToBuildAName));

        /// <summary>Unzip published files error in path: {0}, {1}, {2}, {3}</summary>
        public static string UnzipPublishedFilesErrorInPath => Get(nameof(UnzipPublishedFilesErrorInPath));

        /// <summary>Update documents</summary>
        public static string UpdateDocuments => Get(nameof(UpdateDocuments));

        /// <summary>Update properties the file was created by from the original file version revision iteration id master id: {0}, {1}, {2}, {3}, {4}, {5}</summary>
        public static string UpdatePropertiesTheFileWasCreatedByFromTheOriginalFileVersionRevisionIterationIdMasterId => Get(nameof(UpdatePropertiesTheFileWasCreatedByFromTheOriginalFileVersionRevisionIterationIdMasterId));

        /// <summary>Update visualization specific setting control display name</summary>
        public static string UpdateVisualizationSpecificSettingControl_DisplayName => Get(nameof(UpdateVisualizationSpecificSettingControl_DisplayName));

        /// <summary>Update visualization specific setting control unable add row to data grid for job type: {0}, {1}, {2}, {3}</summary>
        public static string UpdateVisualizationSpecificSettingControl_UnableAddRowToDataGridForJobType => Get(nameof(UpdateVisualizationSpecificSettingControl_UnableAddRowToDataGridForJobType));

        /// <summary>Update visualization specific setting control unable getting job in data grid: {0}, {1}, {2}</summary>
        public static string UpdateVisualizationSpecificSettingControl_UnableGettingJobInDataGrid => Get(nameof(UpdateVisualizationSpecificSettingControl_UnableGettingJobInDataGrid));

        /// <summary>Value203 configuration controlled design</summary>
        public static string Value203ConfigurationControlledDesign => Get(nameof(Value203ConfigurationControlledDesign));

        /// <summary>Value214 automotive design</summary>
        public static string Value214AutomotiveDesign => Get(nameof(Value214AutomotiveDesign));

        /// <summary>Value242 managed model based3 d engineering</summary>
        public static string Value242ManagedModelBased3DEngineering => Get(nameof(Value242ManagedModelBased3DEngineering));

        /// <summary>Value stl file structure one file per part instance</summary>
        public static string ValueStlFileStructureOneFilePerPartInstance => Get(nameof(ValueStlFileStructureOneFilePerPartInstance));

        /// <summary>Value stl resolution brep</summary>
        public static string ValueStlResolutionBrep => Get(nameof(ValueStlResolutionBrep));

        /// <summary>Value stl resolution custom</summary>
        public static string ValueStlResolutionCustom => Get(nameof(ValueStlResolutionCustom));

        /// <summary>Value stl resolution high</summary>
        public static string ValueStlResolutionHigh => Get(nameof(ValueStlResolutionHigh));

        /// <summary>Value stl resolution low</summary>
        public static string ValueStlResolutionLow => Get(nameof(ValueStlResolutionLow));

        /// <summary>Value stl resolution medium</summary>
        public static string ValueStlResolutionMedium => Get(nameof(ValueStlResolutionMedium));

        /// <summary>Vault entity</summary>
        public static string VaultEntity => Get(nameof(VaultEntity));

        /// <summary>Vault entity is not defined</summary>
        public static string VaultEntityIsNotDefined => Get(nameof(VaultEntityIsNotDefined));

        /// <summary>Vault inventor server</summary>
        public static string VaultInventorServer => Get(nameof(VaultInventorServer));

        /// <summary>Vault property</summary>
        public static string VaultProperty => Get(nameof(VaultProperty));

        /// <summary>Vertical</summary>
        public static string Vertical => Get(nameof(Vertical));

        /// <summary>View publishing files</summary>
        public static string ViewPublishingFiles => Get(nameof(ViewPublishingFiles));

        /// <summary>Visualization association setting error: {0}, {1}</summary>
        public static string VisualizationAssociationSettingError => Get(nameof(VisualizationAssociationSettingError));

        /// <summary>Visualization entity is null for source file: {0}</summary>
        public static string VisualizationEntityIsNullForSourceFile => Get(nameof(VisualizationEntityIsNullForSourceFile));

        /// <summary>Visualization file could not be obtained for entity: {0}, {1}, {2}, {3}</summary>
        public static string VisualizationFileCouldNotBeObtainedForEntity => Get(nameof(VisualizationFileCouldNotBeObtainedForEntity));

        /// <summary>Visualization specific setting control display name</summary>
        public static string VisualizationSpecificSettingControl_DisplayName => Get(nameof(VisualizationSpecificSettingControl_DisplayName));

        /// <summary>Visualization specific setting control error during change value for only system dwf from assemblies: {0}</summary>
        public static string VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromAssemblies => Get(nameof(VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromAssemblies));

        /// <summary>Visualization specific setting control error during change value for only system dwf from drawings: {0}</summary>
        public static string VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromDrawings => Get(nameof(VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromDrawings));

        /// <summary>Visualization specific setting control error during change value for only system dwf from parts: {0}</summary>
        public static string VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromParts => Get(nameof(VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromParts));

        /// <summary>Visualization specific setting control error during change value for only system dwf from presentations: {0}</summary>
        public static string VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromPresentations => Get(nameof(VisualizationSpecificSettingControl_ErrorDuringChangeValueForOnlySystemDwfFromPresentations));

        /// <summary>Watermark picture setting control</summary>
        public static string WatermarkPictureSettingControl => Get(nameof(WatermarkPictureSettingControl));

        /// <summary>Watermark position on document page</summary>
        public static string WatermarkPositionOnDocumentPage => Get(nameof(WatermarkPositionOnDocumentPage));

        /// <summary>Watermark position on pdf page</summary>
        public static string WatermarkPositionOnPdfPage => Get(nameof(WatermarkPositionOnPdfPage));

        /// <summary>Watermark setting control</summary>
        public static string WatermarkSettingControl => Get(nameof(WatermarkSettingControl));

        /// <summary>Watermark settings</summary>
        public static string WatermarkSettings => Get(nameof(WatermarkSettings));

        /// <summary>Watermark text setting control</summary>
        public static string WatermarkTextSettingControl => Get(nameof(WatermarkTextSettingControl));

        /// <summary>X dimension format</summary>
        public static string XDimensionFormat => Get(nameof(XDimensionFormat));

        /// <summary>Y dimension format</summary>
        public static string YDimensionFormat => Get(nameof(YDimensionFormat));

        /// <summary>Zip file</summary>
        public static string ZipFile => Get(nameof(ZipFile));

        /// <summary>Zw1 file</summary>
        public static string Zw1File => Get(nameof(Zw1File));

        /// <summary>And visualization entity: {0}</summary>
        public static string andVisualizationEntity => Get(nameof(andVisualizationEntity));

        /// <summary>Rror getting change order entity by iteration id: {0}, {1}, {2}, {3}</summary>
        public static string rrorGettingChangeOrderEntityByIterationId => Get(nameof(rrorGettingChangeOrderEntityByIterationId));

        /// <summary>Logging level</summary>
        public static string GeneralConfigControl_LoggingLevel => Get(nameof(GeneralConfigControl_LoggingLevel));

        /// <summary>Logging path</summary>
        public static string GeneralConfigControl_LoggingPath => Get(nameof(GeneralConfigControl_LoggingPath));

        /// <summary>Language</summary>
        public static string GeneralConfigControl_Language => Get(nameof(GeneralConfigControl_Language));

        /// <summary>Close AutoCAD processes left running by the publisher</summary>
        public static string GeneralConfigControl_KillAutoCadApplication => Get(nameof(GeneralConfigControl_KillAutoCadApplication));

        /// <summary>Close Inventor processes left running by the publisher</summary>
        public static string GeneralConfigControl_KillInventorApplication => Get(nameof(GeneralConfigControl_KillInventorApplication));

        /// <summary>Close Microsoft Office processes left running by the publisher</summary>
        public static string GeneralConfigControl_KillOfficeApplications => Get(nameof(GeneralConfigControl_KillOfficeApplications));

        /// <summary>Do not publish if an unchanged published file already exists</summary>
        public static string BehavioursConfigControl_DoNotPublishIfPublishedFileAlreadyExists => Get(nameof(BehavioursConfigControl_DoNotPublishIfPublishedFileAlreadyExists));

        /// <summary>Join the files of a publishing command into one job</summary>
        public static string BehavioursConfigControl_DecomposeCommonPublishJob => Get(nameof(BehavioursConfigControl_DecomposeCommonPublishJob));

        /// <summary>Split a job for items into related parts</summary>
        public static string BehavioursConfigControl_DecomposeJobForVaultItem => Get(nameof(BehavioursConfigControl_DecomposeJobForVaultItem));

        /// <summary>Publish only the latest version in the revision</summary>
        public static string BehavioursConfigControl_LatestEntityVersionInRevision => Get(nameof(BehavioursConfigControl_LatestEntityVersionInRevision));

        /// <summary>Replace illegal characters in file names</summary>
        public static string BehavioursConfigControl_ReplaceIllegalCharacters => Get(nameof(BehavioursConfigControl_ReplaceIllegalCharacters));

        /// <summary>Replacement string</summary>
        public static string BehavioursConfigControl_ReplacementString => Get(nameof(BehavioursConfigControl_ReplacementString));

        /// <summary>Commands</summary>
        public static string EntityTypeConfigControl_Commands => Get(nameof(EntityTypeConfigControl_Commands));

        /// <summary>Show the command that publishes by job</summary>
        public static string EntityTypeConfigControl_ShowJobPublishCommand => Get(nameof(EntityTypeConfigControl_ShowJobPublishCommand));

        /// <summary>Show the command that publishes locally</summary>
        public static string EntityTypeConfigControl_ShowLocalPublishCommand => Get(nameof(EntityTypeConfigControl_ShowLocalPublishCommand));

        /// <summary>Show the command for published files</summary>
        public static string EntityTypeConfigControl_ShowPublishedFilesCommand => Get(nameof(EntityTypeConfigControl_ShowPublishedFilesCommand));

        /// <summary>Show the Pack and Go command</summary>
        public static string EntityTypeConfigControl_ShowPackAndGoCommand => Get(nameof(EntityTypeConfigControl_ShowPackAndGoCommand));

        /// <summary>Show the tab of published files</summary>
        public static string EntityTypeConfigControl_ShowTabOfPublishedFiles => Get(nameof(EntityTypeConfigControl_ShowTabOfPublishedFiles));

        /// <summary>Publishing application</summary>
        public static string CommonControls_PublishingApplication => Get(nameof(CommonControls_PublishingApplication));

        /// <summary>Target DWG version</summary>
        public static string CommonControls_TargetAutoCadDwgVersion => Get(nameof(CommonControls_TargetAutoCadDwgVersion));

        /// <summary>Plot style table</summary>
        public static string CommonControls_StyleSheetName => Get(nameof(CommonControls_StyleSheetName));

        /// <summary>Vector resolution (DPI)</summary>
        public static string CommonControls_VectorResolution => Get(nameof(CommonControls_VectorResolution));

        /// <summary>Create the flat pattern automatically</summary>
        public static string CommonControls_CreateFlatPatternAutomatically => Get(nameof(CommonControls_CreateFlatPatternAutomatically));

        /// <summary>Export options</summary>
        public static string CommonControls_DxfExportOptions => Get(nameof(CommonControls_DxfExportOptions));

        /// <summary>Configuration method</summary>
        public static string CommonControls_DwgDxfPublicationConfigMethod => Get(nameof(CommonControls_DwgDxfPublicationConfigMethod));

        /// <summary>Export options</summary>
        public static string CommonControls_DwgDxfExportOptions => Get(nameof(CommonControls_DwgDxfExportOptions));

        /// <summary>Template file</summary>
        public static string CommonControls_TemplateFileName => Get(nameof(CommonControls_TemplateFileName));

        /// <summary>Use a configuration file</summary>
        public static string CommonControls_UseConfigurationFile => Get(nameof(CommonControls_UseConfigurationFile));

        /// <summary>Configuration file</summary>
        public static string CommonControls_ConfigurationFile => Get(nameof(CommonControls_ConfigurationFile));

        /// <summary>Work planes</summary>
        public static string CommonControls_WorkPlanes => Get(nameof(CommonControls_WorkPlanes));

        /// <summary>Work axes</summary>
        public static string CommonControls_WorkAxes => Get(nameof(CommonControls_WorkAxes));

        /// <summary>Work points</summary>
        public static string CommonControls_WorkPoints => Get(nameof(CommonControls_WorkPoints));

        /// <summary>Product manufacturing information</summary>
        public static string CommonControls_ProductManufacturingInformation => Get(nameof(CommonControls_ProductManufacturingInformation));

        /// <summary>Output file type</summary>
        public static string CommonControls_OutputFileType => Get(nameof(CommonControls_OutputFileType));

        /// <summary>XT B-rep</summary>
        public static string CommonControls_XTBrep => Get(nameof(CommonControls_XTBrep));

        /// <summary>JT B-rep</summary>
        public static string CommonControls_JTBrep => Get(nameof(CommonControls_JTBrep));

        /// <summary>File structure</summary>
        public static string CommonControls_FileStructure => Get(nameof(CommonControls_FileStructure));

        /// <summary>JT version</summary>
        public static string CommonControls_JtVersion => Get(nameof(CommonControls_JtVersion));

        /// <summary>Link of the file to the item</summary>
        public static string CommonControls_FileLinkToItem => Get(nameof(CommonControls_FileLinkToItem));

        /// <summary>Separator</summary>
        public static string CommonControls_Separator => Get(nameof(CommonControls_Separator));

        /// <summary>Raster size</summary>
        public static string CommonControls_RasterSize => Get(nameof(CommonControls_RasterSize));

        /// <summary>JPEG quality</summary>
        public static string CommonControls_JpegQuality => Get(nameof(CommonControls_JpegQuality));

        /// <summary>Write the icon when no thumbnail is available</summary>
        public static string CommonControls_WriteIconWhenThumbnailNotAvailable => Get(nameof(CommonControls_WriteIconWhenThumbnailNotAvailable));

        /// <summary>BOM view</summary>
        public static string CommonControls_BomViewToExport => Get(nameof(CommonControls_BomViewToExport));

        /// <summary>Levels of the structured view</summary>
        public static string CommonControls_BomStructuredViewLevel => Get(nameof(CommonControls_BomStructuredViewLevel));

        /// <summary>File extension</summary>
        public static string CommonControls_BomExtension => Get(nameof(CommonControls_BomExtension));

        /// <summary>Item number delimiter</summary>
        public static string CommonControls_ItemDelimiter => Get(nameof(CommonControls_ItemDelimiter));

        /// <summary>Export virtual components</summary>
        public static string CommonControls_ExportVirtualComponents => Get(nameof(CommonControls_ExportVirtualComponents));

        /// <summary>BOM columns</summary>
        public static string CommonControls_BomColumns => Get(nameof(CommonControls_BomColumns));

        /// <summary>Remove column</summary>
        public static string CommonControls_RemoveBomColumn => Get(nameof(CommonControls_RemoveBomColumn));

        /// <summary>Category rules</summary>
        public static string CategoryRulesSettingControl_DisplayName => Get(nameof(CategoryRulesSettingControl_DisplayName));

        /// <summary>Category</summary>
        public static string CategoryRulesSettingControl_Category => Get(nameof(CategoryRulesSettingControl_Category));

        /// <summary>Condition rules</summary>
        public static string ConditionRulesSettingControl_DisplayName => Get(nameof(ConditionRulesSettingControl_DisplayName));

        /// <summary>Property</summary>
        public static string ConditionRulesSettingControl_Property => Get(nameof(ConditionRulesSettingControl_Property));

        /// <summary>Condition</summary>
        public static string ConditionRulesSettingControl_Condition => Get(nameof(ConditionRulesSettingControl_Condition));

        /// <summary>Value</summary>
        public static string ConditionRulesSettingControl_Value => Get(nameof(ConditionRulesSettingControl_Value));

        /// <summary>Add</summary>
        public static string CommonControls_Add => Get(nameof(CommonControls_Add));

        /// <summary>Remove</summary>
        public static string CommonControls_Remove => Get(nameof(CommonControls_Remove));

        /// <summary>Custom processes</summary>
        public static string CustomProcessesControl_DisplayName => Get(nameof(CustomProcessesControl_DisplayName));

        /// <summary>Enable</summary>
        public static string CustomProcessesControl_Enable => Get(nameof(CustomProcessesControl_Enable));

        /// <summary>Application or script</summary>
        public static string CustomProcessesControl_ApplicationPath => Get(nameof(CustomProcessesControl_ApplicationPath));

        /// <summary>Parameters</summary>
        public static string CustomProcessesControl_Parameters => Get(nameof(CustomProcessesControl_Parameters));

        /// <summary>Run</summary>
        public static string CustomProcessesControl_EventType => Get(nameof(CustomProcessesControl_EventType));

        /// <summary>Job</summary>
        public static string CustomProcessesControl_JobName => Get(nameof(CustomProcessesControl_JobName));

        /// <summary>Priority</summary>
        public static string CustomProcessesControl_Priority => Get(nameof(CustomProcessesControl_Priority));

        /// <summary>Edit</summary>
        public static string CommonControls_Edit => Get(nameof(CommonControls_Edit));

        /// <summary>Text</summary>
        public static string CustomNameControl_Text => Get(nameof(CustomNameControl_Text));

        /// <summary>Entity</summary>
        public static string EntityNameControl_Entity => Get(nameof(EntityNameControl_Entity));
    }
}
