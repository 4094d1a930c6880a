using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Ixsato.VaultPublisherConfiguration.Properties;
using WS = Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Vault folders of files, and the local working folders of the publisher.
    /// </summary>
    public class FolderLibrary : BaseService
    {
        public FolderLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
        }

        #region local folders
        /// <summary>The publisher's temporary folder (the system temp folder, or VPC_TEMP when set).</summary>
        public static string GetRootTempFolder
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("VPC_TEMP");
                string folder = Path.Combine(string.IsNullOrWhiteSpace(root) ? Path.GetTempPath() : root, PublisherConfigurationCore.InternalAppNameStatic);
                LocalFolderAvailable(folder, true);
                return folder;
            }
        }

        /// <summary>Where the publishers write before the files go to their targets.</summary>
        public static string GetPublishingTempFolder
        {
            get
            {
                string folder = Path.Combine(GetRootTempFolder, "Publishing");
                LocalFolderAvailable(folder, true);
                return folder;
            }
        }

        /// <summary>Where Pack and Go gathers the files of a package.</summary>
        public static string GetPackAndGoTemporaryFolder
        {
            get
            {
                string folder = Path.Combine(GetRootTempFolder, "PackAndGo");
                LocalFolderAvailable(folder, true);
                return folder;
            }
        }

        /// <summary>Empties the temporary folder; files in use are left.</summary>
        public static void ClearTemp()
        {
            var root = new DirectoryInfo(GetRootTempFolder);
            foreach (var file in root.GetFiles("*", SearchOption.AllDirectories))
            {
                try { file.Attributes = FileAttributes.Normal; file.Delete(); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
            foreach (var dir in root.GetDirectories())
            {
                try { dir.Delete(true); } catch (IOException) { } catch (UnauthorizedAccessException) { }
            }
        }

        /// <summary>
        /// Whether the folder exists; a path with an extension stands for its file's folder. A missing
        /// folder is created when asked.
        /// </summary>
        public static bool LocalFolderAvailable(string path, bool createIfNotExist)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return false;
            }
            string folder = Path.HasExtension(path) ? Path.GetDirectoryName(path) : path;
            if (string.IsNullOrEmpty(folder) || Directory.Exists(folder))
            {
                return true;
            }
            if (!createIfNotExist)
            {
                return false;
            }
            Directory.CreateDirectory(folder);
            return true;
        }

        /// <summary>Opens the folder in the file browser.</summary>
        public void OpenPathInWindowsExplorer(string path)
        {
            if (!LocalFolderAvailable(path, false))
            {
                throw new DirectoryNotFoundException(path);
            }
            Process.Start(new ProcessStartInfo(Path.HasExtension(path) ? Path.GetDirectoryName(path) : path) { UseShellExecute = true });
        }
        #endregion local folders

        #region vault folders
        /// <summary>The vault's root folder ("$").</summary>
        public Folder VaultRootFolder => new Folder(VPCCore.Connection, VPCCore.Connection.WebServiceManager.DocumentService.GetFolderRoot());

        public EntityItem GetEntityItemByEntityId(long folderId) =>
            new EntityItem(new Folder(VPCCore.Connection, VPCCore.Connection.WebServiceManager.DocumentService.GetFolderById(folderId)));

        /// <summary>The folder holding the file.</summary>
        public EntityItem GetFolderEntityItemByFileEntity(IEntity fileEntity)
        {
            if (fileEntity is not FileIteration file)
            {
                throw new ArgumentException($"'{fileEntity?.EntityName}' is not a file.");
            }
            return GetEntityItemByEntityId(((WS.File)file).FolderId);
        }

        /// <summary>The folders of the files, keyed by file iteration id.</summary>
        public Dictionary<long, EntityItem> GetFoldersByFileEntities(IEnumerable<EntityItem> fileEntities)
        {
            var folders = new Dictionary<long, EntityItem>();
            var retval = new Dictionary<long, EntityItem>();
            foreach (var ei in fileEntities.Where(e => e?.VdfEntity is FileIteration))
            {
                long folderId = ((WS.File)(FileIteration)ei.VdfEntity).FolderId;
                if (!folders.TryGetValue(folderId, out var folder))
                {
                    folder = GetEntityItemByEntityId(folderId);
                    folders[folderId] = folder;
                }
                retval[ei.VdfEntity.EntityIterationId] = folder;
            }
            return retval;
        }
        #endregion vault folders
    }
}
