// The strongly typed access to Properties/Resources.resx (embedded as Ixsato.PackAndGo.Properties.Resources.resources).
namespace Ixsato.PackAndGo.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Ixsato.PackAndGo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AddEntities {
            get {
                return ResourceManager.GetString("AddEntities", resourceCulture);
            }
        }
        
        internal static string AddEntitiesToTheList {
            get {
                return ResourceManager.GetString("AddEntitiesToTheList", resourceCulture);
            }
        }
        
        internal static string AddNewRowError {
            get {
                return ResourceManager.GetString("AddNewRowError", resourceCulture);
            }
        }
        
        internal static string AddsAllLevelsOfChildEntityFromTheSelectedEntity {
            get {
                return ResourceManager.GetString("AddsAllLevelsOfChildEntityFromTheSelectedEntity", resourceCulture);
            }
        }
        
        internal static string AddsAllLevelsOfParentEntityFromTheSelectedEntity {
            get {
                return ResourceManager.GetString("AddsAllLevelsOfParentEntityFromTheSelectedEntity", resourceCulture);
            }
        }
        
        internal static string AddsAnyEntitiesToThePackAndGoList {
            get {
                return ResourceManager.GetString("AddsAnyEntitiesToThePackAndGoList", resourceCulture);
            }
        }
        
        internal static string AddsAttachmentsFromTheSelectedEntity {
            get {
                return ResourceManager.GetString("AddsAttachmentsFromTheSelectedEntity", resourceCulture);
            }
        }
        
        internal static string AddsOneLevelOfChildEntityFromTheSelectedEntity {
            get {
                return ResourceManager.GetString("AddsOneLevelOfChildEntityFromTheSelectedEntity", resourceCulture);
            }
        }
        
        internal static string AddsOneLevelOfParentEntityFromTheSelectedEntity {
            get {
                return ResourceManager.GetString("AddsOneLevelOfParentEntityFromTheSelectedEntity", resourceCulture);
            }
        }
        
        internal static string AllEntitiesHaveAPublishedFilesThereAreNeedNotToCreatePublishingJobs {
            get {
                return ResourceManager.GetString("AllEntitiesHaveAPublishedFilesThereAreNeedNotToCreatePublishingJobs", resourceCulture);
            }
        }
        
        internal static string CanNotCreatePackAndGoEntityObjectForVaultEntity {
            get {
                return ResourceManager.GetString("CanNotCreatePackAndGoEntityObjectForVaultEntity", resourceCulture);
            }
        }
        
        internal static string CheckAllEntitiesString {
            get {
                return ResourceManager.GetString("CheckAllEntitiesString", resourceCulture);
            }
        }
        
        internal static string CheckAllSelectedEntities {
            get {
                return ResourceManager.GetString("CheckAllSelectedEntities", resourceCulture);
            }
        }
        
        internal static string CheckEntityForPublishing {
            get {
                return ResourceManager.GetString("CheckEntityForPublishing", resourceCulture);
            }
        }
        
        internal static string CreateJobs {
            get {
                return ResourceManager.GetString("CreateJobs", resourceCulture);
            }
        }
        
        internal static string CreatePublishingJobs {
            get {
                return ResourceManager.GetString("CreatePublishingJobs", resourceCulture);
            }
        }
        
        internal static string CreatePublishingJobsError {
            get {
                return ResourceManager.GetString("CreatePublishingJobsError", resourceCulture);
            }
        }
        
        internal static string CreatesJobsForPublishingFilesThatWereNotFound {
            get {
                return ResourceManager.GetString("CreatesJobsForPublishingFilesThatWereNotFound", resourceCulture);
            }
        }
        
        internal static string EcoNumber {
            get {
                return ResourceManager.GetString("EcoNumber", resourceCulture);
            }
        }
        
        internal static string EntityIcon {
            get {
                return ResourceManager.GetString("EntityIcon", resourceCulture);
            }
        }
        
        internal static string EntityJobWasSuccessfulAdded {
            get {
                return ResourceManager.GetString("EntityJobWasSuccessfulAdded", resourceCulture);
            }
        }
        
        internal static string EntityName {
            get {
                return ResourceManager.GetString("EntityName", resourceCulture);
            }
        }
        
        internal static string ErrorDisplayPackAndGoDialog {
            get {
                return ResourceManager.GetString("ErrorDisplayPackAndGoDialog", resourceCulture);
            }
        }
        
        internal static string ErrorDuringChangeValueOfRootPath {
            get {
                return ResourceManager.GetString("ErrorDuringChangeValueOfRootPath", resourceCulture);
            }
        }
        
        internal static string ErrorDuringCheckUncheckSelectedEntities {
            get {
                return ResourceManager.GetString("ErrorDuringCheckUncheckSelectedEntities", resourceCulture);
            }
        }
        
        internal static string ErrorDuringCloseDialog {
            get {
                return ResourceManager.GetString("ErrorDuringCloseDialog", resourceCulture);
            }
        }
        
        internal static string ErrorDuringCopyPublishingFilesToTargetPaths {
            get {
                return ResourceManager.GetString("ErrorDuringCopyPublishingFilesToTargetPaths", resourceCulture);
            }
        }
        
        internal static string ErrorDuringInitializePublishingModuleControls {
            get {
                return ResourceManager.GetString("ErrorDuringInitializePublishingModuleControls", resourceCulture);
            }
        }
        
        internal static string ErrorDuringModifyCheckedValueForPublishingEntityInRowIndexColumnIndexCellIndex {
            get {
                return ResourceManager.GetString("ErrorDuringModifyCheckedValueForPublishingEntityInRowIndexColumnIndexCellIndex", resourceCulture);
            }
        }
        
        internal static string ErrorDuringRemovedSelectedEntities {
            get {
                return ResourceManager.GetString("ErrorDuringRemovedSelectedEntities", resourceCulture);
            }
        }
        
        internal static string ErrorDuringSelectRow {
            get {
                return ResourceManager.GetString("ErrorDuringSelectRow", resourceCulture);
            }
        }
        
        internal static string ErrorDuringSelectedAllEntities {
            get {
                return ResourceManager.GetString("ErrorDuringSelectedAllEntities", resourceCulture);
            }
        }
        
        internal static string ErrorDuringUnselectRows {
            get {
                return ResourceManager.GetString("ErrorDuringUnselectRows", resourceCulture);
            }
        }
        
        internal static string ErrorDuringUpdateValuesBySaveConfiguration {
            get {
                return ResourceManager.GetString("ErrorDuringUpdateValuesBySaveConfiguration", resourceCulture);
            }
        }
        
        internal static string ErrorGettingPackAndGoPublishingEntities {
            get {
                return ResourceManager.GetString("ErrorGettingPackAndGoPublishingEntities", resourceCulture);
            }
        }
        
        internal static string ErrorGettingPackAndGoPublishingModules {
            get {
                return ResourceManager.GetString("ErrorGettingPackAndGoPublishingModules", resourceCulture);
            }
        }
        
        internal static string ErrorGettingPublishingDirectionTypeForPublishingModule {
            get {
                return ResourceManager.GetString("ErrorGettingPublishingDirectionTypeForPublishingModule", resourceCulture);
            }
        }
        
        internal static string ErrorGettingPublishingModuleSettings {
            get {
                return ResourceManager.GetString("ErrorGettingPublishingModuleSettings", resourceCulture);
            }
        }
        
        internal static string ErrorWhileAddingPublishedFileForEntityToRow {
            get {
                return ResourceManager.GetString("ErrorWhileAddingPublishedFileForEntityToRow", resourceCulture);
            }
        }
        
        internal static string ErrorWhileCheckingPublishingSettings {
            get {
                return ResourceManager.GetString("ErrorWhileCheckingPublishingSettings", resourceCulture);
            }
        }
        
        internal static string ErrorWhileClearingColumn {
            get {
                return ResourceManager.GetString("ErrorWhileClearingColumn", resourceCulture);
            }
        }
        
        internal static string ErrorWhileGettingListOfResults {
            get {
                return ResourceManager.GetString("ErrorWhileGettingListOfResults", resourceCulture);
            }
        }
        
        internal static string ErrorWhileSettingTextInControlForPublishingModule {
            get {
                return ResourceManager.GetString("ErrorWhileSettingTextInControlForPublishingModule", resourceCulture);
            }
        }
        
        internal static string ErrorWhileSettingTexts {
            get {
                return ResourceManager.GetString("ErrorWhileSettingTexts", resourceCulture);
            }
        }
        
        internal static string ErrorWhileUpdatePublishingFileNamesForEntityInRow {
            get {
                return ResourceManager.GetString("ErrorWhileUpdatePublishingFileNamesForEntityInRow", resourceCulture);
            }
        }
        
        internal static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        internal static string ExitOfPackAndGo {
            get {
                return ResourceManager.GetString("ExitOfPackAndGo", resourceCulture);
            }
        }
        
        internal static string FlatList {
            get {
                return ResourceManager.GetString("FlatList", resourceCulture);
            }
        }
        
        internal static string FolderStructure {
            get {
                return ResourceManager.GetString("FolderStructure", resourceCulture);
            }
        }
        
        internal static string For {
            get {
                return ResourceManager.GetString("For", resourceCulture);
            }
        }
        
        internal static string ForEntityWillBeCreateJob {
            get {
                return ResourceManager.GetString("ForEntityWillBeCreateJob", resourceCulture);
            }
        }
        
        internal static string GetPackAndGoPublishingModuleErrorForEntity {
            get {
                return ResourceManager.GetString("GetPackAndGoPublishingModuleErrorForEntity", resourceCulture);
            }
        }
        
        internal static string HaveNotBeenCheckedAnyEntitiesForProcessing {
            get {
                return ResourceManager.GetString("HaveNotBeenCheckedAnyEntitiesForProcessing", resourceCulture);
            }
        }
        
        internal static string HaveNotBeenCheckedAnyPublishingConfigurationInModule {
            get {
                return ResourceManager.GetString("HaveNotBeenCheckedAnyPublishingConfigurationInModule", resourceCulture);
            }
        }
        
        internal static string InitializeCollectionOfRulesError {
            get {
                return ResourceManager.GetString("InitializeCollectionOfRulesError", resourceCulture);
            }
        }
        
        internal static string InitializeControlError {
            get {
                return ResourceManager.GetString("InitializeControlError", resourceCulture);
            }
        }
        
        internal static string InitializeErrorIn {
            get {
                return ResourceManager.GetString("InitializeErrorIn", resourceCulture);
            }
        }
        
        internal static string InitializeErrorInPublishingModuleControl {
            get {
                return ResourceManager.GetString("InitializeErrorInPublishingModuleControl", resourceCulture);
            }
        }
        
        internal static string InitializeErrorInPublishingModuleObjectForAndEntityClass {
            get {
                return ResourceManager.GetString("InitializeErrorInPublishingModuleObjectForAndEntityClass", resourceCulture);
            }
        }
        
        internal static string InitializePackageTypesCollectionAndComboboxError {
            get {
                return ResourceManager.GetString("InitializePackageTypesCollectionAndComboboxError", resourceCulture);
            }
        }
        
        internal static string InitializingControlsByPublishingModuleSettingError {
            get {
                return ResourceManager.GetString("InitializingControlsByPublishingModuleSettingError", resourceCulture);
            }
        }
        
        internal static string IsNotPossibleCopyFileFromTo {
            get {
                return ResourceManager.GetString("IsNotPossibleCopyFileFromTo", resourceCulture);
            }
        }
        
        internal static string LoadErrorOfControl {
            get {
                return ResourceManager.GetString("LoadErrorOfControl", resourceCulture);
            }
        }
        
        internal static string Not {
            get {
                return ResourceManager.GetString("Not", resourceCulture);
            }
        }
        
        internal static string NotImplementedValue {
            get {
                return ResourceManager.GetString("NotImplementedValue", resourceCulture);
            }
        }
        
        internal static string OpenigDialogForLoadSavedSearching {
            get {
                return ResourceManager.GetString("OpenigDialogForLoadSavedSearching", resourceCulture);
            }
        }
        
        internal static string OpenigDialogForSaveSearching {
            get {
                return ResourceManager.GetString("OpenigDialogForSaveSearching", resourceCulture);
            }
        }
        
        internal static string Options {
            get {
                return ResourceManager.GetString("Options", resourceCulture);
            }
        }
        
        internal static string OptionsForLocalSettings {
            get {
                return ResourceManager.GetString("OptionsForLocalSettings", resourceCulture);
            }
        }
        
        internal static string PackAndGoCoreInitializationError {
            get {
                return ResourceManager.GetString("PackAndGoCoreInitializationError", resourceCulture);
            }
        }
        
        internal static string PackAndGoModuleIsNotDefined {
            get {
                return ResourceManager.GetString("PackAndGoModuleIsNotDefined", resourceCulture);
            }
        }
        
        internal static string Publishing {
            get {
                return ResourceManager.GetString("Publishing", resourceCulture);
            }
        }
        
        internal static string PublishingError {
            get {
                return ResourceManager.GetString("PublishingError", resourceCulture);
            }
        }
        
        internal static string PublishingModule {
            get {
                return ResourceManager.GetString("PublishingModule", resourceCulture);
            }
        }
        
        internal static string PublishingToPathWasSuccessful {
            get {
                return ResourceManager.GetString("PublishingToPathWasSuccessful", resourceCulture);
            }
        }
        
        internal static string RemoveAllSelectedEntitiesInTheList {
            get {
                return ResourceManager.GetString("RemoveAllSelectedEntitiesInTheList", resourceCulture);
            }
        }
        
        internal static string ResultOfSearchingPublishedFiles {
            get {
                return ResourceManager.GetString("ResultOfSearchingPublishedFiles", resourceCulture);
            }
        }
        
        internal static string SaveChanges {
            get {
                return ResourceManager.GetString("SaveChanges", resourceCulture);
            }
        }
        
        internal static string SaveSearching {
            get {
                return ResourceManager.GetString("SaveSearching", resourceCulture);
            }
        }
        
        internal static string SavesChangesToLocalConfiguration {
            get {
                return ResourceManager.GetString("SavesChangesToLocalConfiguration", resourceCulture);
            }
        }
        
        internal static string SearchPublishedFiles {
            get {
                return ResourceManager.GetString("SearchPublishedFiles", resourceCulture);
            }
        }
        
        internal static string SearchPublishedFilesError {
            get {
                return ResourceManager.GetString("SearchPublishedFilesError", resourceCulture);
            }
        }
        
        internal static string SearchedForPublishedFiles {
            get {
                return ResourceManager.GetString("SearchedForPublishedFiles", resourceCulture);
            }
        }
        
        internal static string SelectAllDisplayedEntities {
            get {
                return ResourceManager.GetString("SelectAllDisplayedEntities", resourceCulture);
            }
        }
        
        internal static string SourceEntityAssociatons {
            get {
                return ResourceManager.GetString("SourceEntityAssociatons", resourceCulture);
            }
        }
        
        internal static string SourceEntityCategory {
            get {
                return ResourceManager.GetString("SourceEntityCategory", resourceCulture);
            }
        }
        
        internal static string TheEntityWillBeProcessed {
            get {
                return ResourceManager.GetString("TheEntityWillBeProcessed", resourceCulture);
            }
        }
        
        internal static string UnableEnableOrDisableControl {
            get {
                return ResourceManager.GetString("UnableEnableOrDisableControl", resourceCulture);
            }
        }
        
        internal static string UnableGetPathStructures {
            get {
                return ResourceManager.GetString("UnableGetPathStructures", resourceCulture);
            }
        }
        
        internal static string UnableGetPublishingDirectionTypeInConfiguration {
            get {
                return ResourceManager.GetString("UnableGetPublishingDirectionTypeInConfiguration", resourceCulture);
            }
        }
        
        internal static string UnableGettingValuesFrom {
            get {
                return ResourceManager.GetString("UnableGettingValuesFrom", resourceCulture);
            }
        }
        
        internal static string UnableSetPathStructuresCombobox {
            get {
                return ResourceManager.GetString("UnableSetPathStructuresCombobox", resourceCulture);
            }
        }
        
        internal static string UnableSetRootPath {
            get {
                return ResourceManager.GetString("UnableSetRootPath", resourceCulture);
            }
        }
        
        internal static string UnableToBuildThePublishedFileNameAPropertyForItemWasUsedInTheNameDefinitionButTheSourceEntityIsFile {
            get {
                return ResourceManager.GetString("UnableToBuildThePublishedFileNameAPropertyForItemWasUsedInTheNameDefinitionButTheSourceEntityIsFile", resourceCulture);
            }
        }
        
        internal static string UnableToChangeIncludeOriginalFilesValue {
            get {
                return ResourceManager.GetString("UnableToChangeIncludeOriginalFilesValue", resourceCulture);
            }
        }
        
        internal static string UnableToSetPackageType {
            get {
                return ResourceManager.GetString("UnableToSetPackageType", resourceCulture);
            }
        }
        
        internal static string UnableValidateValues {
            get {
                return ResourceManager.GetString("UnableValidateValues", resourceCulture);
            }
        }
        
        internal static string UncheckAllEntitiesString {
            get {
                return ResourceManager.GetString("UncheckAllEntitiesString", resourceCulture);
            }
        }
        
        internal static string UncheckAllSelectedEntities {
            get {
                return ResourceManager.GetString("UncheckAllSelectedEntities", resourceCulture);
            }
        }
        
        internal static string VaultFolderHierarchy {
            get {
                return ResourceManager.GetString("VaultFolderHierarchy", resourceCulture);
            }
        }
        
        internal static string VaultPublisherJobName {
            get {
                return ResourceManager.GetString("VaultPublisherJobName", resourceCulture);
            }
        }
    }
}
