// Stand-in for the Vault Development Framework (Autodesk.DataManagement.Client.Framework.*): the
// connection, entities, settings and results the project's code uses, written from its callers. The
// connection's managers work through its web services and on the folder vault behind them
// (downloads, checkouts and check-ins of file versions; VAULT_WORKSPACE names the working folder).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.DataManagement.Client.Framework.Currency;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using Autodesk.DataManagement.Client.Framework.Vault.Results;
using Autodesk.DataManagement.Client.Framework.Vault.Settings;
using WS = Autodesk.Connectivity.WebServices;

namespace Autodesk.DataManagement.Client.Framework.Currency
{
    public class FilePathAbsolute
    {
        public FilePathAbsolute(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
        public string FileName => Path.GetFileName(FullPath);
        public override string ToString() => FullPath;
    }

    public class FolderPathAbsolute
    {
        public FolderPathAbsolute(string fullPath) { FullPath = fullPath; }
        public string FullPath { get; }
        public override string ToString() => FullPath;
    }
}

namespace Autodesk.DataManagement.Client.Framework.Library
{
    /// <summary>Reads the Vault error code a failed web-service call carries.</summary>
    public static class ExceptionParser
    {
        /// <summary>The server's error code: the message of a SoapException-like failure, else its data.</summary>
        public static string GetErrorCode(Exception ex)
        {
            if (ex == null) return null;
            // This stub reads only an "ErrorCode" entry in the exception's Data, then tries each
            // inner exception in turn, and gives null when none has one. The framework's parser
            // takes the code from the detail of the server's SOAP fault.
            if (ex.Data.Contains("ErrorCode")) return Convert.ToString(ex.Data["ErrorCode"]);
            return ex.InnerException != null ? GetErrorCode(ex.InnerException) : null;
        }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Forms
{
    /// <summary>The client's UI theme.</summary>
    public static class Library
    {
        public enum UITheme
        {
            Light,
            Dark,
        }

        private static UITheme currentTheme = UITheme.Light;

        public static UITheme CurrentTheme
        {
            get => currentTheme;
            set
            {
                currentTheme = value;
                ThemeChanged?.Invoke(null, value);
            }
        }

        public static event EventHandler<UITheme> ThemeChanged;
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities
{
    public class EntityClass
    {
        public EntityClass(string id) { Id = id; }
        public string Id { get; }
        public override string ToString() => Id;
    }

    public interface IEntity
    {
        long EntityIterationId { get; }
        long EntityMasterId { get; }
        string EntityName { get; }
        EntityClass EntityClass { get; }
    }

    public class EntityCategory
    {
        public long ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string SystemName { get; set; }
    }

    public class FileLifecycleInfo
    {
        public long DefinitionId { get; set; }
        public long StateId { get; set; }
        public string StateName { get; set; }
    }

    public class FileRevisionInfo
    {
        public long RevSchemaId { get; set; }
        public string RevisionLabel { get; set; }
    }

    public class FileIteration : IEntity
    {
        private readonly WS.File file;

        public FileIteration(Connection connection, WS.File file)
        {
            this.file = file ?? throw new ArgumentNullException(nameof(file));
            Connection = connection;
        }

        public Connection Connection { get; }
        public long EntityIterationId => file.Id;
        public long EntityMasterId => file.MasterId;
        public string EntityName => file.Name;
        public EntityClass EntityClass { get; } = new EntityClass("FILE");
        public int VersionNumber => file.VerNum;
        public string Comment => file.Comm;
        public bool IsCheckedOut => file.CheckedOut;
        public long CheckedOutUserId => file.CkOutUserId;
        public bool IsHidden => file.Hidden;
        public bool IsControlledByChangeOrder => file.Locked;
        public WS.FileClassification FileClassification => file.FileClass;
        public long FolderId => file.FolderId;
        public DateTime CheckInDate => file.CkInDate;
        public EntityCategory Category => new EntityCategory { ID = file.Cat?.CatId ?? 0, Name = file.Cat?.CatName };
        public FileLifecycleInfo LifecycleInfo => new FileLifecycleInfo { DefinitionId = file.FileLfCyc?.LfCycDefId ?? 0, StateId = file.FileLfCyc?.LfCycStateId ?? 0, StateName = file.FileLfCyc?.LfCycStateName };
        public FileRevisionInfo RevisionInfo => new FileRevisionInfo { RevSchemaId = file.FileRev?.RevDefId ?? 0, RevisionLabel = file.FileRev?.Label };

        public static explicit operator WS.File(FileIteration fileIteration) => fileIteration?.file;

        public override string ToString() => EntityName;
    }

    public class Folder : IEntity
    {
        private readonly WS.Folder folder;

        public Folder(Connection connection, WS.Folder folder)
        {
            this.folder = folder ?? throw new ArgumentNullException(nameof(folder));
            Connection = connection;
        }

        public Connection Connection { get; }
        public long Id => folder.Id;
        public long EntityIterationId => folder.Id;
        public long EntityMasterId => folder.Id;
        public string EntityName => folder.Name;
        public EntityClass EntityClass { get; } = new EntityClass("FLDR");
        public string FullName => folder.FullName;
        public string FolderPath => folder.FullName;
        public bool IsLibraryFolder => folder.IsLib;
        public long ParentId => folder.ParId;

        public static explicit operator WS.Folder(Folder f) => f?.folder;

        public override string ToString() => FullName;
    }

    public class ItemRevision : IEntity
    {
        private readonly WS.Item item;

        public ItemRevision(Connection connection, WS.Item item)
        {
            this.item = item ?? throw new ArgumentNullException(nameof(item));
            VaultConnection = connection;
        }

        public Connection VaultConnection { get; }
        public long EntityIterationId => item.Id;
        public long EntityMasterId => item.MasterId;
        public string EntityName => item.ItemNum;
        public EntityClass EntityClass { get; } = new EntityClass("ITEM");
        public long RevisionID => item.RevId;
        public string Revision => item.RevNum;
        public int Version => item.VerNum;
        public string Comment => item.Comm;
        public long LifecycleID => item.LfCyc?.LfCycDefId ?? 0;
        public long LfCycStateId => item.LfCycStateId;
        public EntityCategory Category => new EntityCategory { ID = item.CatId, Name = item.CatName };

        public static explicit operator WS.Item(ItemRevision itemRevision) => itemRevision?.item;

        public override string ToString() => EntityName;
    }

    public class ChangeOrder : IEntity
    {
        private readonly WS.ChangeOrder changeOrder;

        public ChangeOrder(Connection connection, WS.ChangeOrder changeOrder)
        {
            this.changeOrder = changeOrder ?? throw new ArgumentNullException(nameof(changeOrder));
        }

        public long EntityIterationId => changeOrder.Id;
        public long EntityMasterId => changeOrder.MasterId;
        public string EntityName => changeOrder.Num;
        public string Number => changeOrder.Num;
        public string Title => changeOrder.Title;
        public EntityClass EntityClass { get; } = new EntityClass("CO");

        public static explicit operator WS.ChangeOrder(ChangeOrder co) => co?.changeOrder;
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties
{
    public enum PropertyDefinitionFilter
    {
        IncludeAll,
        IncludeUserDefined,
        IncludeSystem,
        OnlyActive,
    }

    public class PropertyDefinition
    {
        public enum PropertyDataType
        {
            String,
            Numeric,
            Bool,
            DateTime,
            Image,
        }

        public class EnumeratedValue
        {
            public object Value { get; set; }
            public string DisplayName { get; set; }
        }

        public long Id { get; set; }
        public string SystemName { get; set; }
        public string DisplayName { get; set; }
        public PropertyDataType DataType { get; set; }
        public bool IsSystem { get; set; }
        public bool HasListValues => ValueList != null && ValueList.Any();
        public IEnumerable<EnumeratedValue> ValueList { get; set; }
        public string EntityClassId { get; set; }

        public override string ToString() => DisplayName;
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.EntityTypes
{
    // The configuration form imports this namespace without using a type of it; the marker lets the import resolve.
    internal class NamespaceMarker
    {
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Settings
{
    public class AcquireFilesSettings
    {
        public enum AcquisitionOption
        {
            Download = 1,
            Checkout = 2,
        }

        public enum SyncWithRemoteSite
        {
            SyncWithRemoteSite,
            ClearRemoteStatus,
        }

        public class AcquireFileResolutionOptions
        {
            public enum OverwriteOptions
            {
                NoOverwrite,
                OverwriteWritableExistingFile,
                ForceOverwriteAll,
            }

            public SyncWithRemoteSite SyncWithRemoteSiteSetting { get; set; }
            public OverwriteOptions OverwriteOption { get; set; }
        }

        public AcquireFilesSettings(Connection connection, bool useDefaultPaths)
        {
            Connection = connection;
            UseDefaultPaths = useDefaultPaths;
        }

        public Connection Connection { get; }
        public bool UseDefaultPaths { get; }
        public FolderPathAbsolute LocalPath { get; set; }
        public AcquisitionOption DefaultAcquisitionOption { get; set; } = AcquisitionOption.Download;
        public AcquireFileResolutionOptions OptionsResolution { get; } = new AcquireFileResolutionOptions();
        public List<KeyValuePair<Vault.Currency.Entities.FileIteration, AcquisitionOption>> FilesToAcquire { get; } = new List<KeyValuePair<Vault.Currency.Entities.FileIteration, AcquisitionOption>>();

        public void AddFileToAcquire(Vault.Currency.Entities.FileIteration file, AcquisitionOption option)
        {
            FilesToAcquire.Add(new KeyValuePair<Vault.Currency.Entities.FileIteration, AcquisitionOption>(file, option));
        }
    }

    public class FileRelationshipGatheringSettings
    {
        public bool IncludeChildren { get; set; }
        public bool IncludeParents { get; set; }
        public bool IncludeAttachments { get; set; }
        public bool IncludeHiddenEntities { get; set; }
        public bool IncludeRelatedDocumentation { get; set; }
        public bool IncludeLibraryContents { get; set; }
        public bool RecurseParents { get; set; }
        public bool RecurseChildren { get; set; }
        public bool ReleaseBiased { get; set; }
    }

    public class PropertyValueSettings
    {
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Results
{
    public class FileAcquisitionResult
    {
        public Vault.Currency.Entities.FileIteration File { get; set; }
        public Vault.Currency.Entities.FileIteration NewFileIteration { get; set; }
        public FilePathAbsolute LocalPath { get; set; }
    }

    public class AcquireFilesResults
    {
        public IEnumerable<FileAcquisitionResult> FileResults { get; set; } = new List<FileAcquisitionResult>();
        public bool IsCancelled { get; set; }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections
{
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
    using Autodesk.DataManagement.Client.Framework.Vault.Services;

    /// <summary>A signed-in connection to a vault.</summary>
    public class Connection
    {
        public Connection(WebServiceManager webServiceManager, string vault, long userId, string server, string userName = null)
        {
            WebServiceManager = webServiceManager;
            Vault = vault;
            UserID = userId;
            Server = server;
            UserName = userName;
            FileManager = new FileManager(this);
            FolderManager = new FolderManager(this);
            ItemManager = new ItemManager(this);
            PropertyManager = new PropertyManager(this);
            CategoryManager = new CategoryManager(this);
        }

        public WebServiceManager WebServiceManager { get; }
        public string Vault { get; }
        public string Server { get; }
        public long UserID { get; }
        public string UserName { get; }
        public FileManager FileManager { get; }
        public FolderManager FolderManager { get; }
        public ItemManager ItemManager { get; }
        public PropertyManager PropertyManager { get; }
        public CategoryManager CategoryManager { get; }
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Services
{
    using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;

    /// <summary>Base of the connection's managers: they work through the connection's web services.</summary>
    public abstract class ConnectionManagerBase
    {
        protected ConnectionManagerBase(Connection connection) { Connection = connection; }
        protected Connection Connection { get; }
    }

    public class FileManager : ConnectionManagerBase
    {
        public FileManager(Connection connection) : base(connection) { }

        private WS.FolderVault Vault => Connection.WebServiceManager.Vault ?? throw new NotSupportedException("No vault store behind the stand-in.");

        /// <summary>
        /// Downloads the files to the local path (given, or the working folder: VAULT_WORKSPACE, else
        /// a folder in the temporary folder, with the vault's folder path); a checkout marks the
        /// latest version checked out to the user, and gives it as the new iteration.
        /// </summary>
        public virtual AcquireFilesResults AcquireFiles(AcquireFilesSettings settings)
        {
            var vault = Vault;
            var results = new List<FileAcquisitionResult>();
            foreach (var pair in settings.FilesToAcquire)
            {
                var file = (WS.File)pair.Key;
                var latest = vault.Latest(file.MasterId);
                if ((pair.Value & AcquireFilesSettings.AcquisitionOption.Checkout) != 0)
                {
                    if (latest.CheckedOut && latest.CkOutUserId != Connection.UserID)
                        throw new WS.VaultException("1013", $"{latest.Name} is checked out by another user.");
                    latest.CheckedOut = true;
                    latest.CkOutUserId = Connection.UserID;
                    file = latest;
                }
                // The folder comes from the VAULT_WORKSPACE variable, or from a folder under the
                // temporary folder, mirrored by the vault folder path. UseDefaultPaths is never
                // read here, while the framework maps default paths through the client's
                // working-folder settings.
                string folder = settings.LocalPath?.FullPath ?? Path.Combine(Environment.GetEnvironmentVariable("VAULT_WORKSPACE") ?? Path.Combine(Path.GetTempPath(), "VaultWorkspace", vault.Name),
                    (vault.FolderById(file.FolderId)?.FullName ?? "$").TrimStart('$', '/').Replace('/', Path.DirectorySeparatorChar));
                string target = Path.Combine(folder, file.Name);
                Directory.CreateDirectory(folder);
                // A local copy is kept when no overwrite is asked for.
                if (!System.IO.File.Exists(target) || settings.OptionsResolution.OverwriteOption != AcquireFilesSettings.AcquireFileResolutionOptions.OverwriteOptions.NoOverwrite)
                {
                    if (System.IO.File.Exists(target)) System.IO.File.SetAttributes(target, FileAttributes.Normal);
                    System.IO.File.Copy(vault.ContentPath(file), target, true);
                }
                results.Add(new FileAcquisitionResult { File = pair.Key, NewFileIteration = new FileIteration(Connection, file), LocalPath = new FilePathAbsolute(target) });
            }
            vault.Save();
            return new AcquireFilesResults { FileResults = results };
        }

        /// <summary>Adds a new file (version 1) to the folder with the stream's content.</summary>
        public virtual FileIteration AddFile(Folder parent, string fileName, string comment, DateTime lastWrite, WS.FileAssocParam[] associations, WS.BOM bom, WS.FileClassification classification, bool hidden, Stream stream)
        {
            var vault = Vault;
            if (vault.LatestFiles.Any(f => f.FolderId == parent.Id && string.Equals(f.Name, fileName, StringComparison.OrdinalIgnoreCase)))
                throw new WS.VaultException("1008", $"{fileName} exists in {parent.FullName}.");
            // The bom argument is ignored in this stub, so a new file gets no bill of materials.
            // The framework sends the BOM to the server with the upload.
            long id = vault.NewId();
            var file = new WS.File
            {
                Id = id, MasterId = id, Name = fileName, VerName = fileName, VerNum = 1, MaxCkInVerNum = 1, FolderId = parent.Id, Comm = comment,
                CreateDate = DateTime.Now, ModDate = lastWrite, CkInDate = DateTime.Now, FileClass = classification, Hidden = hidden,
                CreateUserId = Connection.UserID, CreateUserName = Connection.UserName, IsOnSite = true, FileRev = new WS.FileRev { Label = string.Empty },
            };
            vault.Data.Files.Add(file);
            string temp = Path.GetTempFileName();
            using (var target = System.IO.File.Create(temp)) stream?.CopyTo(target);
            vault.StoreContent(file, temp);
            System.IO.File.Delete(temp);
            SetAssociations(vault, file, associations);
            vault.Save();
            return new FileIteration(Connection, file);
        }

        public virtual FileIteration AddFile(Folder parent, string comment, WS.FileAssocParam[] associations, WS.BOM bom, WS.FileClassification classification, bool hidden, FilePathAbsolute filePath)
        {
            using (var stream = System.IO.File.OpenRead(filePath.FullPath))
                return AddFile(parent, filePath.FileName, comment, System.IO.File.GetLastWriteTime(filePath.FullPath), associations, bom, classification, hidden, stream);
        }

        /// <summary>Checks a file checked out to the user in as a new version; without content the previous content stays.</summary>
        public virtual FileIteration CheckinFile(FileIteration file, string comment, bool keepCheckedOut, DateTime lastWrite, WS.FileAssocParam[] associations, WS.BOM bom, bool copyBom, string newFileName, WS.FileClassification classification, bool hidden, Stream stream)
        {
            string temp = null;
            if (stream != null)
            {
                temp = Path.GetTempFileName();
                using (var target = System.IO.File.Create(temp)) stream.CopyTo(target);
            }
            try
            {
                return Checkin(file, comment, keepCheckedOut, associations, newFileName, classification, hidden, temp);
            }
            finally
            {
                if (temp != null) System.IO.File.Delete(temp);
            }
        }

        public virtual FileIteration CheckinFile(FileIteration file, string comment, bool keepCheckedOut, WS.FileAssocParam[] associations, WS.BOM bom, bool copyBom, string newFileName, WS.FileClassification classification, bool hidden, FilePathAbsolute filePath) =>
            Checkin(file, comment, keepCheckedOut, associations, newFileName, classification, hidden, filePath?.FullPath);

        private FileIteration Checkin(FileIteration file, string comment, bool keepCheckedOut, WS.FileAssocParam[] associations, string newFileName, WS.FileClassification classification, bool hidden, string contentPath)
        {
            var vault = Vault;
            var latest = vault.Latest(file.EntityMasterId);
            if (!latest.CheckedOut || latest.CkOutUserId != Connection.UserID)
                throw new WS.VaultException("1012", $"{latest.Name} is not checked out to {Connection.UserName}.");
            latest.CheckedOut = false;
            latest.CkOutUserId = 0;
            // The bom and copyBom arguments are ignored here, so a check-in neither stores nor
            // copies a BOM, unlike the framework, which passes them to the server.
            var version = vault.NewVersion(latest, contentPath, comment, f =>
            {
                f.Name = string.IsNullOrEmpty(newFileName) ? f.Name : newFileName;
                f.FileClass = classification;
                f.Hidden = hidden;
                f.CheckedOut = keepCheckedOut;
                f.CkOutUserId = keepCheckedOut ? Connection.UserID : 0;
            });
            if (associations != null)
            {
                vault.Data.FileAssociations.RemoveAll(a => a.ParFileId == version.Id);
                SetAssociations(vault, version, associations);
            }
            vault.Save();
            return new FileIteration(Connection, version);
        }

        private static void SetAssociations(WS.FolderVault vault, WS.File file, WS.FileAssocParam[] associations)
        {
            foreach (var a in associations ?? new WS.FileAssocParam[0])
                vault.Data.FileAssociations.Add(new WS.FileAssocLite { Id = vault.NewId(), ParFileId = file.Id, CldFileId = a.CldFileId, Typ = a.Typ, Source = a.Source, RefId = a.RefId, ExpectedVaultPath = a.ExpectedVaultPath });
        }

        /// <summary>The associations the gathering settings ask for, through the document service.</summary>
        public virtual IEnumerable<WS.FileAssocLite> GetFileAssociationLites(IEnumerable<long> fileIterationIds, FileRelationshipGatheringSettings settings)
        {
            WS.FileAssociationTypeEnum Kind(bool dependencies, bool attachments) =>
                dependencies ? (attachments ? WS.FileAssociationTypeEnum.All : WS.FileAssociationTypeEnum.Dependency) : (attachments ? WS.FileAssociationTypeEnum.Attachment : WS.FileAssociationTypeEnum.None);
            return Connection.WebServiceManager.DocumentService.GetFileAssociationLitesByIds(fileIterationIds.ToArray(), WS.FileAssocAlg.Actual,
                Kind(settings.IncludeParents, settings.IncludeParents && settings.IncludeAttachments), settings.RecurseParents,
                Kind(settings.IncludeChildren, settings.IncludeAttachments), settings.RecurseChildren,
                settings.IncludeLibraryContents, settings.IncludeRelatedDocumentation, settings.IncludeHiddenEntities);
        }

        /// <summary>The files of the given iterations, keyed by iteration id.</summary>
        public virtual IDictionary<long, FileIteration> GetFilesByIterationIds(IEnumerable<long> fileIterationIds)
        {
            var files = Connection.WebServiceManager.DocumentService.GetFilesByIds(fileIterationIds.ToArray()) ?? new WS.File[0];
            return files.Where(f => f != null).GroupBy(f => f.Id).ToDictionary(g => g.Key, g => new FileIteration(Connection, g.First()));
        }
    }

    public class FolderManager : ConnectionManagerBase
    {
        public FolderManager(Connection connection) : base(connection) { }

        /// <summary>The sub-folders of a folder, through the document service.</summary>
        public virtual IEnumerable<Folder> GetChildFolders(Folder parent, bool recurse, bool includeHidden)
        {
            // The includeHidden argument is ignored in this stub, so hidden folders come back as
            // well. The framework uses it to leave hidden folders out.
            var folders = Connection.WebServiceManager.DocumentService.GetFoldersByParentId(parent.Id, recurse) ?? new WS.Folder[0];
            return folders.Select(f => new Folder(Connection, f)).ToList();
        }
    }

    public class ItemManager : ConnectionManagerBase
    {
        public ItemManager(Connection connection) : base(connection) { }

        /// <summary>The item revisions of the given ids, keyed by id.</summary>
        public virtual IDictionary<long, ItemRevision> GetItemsByIterationId(IEnumerable<long> itemIterationIds)
        {
            var items = Connection.WebServiceManager.ItemService.GetItemsByIds(itemIterationIds.ToArray()) ?? new WS.Item[0];
            return items.Where(i => i != null).GroupBy(i => i.Id).ToDictionary(g => g.Key, g => new ItemRevision(Connection, g.First()));
        }
    }

    public class CategoryManager : ConnectionManagerBase
    {
        public CategoryManager(Connection connection) : base(connection) { }

        /// <summary>The categories of an entity class.</summary>
        public virtual IEnumerable<EntityCategory> GetAvailableCategories(string entityClassId, bool includeNonActive)
        {
            var vault = Connection.WebServiceManager.Vault ?? throw new NotSupportedException("GetAvailableCategories: no vault store behind the stand-in.");
            // The includeNonActive argument is ignored here, so every category of the class is
            // returned, active or not.
            return vault.Data.Categories.Where(c => c.EntityClassId == entityClassId).Select(c => c.Config.Cat)
                        .Select(c => new EntityCategory { ID = c.Id, Name = c.Name, SystemName = c.SysName, Description = c.Descr }).ToList();
        }
    }

    public class PropertyManager : ConnectionManagerBase
    {
        public PropertyManager(Connection connection) : base(connection) { }

        /// <summary>The property definitions of an entity class, keyed by system name.</summary>
        public virtual IDictionary<string, PropertyDefinition> GetPropertyDefinitions(string entityClassId, IEnumerable<PropertyDefinition> includeDefinitions, PropertyDefinitionFilter filter)
        {
            // The includeDefinitions argument is ignored in this stub. Only what the property
            // service returns for the class ends up in the result.
            var defs = Connection.WebServiceManager.PropertyService.GetPropertyDefinitionsByEntityClassId(entityClassId) ?? new WS.PropDef[0];
            return defs.Where(d => filter != PropertyDefinitionFilter.OnlyActive || d.IsAct)
                       .Where(d => filter != PropertyDefinitionFilter.IncludeSystem || d.IsSys)
                       .Where(d => filter != PropertyDefinitionFilter.IncludeUserDefined || !d.IsSys)
                       .GroupBy(d => d.SysName)
                       .ToDictionary(g => g.Key, g => ToDefinition(g.First(), entityClassId));
        }

        public virtual PropertyDefinition GetPropertyDefinitionBySystemName(string systemName)
        {
            foreach (var classId in new[] { "FILE", "ITEM", "FLDR", "CO", "CUSTENT" })
            {
                var def = Connection.WebServiceManager.PropertyService.GetPropertyDefinitionsByEntityClassId(classId)?
                                    .FirstOrDefault(d => string.Equals(d.SysName, systemName, StringComparison.OrdinalIgnoreCase));
                if (def != null) return ToDefinition(def, classId);
            }
            return null;
        }

        public virtual object GetPropertyValue(IEntity entity, PropertyDefinition property, PropertyValueSettings settings)
        {
            var values = Connection.WebServiceManager.PropertyService.GetProperties(entity.EntityClass.Id, new[] { entity.EntityIterationId }, new[] { property.Id });
            return values?.FirstOrDefault(v => v.EntityId == entity.EntityIterationId && v.PropDefId == property.Id)?.Val;
        }

        private static PropertyDefinition ToDefinition(WS.PropDef def, string entityClassId) => new PropertyDefinition
        {
            Id = def.Id,
            SystemName = def.SysName,
            DisplayName = def.DispName,
            IsSystem = def.IsSys,
            EntityClassId = entityClassId,
            DataType = def.Typ switch
            {
                WS.DataType.Numeric => PropertyDefinition.PropertyDataType.Numeric,
                WS.DataType.Bool => PropertyDefinition.PropertyDataType.Bool,
                WS.DataType.DateTime => PropertyDefinition.PropertyDataType.DateTime,
                WS.DataType.Image => PropertyDefinition.PropertyDataType.Image,
                _ => PropertyDefinition.PropertyDataType.String,
            },
        };
    }
}

namespace Autodesk.DataManagement.Client.Framework.Vault.Forms
{
}
