// Stand-in for the Vault web services (Autodesk.Connectivity.WebServices): the service classes and the
// methods the project's code calls, with the signatures its call sites use. They are reached through
// WebServiceManager; the vault behind them is not part of this stand-in yet, so each call reports that.
using System;

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>Base of the service stand-ins.</summary>
    public abstract class VaultServiceBase
    {
        protected static NotSupportedException NoVault(string method) =>
            new NotSupportedException($"{method}: no vault is connected to the Vault web-service stand-in.");
    }

    public class DocumentService : VaultServiceBase
    {
        public virtual File[] FindFilesBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out SrchStatus searchstatus) => throw NoVault(nameof(FindFilesBySearchConditions));
        public virtual Folder[] FindFoldersBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, ref string bookmark, out SrchStatus searchstatus) => throw NoVault(nameof(FindFoldersBySearchConditions));
        public virtual FileFolder[] FindFileFoldersBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out SrchStatus searchstatus) => throw NoVault(nameof(FindFileFoldersBySearchConditions));
        public virtual File[] FindLatestFilesByPaths(string[] filePaths) => throw NoVault(nameof(FindLatestFilesByPaths));
        public virtual File[] GetFilesByIds(long[] fileIds) => throw NoVault(nameof(GetFilesByIds));
        public virtual File GetFileById(long fileId) => throw NoVault(nameof(GetFileById));
        public virtual File[] GetFilesByMasterId(long fileMasterId) => throw NoVault(nameof(GetFilesByMasterId));
        public virtual File[] GetLatestFilesByIds(long[] fileIds) => throw NoVault(nameof(GetLatestFilesByIds));
        public virtual File[] GetLatestFilesByMasterIds(long[] fileMasterIds) => throw NoVault(nameof(GetLatestFilesByMasterIds));
        public virtual File[] GetLatestFilesByFolderId(long folderId, bool includeHidden) => throw NoVault(nameof(GetLatestFilesByFolderId));
        public virtual FilePathArray[] GetLatestFilePathsByNames(string[] fileNames) => throw NoVault(nameof(GetLatestFilePathsByNames));
        public virtual FileArray[] GetFilesByHistoryType(long[] fileIds, FileHistoryTypeOptions historyType) => throw NoVault(nameof(GetFilesByHistoryType));
        public virtual File[] GetTrashedFiles(bool includeHidden, bool latestOnly) => throw NoVault(nameof(GetTrashedFiles));
        public virtual bool GetUniqueFileNameRequired() => throw NoVault(nameof(GetUniqueFileNameRequired));
        public virtual string GetInventorProjectFileLocation() => throw NoVault(nameof(GetInventorProjectFileLocation));
        public virtual FileAssocArray[] GetLatestFileAssociationsByMasterIds(long[] fileMasterIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeLibraryContents, bool includeRelatedDocuments, bool includeHidden) => throw NoVault(nameof(GetLatestFileAssociationsByMasterIds));
        public virtual FileAssocArray[] GetFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden) => throw NoVault(nameof(GetFileAssociationsByIds));
        public virtual FileAssocLite[] GetFileAssociationLitesByIds(long[] fileIds, FileAssocAlg alg, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeLibraryContents, bool includeRelatedDocuments, bool includeHidden) => throw NoVault(nameof(GetFileAssociationLitesByIds));
        public virtual void AddDesignVisualizationFileAttachment(long fileId, FileAssocParam param) => throw NoVault(nameof(AddDesignVisualizationFileAttachment));
        public virtual void SetDesignVisualizationAttachmentStatusById(long fileId, DesignVisualizationAttachmentStatus status) => throw NoVault(nameof(SetDesignVisualizationAttachmentStatusById));
        public virtual File UndoCheckoutFile(long masterId, out ByteArray downloadTicket) => throw NoVault(nameof(UndoCheckoutFile));
        public virtual Folder GetFolderRoot() => throw NoVault(nameof(GetFolderRoot));
        public virtual Folder GetFolderById(long folderId) => throw NoVault(nameof(GetFolderById));
        public virtual Folder GetFolderByPath(string path) => throw NoVault(nameof(GetFolderByPath));
        public virtual Folder[] GetFoldersByParentId(long parentFolderId, bool recurse) => throw NoVault(nameof(GetFoldersByParentId));
        public virtual Folder AddFolder(string name, long parentId, bool isLibrary) => throw NoVault(nameof(AddFolder));
        public virtual File[] UpdateFileProperties(long[] masterIds, PropInstParamArray[] properties, string comment) => throw NoVault(nameof(UpdateFileProperties));
        public virtual string GenerateFileNumber(long numSchmId, string[] fieldInputs) => throw NoVault(nameof(GenerateFileNumber));
    }

    public class DocumentServiceExtensions : VaultServiceBase
    {
        public virtual File[] UpdateFileCategories(long[] masterIds, long[] categoryIds, string comment) => throw NoVault(nameof(UpdateFileCategories));
        public virtual File[] UpdateFileLifeCycleDefinitions(long[] masterIds, long[] lifeCycleDefinitionIds, long[] lifeCycleStateIds, string comment) => throw NoVault(nameof(UpdateFileLifeCycleDefinitions));
        public virtual File[] UpdateFileLifeCycleStates(long[] masterIds, long[] lifeCycleStateIds, string comment) => throw NoVault(nameof(UpdateFileLifeCycleStates));
        public virtual File[] UpdateFileRevisionNumbers(long[] fileIds, string[] revisionNumbers, string comment) => throw NoVault(nameof(UpdateFileRevisionNumbers));
    }

    public class ItemService : VaultServiceBase
    {
        public virtual Item[] FindItemRevisionsBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, bool latestOnly, ref string bookmark, out SrchStatus searchstatus) => throw NoVault(nameof(FindItemRevisionsBySearchConditions));
        public virtual Item[] GetItemsByIds(long[] itemIds) => throw NoVault(nameof(GetItemsByIds));
        public virtual Item[] GetItemsByFileId(long fileId) => throw NoVault(nameof(GetItemsByFileId));
        public virtual Item[] GetItemHistoryByItemMasterId(long itemMasterId, ItemHistoryTyp historyType) => throw NoVault(nameof(GetItemHistoryByItemMasterId));
        public virtual ItemAssoc[] GetItemBOMAssociationsByItemIds(long[] itemIds, bool recurse) => throw NoVault(nameof(GetItemBOMAssociationsByItemIds));
        public virtual ItemBOM GetItemBOMByItemIdAndDate(long itemId, DateTime date, BOMTyp bomType, BOMViewEditOptions options) => throw NoVault(nameof(GetItemBOMByItemIdAndDate));
        public virtual ItemFileAssoc[] GetItemFileAssociationsByItemIds(long[] itemIds, ItemFileLnkTypOpt linkTypeOptions) => throw NoVault(nameof(GetItemFileAssociationsByItemIds));
        public virtual ItemAttmt[] GetAttachmentsByItemIds(long[] itemIds) => throw NoVault(nameof(GetAttachmentsByItemIds));
        public virtual Item[] EditItems(long[] itemRevisionIds) => throw NoVault(nameof(EditItems));
        public virtual void UpdateAttachments(long itemRevisionId, Attmt[] attachments) => throw NoVault(nameof(UpdateAttachments));
        public virtual void UpdateAndCommitItems(Item[] items) => throw NoVault(nameof(UpdateAndCommitItems));
        public virtual void UndoEditItems(long[] itemIds) => throw NoVault(nameof(UndoEditItems));
    }

    public class PropertyService : VaultServiceBase
    {
        public virtual PropDef[] GetPropertyDefinitionsByEntityClassId(string entityClassId) => throw NoVault(nameof(GetPropertyDefinitionsByEntityClassId));
        public virtual PropInst[] GetPropertiesByEntityIds(string entityClassId, long[] entityIds) => throw NoVault(nameof(GetPropertiesByEntityIds));
        public virtual PropInst[] GetProperties(string entityClassId, long[] entityIds, long[] propertyDefinitionIds) => throw NoVault(nameof(GetProperties));
        public virtual void SetEntityAttribute(long entityId, string attributeNamespace, string attributeName, string value) => throw NoVault(nameof(SetEntityAttribute));
        public virtual EntAttr[] GetEntityAttributes(long entityId, string attributeNamespace) => throw NoVault(nameof(GetEntityAttributes));
    }

    public class LifeCycleService : VaultServiceBase
    {
        public virtual LfCycDef[] GetAllLifeCycleDefinitions() => throw NoVault(nameof(GetAllLifeCycleDefinitions));
        public virtual LfCycState[] GetLifeCycleStatesByIds(long[] stateIds) => throw NoVault(nameof(GetLifeCycleStatesByIds));
    }

    public class RevisionService : VaultServiceBase
    {
        public virtual RevDefInfo GetAllRevisionDefinitionInfo() => throw NoVault(nameof(GetAllRevisionDefinitionInfo));
        public virtual long[] GetRevisionDefinitionIdsByMasterIds(long[] masterIds) => throw NoVault(nameof(GetRevisionDefinitionIdsByMasterIds));
    }

    public class NumberingService : VaultServiceBase
    {
        public virtual NumSchm[] GetNumberingSchemes(string entityClassId, NumSchmType numSchmType) => throw NoVault(nameof(GetNumberingSchemes));
    }

    public class ChangeOrderService : VaultServiceBase
    {
        public virtual ChangeOrderFile[] GetChangeOrderFilesByFileMasterId(long fileMasterId) => throw NoVault(nameof(GetChangeOrderFilesByFileMasterId));
        public virtual ChangeOrderItem[] GetChangeOrderItemsByItemMasterId(long itemMasterId) => throw NoVault(nameof(GetChangeOrderItemsByItemMasterId));
        public virtual ChangeOrder[] GetChangeOrdersByIds(long[] changeOrderIds) => throw NoVault(nameof(GetChangeOrdersByIds));
        public virtual string GetChangeOrderNumberBySchemeId(long numSchmId) => throw NoVault(nameof(GetChangeOrderNumberBySchemeId));
    }

    public class CategoryService : VaultServiceBase
    {
        public virtual CatCfg GetCategoryConfigurationById(long categoryId, string[] behaviorNames) => throw NoVault(nameof(GetCategoryConfigurationById));
    }

    public class CustomEntityService : VaultServiceBase
    {
        public virtual CustEnt[] FindCustomEntitiesBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, ref string bookmark, out SrchStatus searchstatus) => throw NoVault(nameof(FindCustomEntitiesBySearchConditions));
    }

    public class AdminService : VaultServiceBase
    {
        public virtual Permis[] GetPermissionsByUserId(long userId) => throw NoVault(nameof(GetPermissionsByUserId));
    }

    public class InformationService : VaultServiceBase
    {
        public virtual Product[] GetSupportedProducts() => throw NoVault(nameof(GetSupportedProducts));
    }

    public class SecurityService : VaultServiceBase
    {
        public virtual EntsAndACLs GetEntACLsByEntityIds(long[] entityIds) => throw NoVault(nameof(GetEntACLsByEntityIds));
        public virtual void SetSystemACLs(long[] entityIds, long sysAclId, SysAclBeh behaviour) => throw NoVault(nameof(SetSystemACLs));
    }

    public class JobService : VaultServiceBase
    {
        public virtual Job AddJob(string jobType, string description, JobParam[] paramArray, int priority) => throw NoVault(nameof(AddJob));
    }

    public class KnowledgeVaultService : VaultServiceBase
    {
        public virtual string GetVaultOption(string name) => throw NoVault(nameof(GetVaultOption));
        public virtual void SetVaultOption(string name, string value) => throw NoVault(nameof(SetVaultOption));
    }

    public class FilePath
    {
        public string Path { get; set; }
        public File File { get; set; }
    }

    public class FilePathArray
    {
        public FilePath[] FilePaths { get; set; }
    }

    public class ByteArray
    {
        public byte[] Bytes { get; set; }
    }

    public enum FileAssocAlg
    {
        Actual,
        LatestConsumable,
        LatestTip,
    }
}
