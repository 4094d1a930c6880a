// Stand-in for the Vault web services (Autodesk.Connectivity.WebServices): the service classes and the
// methods the project's code calls, with the signatures its call sites use. They are reached through
// WebServiceManager and work on a vault kept in a folder (FolderVault); a service without a vault
// reports that none is connected.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>Base of the service stand-ins: they work on the folder vault they were given.</summary>
    public abstract class VaultServiceBase
    {
        protected static NotSupportedException NoVault(string method) =>
            new NotSupportedException($"{method}: no vault is connected to the Vault web-service stand-in.");

        /// <summary>The vault the service works on; without one each call reports that no vault is connected.</summary>
        public FolderVault Vault { get; set; }

        protected FolderVault V([CallerMemberName] string method = null) => Vault ?? throw NoVault(method);

        protected T Saved<T>(T value)
        {
            Vault.Save();
            return value;
        }

        protected static VaultException Error(string code, string message) => new VaultException(code, message);
    }

    /// <summary>A refused web-service call, with the server's error code in its data.</summary>
    public class VaultException : Exception
    {
        public VaultException(string code, string message) : base(message) { Data["ErrorCode"] = code; }
    }

    public class DocumentService : VaultServiceBase
    {
        private static IEnumerable<File> Found(FolderVault v, SrchCond[] conditions, long[] folderIds, bool recurseFolders, bool latestOnly)
        {
            var folders = folderIds == null || folderIds.Length == 0 ? null : new HashSet<long>(folderIds.SelectMany(id => recurseFolders ? Subtree(v, id) : new[] { id }));
            return (latestOnly ? v.LatestFiles : v.Data.Files)
                .Where(f => folders == null || folders.Contains(f.FolderId))
                .Where(f => v.Matches("FILE", f.Id, conditions)).ToList();
        }

        private static IEnumerable<long> Subtree(FolderVault v, long id) =>
            new[] { id }.Concat(v.Data.Folders.Where(f => f.ParId == id && f.Id != id).SelectMany(f => Subtree(v, f.Id)));

        /// <summary>
        /// Sort conditions are ignored here, and every hit comes back in one call with the bookmark
        /// left as passed. The real service returns results a page at a time and advances the
        /// bookmark, so callers loop until TotalHits is reached. Here one call finishes the search.
        /// The folder, item and custom-entity searches below also skip sorting and paging in this
        /// way.
        /// </summary>
        public virtual File[] FindFilesBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out SrchStatus searchstatus)
        {
            var files = Found(V(), conditions, folderIds, recurseFolders, latestOnly).ToArray();
            searchstatus = new SrchStatus { TotalHits = files.Length };
            return files.Length == 0 ? null : files;
        }

        public virtual Folder[] FindFoldersBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, ref string bookmark, out SrchStatus searchstatus)
        {
            var v = V();
            var scope = folderIds == null || folderIds.Length == 0 ? null : new HashSet<long>(folderIds.SelectMany(id => recurseFolders ? Subtree(v, id) : new[] { id }));
            var folders = v.Data.Folders.Where(f => scope == null || scope.Contains(f.ParId)).Where(f => v.Matches("FLDR", f.Id, conditions)).ToArray();
            searchstatus = new SrchStatus { TotalHits = folders.Length };
            return folders.Length == 0 ? null : folders;
        }

        public virtual FileFolder[] FindFileFoldersBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, long[] folderIds, bool recurseFolders, bool latestOnly, ref string bookmark, out SrchStatus searchstatus)
        {
            var v = V();
            var found = Found(v, conditions, folderIds, recurseFolders, latestOnly).Select(f => new FileFolder { File = f, Folder = v.FolderById(f.FolderId) }).ToArray();
            searchstatus = new SrchStatus { TotalHits = found.Length };
            return found.Length == 0 ? null : found;
        }

        /// <summary>The latest file at each path; a file with id -1 where there is none.</summary>
        public virtual File[] FindLatestFilesByPaths(string[] filePaths)
        {
            var v = V();
            return filePaths.Select(p => v.LatestFiles.FirstOrDefault(f => string.Equals(v.FilePath(f), p.Replace('\\', '/'), StringComparison.OrdinalIgnoreCase)) ?? new File { Id = -1, MasterId = -1 }).ToArray();
        }

        public virtual File[] GetFilesByIds(long[] fileIds) => fileIds.Select(id => V().FileById(id) ?? throw Error("1008", $"File {id} does not exist.")).ToArray();
        public virtual File GetFileById(long fileId) => GetFilesByIds(new[] { fileId })[0];
        public virtual File[] GetFilesByMasterId(long fileMasterId) => V().Versions(fileMasterId).ToArray();
        public virtual File[] GetLatestFilesByIds(long[] fileIds) => GetFilesByIds(fileIds).Select(f => V().Latest(f.MasterId)).ToArray();
        public virtual File[] GetLatestFilesByMasterIds(long[] fileMasterIds) => fileMasterIds.Select(id => V().Latest(id) ?? throw Error("1008", $"File master {id} does not exist.")).ToArray();
        public virtual File[] GetLatestFilesByFolderId(long folderId, bool includeHidden) => V().LatestFiles.Where(f => f.FolderId == folderId && (includeHidden || !f.Hidden)).ToArray();

        public virtual FilePathArray[] GetLatestFilePathsByNames(string[] fileNames)
        {
            var v = V();
            return fileNames.Select(n => new FilePathArray
            {
                FilePaths = v.LatestFiles.Where(f => string.Equals(f.Name, n, StringComparison.OrdinalIgnoreCase)).Select(f => new FilePath { File = f, Path = v.FilePath(f) }).ToArray()
            }).ToArray();
        }

        public virtual FileArray[] GetFilesByHistoryType(long[] fileIds, FileHistoryTypeOptions historyType)
        {
            var v = V();
            return GetFilesByIds(fileIds).Select(file =>
            {
                var versions = v.Versions(file.MasterId).ToList();
                var released = versions.Where(f => IsReleased(v, f)).ToList();
                IEnumerable<File> result;
                switch (historyType)
                {
                    case FileHistoryTypeOptions.Latest: result = versions.Skip(versions.Count - 1); break;
                    case FileHistoryTypeOptions.Released: result = released; break;
                    case FileHistoryTypeOptions.ReleasedAndLatest: result = released.Union(versions.Skip(versions.Count - 1)); break;
                    default: result = versions; break;
                }
                return new FileArray { Files = result.ToArray() };
            }).ToArray();
        }

        private static bool IsReleased(FolderVault v, File f) =>
            f.FileLfCyc != null && v.Data.LifeCycles.SelectMany(l => l.StateArray ?? new LfCycState[0]).Any(s => s.Id == f.FileLfCyc.LfCycStateId && s.ReleasedState);

        /// <summary>
        /// This stub always returns an empty array and ignores both flags. The real service returns
        /// the files that are in the vault's trash.
        /// </summary>
        public virtual File[] GetTrashedFiles(bool includeHidden, bool latestOnly) => new File[0];
        public virtual bool GetUniqueFileNameRequired() => V().Data.UniqueFileNames;
        public virtual string GetInventorProjectFileLocation() => V().Data.InventorProjectFile;

        private static bool OfType(AssociationType typ, FileAssociationTypeEnum wanted) =>
            wanted == FileAssociationTypeEnum.All || (wanted == FileAssociationTypeEnum.Dependency && typ == AssociationType.Dependency) || (wanted == FileAssociationTypeEnum.Attachment && typ == AssociationType.Attachment);

        /// <summary>The associations of a file version: to its children, and from parents to any version of it.</summary>
        private static List<FileAssocLite> Associations(FolderVault v, long fileId, FileAssociationTypeEnum parentType, bool parentRecurse, FileAssociationTypeEnum childType, bool childRecurse)
        {
            var result = new List<FileAssocLite>();
            void Children(long id, HashSet<long> seen)
            {
                foreach (var a in v.Data.FileAssociations.Where(a => a.ParFileId == id && OfType(a.Typ, childType)))
                {
                    result.Add(a);
                    if (childRecurse && seen.Add(a.CldFileId)) Children(a.CldFileId, seen);
                }
            }
            void Parents(long id, HashSet<long> seen)
            {
                long master = v.FileById(id)?.MasterId ?? -1;
                foreach (var a in v.Data.FileAssociations.Where(a => v.FileById(a.CldFileId)?.MasterId == master && OfType(a.Typ, parentType)))
                {
                    result.Add(a);
                    if (parentRecurse && seen.Add(a.ParFileId)) Parents(a.ParFileId, seen);
                }
            }
            Children(fileId, new HashSet<long> { fileId });
            Parents(fileId, new HashSet<long> { fileId });
            return result;
        }

        private static FileAssoc Full(FolderVault v, FileAssocLite a) => new FileAssoc
        {
            Id = a.Id, ParFile = v.FileById(a.ParFileId), CldFile = v.FileById(a.CldFileId), Typ = a.Typ, Source = a.Source, RefId = a.RefId, ExpectedVaultPath = a.ExpectedVaultPath,
        };

        public virtual FileAssocArray[] GetLatestFileAssociationsByMasterIds(long[] fileMasterIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeLibraryContents, bool includeRelatedDocuments, bool includeHidden) =>
            GetFileAssociationsByIds(GetLatestFilesByMasterIds(fileMasterIds).Select(f => f.Id).ToArray(), parentAssociationType, parentRecurse, childAssociationType, childRecurse, includeRelatedDocuments, includeHidden);

        public virtual FileAssocArray[] GetFileAssociationsByIds(long[] fileIds, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeRelatedDocuments, bool includeHidden)
        {
            var v = V();
            return fileIds.Select(id => new FileAssocArray
            {
                FileId = id,
                FileAssocs = Associations(v, id, parentAssociationType, parentRecurse, childAssociationType, childRecurse).Select(a => Full(v, a)).Where(a => includeHidden || !(a.CldFile?.Hidden ?? false)).ToArray(),
            }).ToArray();
        }

        /// <summary>
        /// The alg, includeLibraryContents and includeRelatedDocuments arguments are ignored in
        /// this stub. Associations are taken exactly as stored, for the version ids given. In the
        /// real service, the algorithm chooses which versions of the related files are reported.
        /// </summary>
        public virtual FileAssocLite[] GetFileAssociationLitesByIds(long[] fileIds, FileAssocAlg alg, FileAssociationTypeEnum parentAssociationType, bool parentRecurse, FileAssociationTypeEnum childAssociationType, bool childRecurse, bool includeLibraryContents, bool includeRelatedDocuments, bool includeHidden) =>
            fileIds.SelectMany(id => Associations(V(), id, parentAssociationType, parentRecurse, childAssociationType, childRecurse)).Distinct().ToArray();

        public virtual void AddDesignVisualizationFileAttachment(long fileId, FileAssocParam param)
        {
            var v = V();
            v.Data.FileAssociations.RemoveAll(a => a.ParFileId == fileId && a.CldFileId == param.CldFileId);
            v.Data.FileAssociations.Add(new FileAssocLite { Id = v.NewId(), ParFileId = fileId, CldFileId = param.CldFileId, Typ = AssociationType.Attachment, Source = param.Source, RefId = param.RefId, ExpectedVaultPath = param.ExpectedVaultPath });
            v.Save();
        }

        public virtual void SetDesignVisualizationAttachmentStatusById(long fileId, DesignVisualizationAttachmentStatus status)
        {
            GetFileById(fileId).DesignVisAttmtStatus = status.ToString();
            Vault.Save();
        }

        public virtual File UndoCheckoutFile(long masterId, out ByteArray downloadTicket)
        {
            var file = V().Latest(masterId) ?? throw Error("1008", $"File master {masterId} does not exist.");
            file.CheckedOut = false;
            file.CkOutUserId = 0;
            file.CkOutSpec = null;
            // The real service hands back a download ticket, which is then used with the filestore
            // service to fetch the content. This stub instead puts the file's whole content, read
            // from the folder vault, straight into the ticket's bytes.
            downloadTicket = new ByteArray { Bytes = System.IO.File.ReadAllBytes(Vault.ContentPath(file)) };
            return Saved(file);
        }

        public virtual Folder GetFolderRoot() => V().Data.Folders.First(f => f.FullName == "$");
        public virtual Folder GetFolderById(long folderId) => V().FolderById(folderId) ?? throw Error("1009", $"Folder {folderId} does not exist.");

        public virtual Folder GetFolderByPath(string path) =>
            V().Data.Folders.FirstOrDefault(f => string.Equals(f.FullName, path.Replace('\\', '/').TrimEnd('/'), StringComparison.OrdinalIgnoreCase)) ?? throw Error("1009", $"Folder '{path}' does not exist.");

        public virtual Folder[] GetFoldersByParentId(long parentFolderId, bool recurse)
        {
            var v = V();
            var children = v.Data.Folders.Where(f => f.ParId == parentFolderId && f.Id != parentFolderId).ToList();
            return children.Concat(recurse ? children.SelectMany(c => GetFoldersByParentId(c.Id, true)) : new Folder[0]).ToArray();
        }

        public virtual Folder AddFolder(string name, long parentId, bool isLibrary)
        {
            var v = V();
            var parent = GetFolderById(parentId);
            if (v.Data.Folders.Any(f => f.ParId == parentId && string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)))
                throw Error("1011", $"Folder '{name}' exists in '{parent.FullName}'.");
            var folder = new Folder { Id = v.NewId(), ParId = parentId, Name = name, FullName = parent.FullName + "/" + name, IsLib = isLibrary, CreateDate = DateTime.Now };
            parent.NumClds++;
            v.Data.Folders.Add(folder);
            return Saved(folder);
        }

        /// <summary>New versions of the files with the property values changed.</summary>
        public virtual File[] UpdateFileProperties(long[] masterIds, PropInstParamArray[] properties, string comment)
        {
            var v = V();
            var result = masterIds.Select((id, i) =>
            {
                var file = v.NewVersion(GetLatestFilesByMasterIds(new[] { id })[0], null, comment);
                foreach (var p in properties[i]?.Items ?? new PropInstParam[0])
                {
                    v.Data.Properties.RemoveAll(x => x.EntityId == file.Id && x.PropDefId == p.PropDefId);
                    v.Data.Properties.Add(new PropInst { EntityId = file.Id, PropDefId = p.PropDefId, Val = p.Val });
                }
                return file;
            }).ToArray();
            return Saved(result);
        }

        public virtual string GenerateFileNumber(long numSchmId, string[] fieldInputs) => V().GenerateNumber(numSchmId, fieldInputs);
    }

    public class DocumentServiceExtensions : VaultServiceBase
    {
        private File[] Update(long[] masterIds, string comment, Action<File, int> change)
        {
            var v = V();
            var files = masterIds.Select((id, i) => v.NewVersion(v.Latest(id) ?? throw Error("1008", $"File master {id} does not exist."), null, comment, f => change(f, i))).ToArray();
            return Saved(files);
        }

        public virtual File[] UpdateFileCategories(long[] masterIds, long[] categoryIds, string comment) =>
            Update(masterIds, comment, (f, i) =>
            {
                var cat = V().Data.Categories.FirstOrDefault(c => c.Config.Cat.Id == categoryIds[i])?.Config.Cat ?? throw Error("1500", $"Category {categoryIds[i]} does not exist.");
                f.Cat = new CatInfo { CatId = cat.Id, CatName = cat.Name };
            });

        private LfCycState State(long stateId) =>
            V().Data.LifeCycles.SelectMany(l => l.StateArray ?? new LfCycState[0]).FirstOrDefault(s => s.Id == stateId) ?? throw Error("3100", $"Lifecycle state {stateId} does not exist.");

        public virtual File[] UpdateFileLifeCycleDefinitions(long[] masterIds, long[] lifeCycleDefinitionIds, long[] lifeCycleStateIds, string comment) =>
            Update(masterIds, comment, (f, i) =>
            {
                var state = State(lifeCycleStateIds[i]);
                f.FileLfCyc = new FileLfCyc { LfCycDefId = lifeCycleDefinitionIds[i], LfCycStateId = state.Id, LfCycStateName = state.DispName ?? state.Name };
            });

        public virtual File[] UpdateFileLifeCycleStates(long[] masterIds, long[] lifeCycleStateIds, string comment) =>
            Update(masterIds, comment, (f, i) =>
            {
                var state = State(lifeCycleStateIds[i]);
                f.FileLfCyc = new FileLfCyc { LfCycDefId = state.LfCycDefId, LfCycStateId = state.Id, LfCycStateName = state.DispName ?? state.Name };
            });

        public virtual File[] UpdateFileRevisionNumbers(long[] fileIds, string[] revisionNumbers, string comment) =>
            Update(fileIds.Select(id => V().FileById(id)?.MasterId ?? id).ToArray(), comment, (f, i) =>
                f.FileRev = new FileRev { RevId = V().NewId(), Label = revisionNumbers[i], RevDefId = f.FileRev?.RevDefId ?? 0, Order = (f.FileRev?.Order ?? 0) + 1 });
    }

    public class ItemService : VaultServiceBase
    {
        private IEnumerable<Item> LatestItems => V().Data.Items.GroupBy(i => i.MasterId).Select(g => g.OrderBy(i => i.VerNum).Last());

        public virtual Item[] FindItemRevisionsBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, bool latestOnly, ref string bookmark, out SrchStatus searchstatus)
        {
            var items = (latestOnly ? LatestItems : V().Data.Items).Where(i => Vault.Matches("ITEM", i.Id, conditions)).ToArray();
            searchstatus = new SrchStatus { TotalHits = items.Length };
            return items.Length == 0 ? null : items;
        }

        public virtual Item[] GetItemsByIds(long[] itemIds) => itemIds.Select(id => V().Data.Items.FirstOrDefault(i => i.Id == id) ?? throw Error("1300", $"Item {id} does not exist.")).ToArray();

        /// <summary>The latest items linked to any version of the file.</summary>
        public virtual Item[] GetItemsByFileId(long fileId)
        {
            var v = V();
            long master = v.FileById(fileId)?.MasterId ?? -1;
            var itemIds = new HashSet<long>(v.Data.ItemFileLinks.Where(l => v.FileById(l.CldFileId)?.MasterId == master).Select(l => l.ParItemId));
            var masters = new HashSet<long>(v.Data.Items.Where(i => itemIds.Contains(i.Id)).Select(i => i.MasterId));
            return LatestItems.Where(i => masters.Contains(i.MasterId)).ToArray();
        }

        public virtual Item[] GetItemHistoryByItemMasterId(long itemMasterId, ItemHistoryTyp historyType) =>
            V().Data.Items.Where(i => i.MasterId == itemMasterId && (historyType == ItemHistoryTyp.ItemHistoryTypAll || !i.Locked)).OrderBy(i => i.VerNum).ToArray();

        public virtual ItemAssoc[] GetItemBOMAssociationsByItemIds(long[] itemIds, bool recurse)
        {
            var v = V();
            var result = new List<ItemAssoc>();
            var queue = new Queue<long>(itemIds);
            var seen = new HashSet<long>(itemIds);
            while (queue.Count > 0)
            {
                long id = queue.Dequeue();
                foreach (var link in v.Data.BomLinks.Where(l => l.ParItemID == id).OrderBy(l => l.BOMOrder))
                {
                    result.Add(link);
                    if (recurse && seen.Add(link.CldItemID)) queue.Enqueue(link.CldItemID);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// The date, BOM type and view options are all ignored in this stub. It always returns the
        /// current recursive BOM of the item's stored links. The real service builds the BOM as it
        /// stood at the given date.
        /// </summary>
        public virtual ItemBOM GetItemBOMByItemIdAndDate(long itemId, DateTime date, BOMTyp bomType, BOMViewEditOptions options)
        {
            var links = GetItemBOMAssociationsByItemIds(new[] { itemId }, true);
            var ids = new[] { itemId }.Concat(links.Select(l => l.CldItemID)).Distinct().ToArray();
            return new ItemBOM { ItemRevArray = GetItemsByIds(ids), ItemAssocArray = links };
        }

        public virtual ItemFileAssoc[] GetItemFileAssociationsByItemIds(long[] itemIds, ItemFileLnkTypOpt linkTypeOptions) =>
            V().Data.ItemFileLinks.Where(l => itemIds.Contains(l.ParItemId) && (linkTypeOptions & (ItemFileLnkTypOpt)(1 << (int)l.Typ)) != 0).ToArray();

        public virtual ItemAttmt[] GetAttachmentsByItemIds(long[] itemIds) =>
            itemIds.Select(id => V().Data.ItemAttachments.FirstOrDefault(a => a.ItemId == id) ?? new ItemAttmt { ItemId = id, AttmtArray = new Attmt[0] }).ToArray();

        /// <summary>Opens the item revisions for editing: each latest version gets an editable new version, locked until committed or undone.</summary>
        public virtual Item[] EditItems(long[] itemRevisionIds)
        {
            var v = V();
            var edited = itemRevisionIds.Select(revId => v.Data.Items.Where(i => i.RevId == revId).OrderBy(i => i.VerNum).LastOrDefault() ?? throw Error("1300", $"Item revision {revId} does not exist.")).Select(item =>
            {
                if (v.Data.Items.Any(i => i.MasterId == item.MasterId && i.Locked)) throw Error("1387", $"Item {item.ItemNum} is being edited.");
                var copy = (Item)FolderVault.Copy(item);
                copy.Id = v.NewId();
                copy.VerNum = v.Data.Items.Where(i => i.MasterId == item.MasterId).Max(i => i.VerNum) + 1;
                copy.Locked = true;
                v.Data.Items.Add(copy);
                foreach (var l in v.Data.ItemFileLinks.Where(l => l.ParItemId == item.Id).ToList())
                    v.Data.ItemFileLinks.Add(new ItemFileAssoc { Id = v.NewId(), ParItemId = copy.Id, CldFileId = l.CldFileId, FileName = l.FileName, Typ = l.Typ, IsCad = l.IsCad });
                foreach (var l in v.Data.BomLinks.Where(l => l.ParItemID == item.Id).ToList())
                {
                    var bom = (ItemAssoc)FolderVault.Copy(l);
                    bom.Id = v.NewId();
                    bom.ParItemID = copy.Id;
                    v.Data.BomLinks.Add(bom);
                }
                var attachments = v.Data.ItemAttachments.FirstOrDefault(a => a.ItemId == item.Id);
                if (attachments != null) v.Data.ItemAttachments.Add(new ItemAttmt { ItemId = copy.Id, AttmtArray = attachments.AttmtArray });
                return copy;
            }).ToArray();
            return Saved(edited);
        }

        private Item Editing(long itemId)
        {
            var item = GetItemsByIds(new[] { itemId })[0];
            return item.Locked ? item : throw Error("1388", $"Item {item.ItemNum} is not being edited.");
        }

        /// <summary>Sets the attachments of the item revision being edited.</summary>
        public virtual void UpdateAttachments(long itemRevisionId, Attmt[] attachments)
        {
            var item = V().Data.Items.FirstOrDefault(i => i.RevId == itemRevisionId && i.Locked) ?? throw Error("1388", $"Item revision {itemRevisionId} is not being edited.");
            Vault.Data.ItemAttachments.RemoveAll(a => a.ItemId == item.Id);
            Vault.Data.ItemAttachments.Add(new ItemAttmt { ItemId = item.Id, AttmtArray = attachments ?? new Attmt[0] });
            Vault.Save();
        }

        public virtual void UpdateAndCommitItems(Item[] items)
        {
            foreach (var item in items)
            {
                var stored = Editing(item.Id);
                int index = Vault.Data.Items.IndexOf(stored);
                var committed = (Item)FolderVault.Copy(item);
                committed.Locked = false;
                committed.LastModDate = DateTime.Now;
                Vault.Data.Items[index] = committed;
            }
            Vault.Save();
        }

        public virtual void UndoEditItems(long[] itemIds)
        {
            var v = V();
            foreach (long id in itemIds)
            {
                var item = v.Data.Items.FirstOrDefault(i => i.Id == id && i.Locked);
                if (item == null) continue;
                v.Data.Items.Remove(item);
                v.Data.ItemFileLinks.RemoveAll(l => l.ParItemId == id);
                v.Data.BomLinks.RemoveAll(l => l.ParItemID == id);
                v.Data.ItemAttachments.RemoveAll(a => a.ItemId == id);
            }
            v.Save();
        }
    }

    public class PropertyService : VaultServiceBase
    {
        public virtual PropDef[] GetPropertyDefinitionsByEntityClassId(string entityClassId) => V().Definitions(entityClassId).ToArray();

        public virtual PropInst[] GetPropertiesByEntityIds(string entityClassId, long[] entityIds) =>
            GetProperties(entityClassId, entityIds, V().Definitions(entityClassId).Select(d => d.Id).ToArray());

        public virtual PropInst[] GetProperties(string entityClassId, long[] entityIds, long[] propertyDefinitionIds)
        {
            var v = V();
            return entityIds.SelectMany(id => propertyDefinitionIds.Select(defId =>
            {
                var def = v.Data.PropertyDefinitions.FirstOrDefault(d => d.Id == defId) ?? throw Error("1201", $"Property definition {defId} does not exist.");
                return new PropInst { EntityId = id, PropDefId = defId, Val = v.PropertyValue(entityClassId, id, def), ValTyp = def.Typ };
            })).ToArray();
        }

        public virtual void SetEntityAttribute(long entityId, string attributeNamespace, string attributeName, string value)
        {
            var v = V();
            string name = attributeNamespace + "." + attributeName;
            v.Data.Attributes.RemoveAll(a => a.EntId == entityId && a.Attr == name);
            if (value != null) v.Data.Attributes.Add(new EntAttr { EntId = entityId, Attr = name, Val = value });
            v.Save();
        }

        /// <summary>The entity's attributes of the namespace, named without it.</summary>
        public virtual EntAttr[] GetEntityAttributes(long entityId, string attributeNamespace) =>
            V().Data.Attributes.Where(a => a.EntId == entityId && a.Attr.StartsWith(attributeNamespace + "."))
               .Select(a => new EntAttr { EntId = a.EntId, Attr = a.Attr.Substring(attributeNamespace.Length + 1), Val = a.Val }).ToArray();
    }

    public class LifeCycleService : VaultServiceBase
    {
        public virtual LfCycDef[] GetAllLifeCycleDefinitions() => V().Data.LifeCycles.ToArray();
        public virtual LfCycState[] GetLifeCycleStatesByIds(long[] stateIds) =>
            stateIds.Select(id => V().Data.LifeCycles.SelectMany(l => l.StateArray ?? new LfCycState[0]).FirstOrDefault(s => s.Id == id) ?? throw Error("3100", $"Lifecycle state {id} does not exist.")).ToArray();
    }

    public class RevisionService : VaultServiceBase
    {
        public virtual RevDefInfo GetAllRevisionDefinitionInfo() => V().Data.Revisions;
        public virtual long[] GetRevisionDefinitionIdsByMasterIds(long[] masterIds) => masterIds.Select(id => V().Latest(id)?.FileRev?.RevDefId ?? 0).ToArray();
    }

    public class NumberingService : VaultServiceBase
    {
        public virtual NumSchm[] GetNumberingSchemes(string entityClassId, NumSchmType numSchmType) =>
            V().Data.NumberingSchemes.Where(s => s.EntityClassId == entityClassId).Select(s => s.Scheme)
               .Where(s => numSchmType == NumSchmType.All || (numSchmType == NumSchmType.Activated && s.IsAct) || (numSchmType != NumSchmType.Activated && s.IsDflt)).ToArray();
    }

    public class ChangeOrderService : VaultServiceBase
    {
        public virtual ChangeOrderFile[] GetChangeOrderFilesByFileMasterId(long fileMasterId) => V().Data.ChangeOrderFiles.Where(c => c.File?.MasterId == fileMasterId).ToArray();
        public virtual ChangeOrderItem[] GetChangeOrderItemsByItemMasterId(long itemMasterId) => V().Data.ChangeOrderItems.Where(c => c.Item?.MasterId == itemMasterId).ToArray();
        public virtual ChangeOrder[] GetChangeOrdersByIds(long[] changeOrderIds) => changeOrderIds.Select(id => V().Data.ChangeOrders.FirstOrDefault(c => c.Id == id) ?? throw Error("2000", $"Change order {id} does not exist.")).ToArray();
        public virtual string GetChangeOrderNumberBySchemeId(long numSchmId) => V().GenerateNumber(numSchmId, null);
    }

    public class CategoryService : VaultServiceBase
    {
        /// <summary>The category with one behaviour list per requested name, in the order asked for.</summary>
        public virtual CatCfg GetCategoryConfigurationById(long categoryId, string[] behaviorNames)
        {
            var cfg = V().Data.Categories.FirstOrDefault(c => c.Config.Cat.Id == categoryId)?.Config ?? throw Error("1500", $"Category {categoryId} does not exist.");
            return new CatCfg
            {
                Cat = cfg.Cat,
                BhvCfgArray = behaviorNames.Select(n => cfg.BhvCfgArray?.FirstOrDefault(b => b.Name == n) ?? new BhvCfg { Name = n, BhvArray = new Bhv[0] }).ToArray(),
            };
        }
    }

    public class CustomEntityService : VaultServiceBase
    {
        public virtual CustEnt[] FindCustomEntitiesBySearchConditions(SrchCond[] conditions, SrchSort[] sortConditions, ref string bookmark, out SrchStatus searchstatus)
        {
            var found = V().Data.CustomEntities.Where(c => Vault.Matches("CUSTENT", c.Id, conditions)).ToArray();
            searchstatus = new SrchStatus { TotalHits = found.Length };
            return found.Length == 0 ? null : found;
        }
    }

    public class AdminService : VaultServiceBase
    {
        public virtual Permis[] GetPermissionsByUserId(long userId) =>
            (V().Data.Users.FirstOrDefault(u => u.Id == userId) ?? throw Error("1400", $"User {userId} does not exist.")).Permissions.Select(id => new Permis { Id = id }).ToArray();
    }

    public class InformationService : VaultServiceBase
    {
        public virtual Product[] GetSupportedProducts() => new[] { new Product { Name = V().Data.Edition, DisplayName = Vault.Data.Edition } };
    }

    public class SecurityService : VaultServiceBase
    {
        public virtual EntsAndACLs GetEntACLsByEntityIds(long[] entityIds) => new EntsAndACLs
        {
            EntACLArray = entityIds.Select(id => V().Data.EntityAcls.FirstOrDefault(a => a.EntId == id) ?? new EntACL { EntId = id }).ToArray(),
        };

        /// <summary>
        /// The behaviour argument is ignored in this stub. Each entity's entry is always replaced
        /// by one holding only the system ACL id. In the real service, the behaviour decides how
        /// the system ACL combines with or overrides the entity's own access control.
        /// </summary>
        public virtual void SetSystemACLs(long[] entityIds, long sysAclId, SysAclBeh behaviour)
        {
            var v = V();
            foreach (long id in entityIds)
            {
                v.Data.EntityAcls.RemoveAll(a => a.EntId == id);
                v.Data.EntityAcls.Add(new EntACL { EntId = id, SysACLId = sysAclId });
            }
            v.Save();
        }
    }

    public class JobService : VaultServiceBase
    {
        /// <summary>Queues a job for the Job Processor; the same job (type and parameters) is queued once.</summary>
        public virtual Job AddJob(string jobType, string description, JobParam[] paramArray, int priority)
        {
            var v = V();
            string Key(JobParam[] ps) => string.Join("\n", (ps ?? new JobParam[0]).Select(p => p.Name + "=" + p.Val).OrderBy(p => p));
            if (v.Data.Jobs.Any(j => j.Status == "Queued" && j.Typ == jobType && Key(j.ParamArray) == Key(paramArray)))
                throw Error("237", $"The job '{description}' is already in the queue.");
            var job = new VaultJob { Id = v.NewId(), Typ = jobType, Descr = description, ParamArray = paramArray ?? new JobParam[0], Priority = priority };
            v.Data.Jobs.Add(job);
            return Saved(job);
        }
    }

    public class KnowledgeVaultService : VaultServiceBase
    {
        public virtual string GetVaultOption(string name) => V().Data.Options.FirstOrDefault(o => o.Name == name)?.Value;

        public virtual void SetVaultOption(string name, string value)
        {
            var v = V();
            v.Data.Options.RemoveAll(o => o.Name == name);
            if (value != null) v.Data.Options.Add(new VaultOption { Name = name, Value = value });
            v.Save();
        }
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
