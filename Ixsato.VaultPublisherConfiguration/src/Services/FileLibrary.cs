/*
 * Wraps the Vault connection held by the shared core object to find, download, upload and link
 * file entities for a publishing workflow. Lookups turn iteration ids, master ids, Vault paths or
 * bare names into EntityItem wrappers around FileIteration objects, usually through one web
 * service call followed by GetFileEntityByEntityId or GetFileEntityByEntityIds. Uploads go through
 * FileUploadedIntoAdmsFolder, which either adds a new file or checks out and checks in a new
 * version of an existing one. The published result can then be linked to its source as a standard
 * or design-visualization attachment by checking the source or the attachment in again. Extension
 * checks classify files using lazily built extension lists, and most failures are rethrown as
 * plain exceptions whose text names the class, the method and the inner message.
 */
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using Autodesk.DataManagement.Client.Framework.Vault.Results;
using Autodesk.DataManagement.Client.Framework.Vault.Settings;
using Autodesk.DataManagement.Client.Framework.Library;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using File = Autodesk.Connectivity.WebServices.File;
using Folder = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.Folder;
using Path = System.IO.Path;
using AutodeskDMClientFrameworkLibrary = Autodesk.DataManagement.Client.Framework.Library;
using AutodeskVDF = Autodesk.DataManagement.Client.Framework;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Most instance methods reach the Vault through VPCCore.Connection without checking it first,
    /// so the core passed to the constructor must already carry a connection, a logger and the
    /// folder and property services before any of them is called.
    /// </summary>
    public class FileLibrary : BaseService
    {
        /// <summary>
        /// Backing fields for the extension-list properties near the end of the class. Each stays
        /// null until its property is first read, then holds lower-case extensions with the leading
        /// dot, which is the form the Is... checks compare against after lowering the result of
        /// Path.GetExtension.
        /// </summary>
        private List<string> lvMsOfficeWordExtensions;
        private List<string> lvMsOfficeExcelExtensions;
        private List<string> lvFileExtensionsSupportsDwf;
        private List<string> lvVisualizationFileExtensions;
        private List<string> lvEplanExtensions;

        #region CONSTRUCTORS
        /// <summary>
        /// Only hands the core to the base class, which exposes it as VPCCore; the extension lists
        /// are filled lazily on first use, not here.
        /// </summary>
        public FileLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Looks for the help document in a Doc subfolder next to the executing assembly. A current
        /// culture whose name starts with "cs" selects a separate document; every other culture
        /// uses the file name stored in the resources.
        /// </summary>
        public static void OpenHelpFile ()
        {
            // When the assembly location yields no directory, the method returns quietly without
            // opening anything or showing a message.
            var path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!string.IsNullOrWhiteSpace (path))
            {
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                var fileName = Path.Combine (path, "Doc", culture.Name.StartsWith ("cs") ? "Vault Publisher 2G (cz).pdf" : Properties.Resources.FileNameHelpFile);
                try
                {
                    // Errors from Process.Start, such as a missing document or no program
                    // registered for it, are caught and shown in an error box with the full path,
                    // so the caller never sees an exception.
                    Process.Start (fileName);
                }
                catch (Exception ex)
                {
                    Messages.ShowErrorMessageBox (string.Format ("Error opening file '{0}'.\r\n{1}", fileName, ex.Message));
                }
            }
        }

        /// <summary>
        /// Opens the online help address in the system's default handler and, like OpenHelpFile,
        /// reports any failure in a message box instead of throwing.
        /// </summary>
        public static void OpenHelpLink()
        {
            var uri = "https://help.publisher-docs.example/p4v";
            // UseShellExecute is set so the address is handed to the shell rather than treated as
            // the path of an executable to run.
            var psi = new ProcessStartInfo
            {
                FileName = uri,
                UseShellExecute = true
            };
            try
            {
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format("Error opening link '{0}'.\r\n{1}", uri, ex.Message));
            }
        }


        /// <summary>
        /// Opens a local file through Process.Start; any failure is shown only as a message box
        /// with the exception text and is not passed on to the caller.
        /// </summary>
        public void OpenFile (string fileName)
        {
            try
            {
                Process.Start (fileName);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox (ex.Message);
            }
        }

        /// <summary>
        /// Blank names and files that do not exist return false at once. For an existing file the
        /// user can be asked whether to delete it, and the method then returns true in either case,
        /// so the result tells that the file was there when checked.
        /// </summary>
        public static bool IsExistingFileInLocalDirectory(string fullFileName, bool question = false)
        {
            bool retval = false;
            // dr starts as None, so when question is false no dialog is shown and the delete
            // branch below cannot run; the call is then a plain existence check.
            DialogResult dr = DialogResult.None;
            try
            {

                if (string.IsNullOrWhiteSpace(fullFileName))
                {
                    return retval;
                }

                if (!System.IO.File.Exists(fullFileName))
                {
                    return retval;
                }

                if (question)
                {
                    dr = Messages.ShowQuestionMessageBox(string.Format(Properties.Resources.FileAlreadyExistsDoYouWantToDeleteIt, fullFileName));
                }

                if (dr == DialogResult.Yes)
                {
                    System.IO.File.Delete(fullFileName);
                }

                retval = true;

                return retval;

            }
            catch (Exception ex)
            {
                // Failures from the question box or from File.Delete are rethrown as a plain
                // Exception with the can-not-delete text, the file name when one was given, and
                // the inner message.
                string errorInfo = Properties.Resources.CanNotDeleteFileStatic;
                if (!string.IsNullOrWhiteSpace(fullFileName))
                {
                    errorInfo += $" '{fullFileName}'";
                }

                errorInfo += $". {ex.Message}";
                throw new Exception(errorInfo);
            }
        }
        /// <summary>
        /// Drops the last extension of entityName and appends .zip under rootPath; e.g. rootPath
        /// C:\out and entityName part.ipt give C:\out\part.zip, and a name with several dots such
        /// as a.b.idw keeps everything before the last dot, giving a.b.zip.
        /// </summary>
        public static string GetZipFileNameByEntityName(string rootPath, string entityName)
        {
            var zipFileName = string.Format("{0}.zip", Path.GetFileNameWithoutExtension(entityName));
            return Path.Combine (rootPath, zipFileName);
        }
        /// <summary>
        /// Makes the target's local folder available through FolderLibrary.LocalFolderAvailable
        /// before copying, then copies with overwrite enabled, so an existing target file is
        /// replaced.
        /// </summary>
        public void CopyFileToTargetDirectory(string sourceFullFileName, string targetFullFileName)
        {
            try
            {
                FolderLibrary.LocalFolderAvailable(targetFullFileName, true);
                // The paths are compared case-insensitively, so C:\A\x.pdf and c:\a\X.PDF count as
                // the same file and raise the same-path error instead of a copy onto itself.
                if (!sourceFullFileName.Equals(targetFullFileName, StringComparison.OrdinalIgnoreCase))
                {
                    System.IO.File.Copy(sourceFullFileName, targetFullFileName, true);
                }
                else
                {
                    throw new Exception(string.Format(Properties.Resources.TheSourceAndTheTargetPathsAreTheSame, sourceFullFileName, targetFullFileName));
                }
            }
            catch (Exception ex)
            {
                // The same-path exception is thrown inside the try, so it is caught here as well;
                // every failure reaches the caller wrapped in the copy-error text with both paths
                // and the inner message.
                throw new Exception (string.Format (Properties.Resources.ErrorWhileCopyingAFileFromTo, sourceFullFileName, targetFullFileName, ex.Message));
            }
        }




        #endregion

        #region METHODS FOR GETTING FILES ENTITY

        /// <summary>
        /// Resolves a batch of ids in one service call. Iteration ids go to GetFilesByIds; master
        /// ids go to GetLatestFilesByMasterIds, which answers with the latest iteration of each
        /// master. A null list throws, while an empty list returns an empty result without
        /// contacting the service.
        /// </summary>
        internal List<EntityItem> GetFileEntityByEntityIds(IEnumerable<long> entityIds, FileIdTypes fileIdType = FileIdTypes.IterationId)
        {
            var retval = new List<EntityItem>();
            try
            {
                if (VPCCore == null)
                {
                    throw new ArgumentNullException (Properties.Resources.ObjectVaultPublisherConfigurationCoreIsNull);
                }
                if (entityIds == null)
                {
                    throw new ArgumentNullException (Properties.Resources.ListOfEntitiesIdsisNull);
                }
                if (entityIds.Any ())
                {
                    Autodesk.Connectivity.WebServices.File[] vaultFiles = null;

                    // Only the two listed id types load files; any other value leaves vaultFiles
                    // null, which the check below turns into an error.
                    switch (fileIdType)
                    {
                        case FileIdTypes.IterationId:
                            vaultFiles = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByIds(entityIds.ToArray());
                            break;
                        case FileIdTypes.MasterId:
                            vaultFiles = VPCCore.Connection.WebServiceManager.DocumentService.GetLatestFilesByMasterIds(entityIds.ToArray());
                            break;
                    }
                    if (vaultFiles == null)
                    {
                        throw new Exception (Properties.Resources.ItIsNotPossibleToGetTheVaultFilesByTheListOfIterationIds);
                    }
                   
                    // Each file is wrapped in a FileIteration and kept only if no earlier item has
                    // the same iteration id, so an id listed twice, or two master ids that resolve
                    // to one iteration, give one EntityItem. Order follows the array returned by
                    // the service.
                    vaultFiles.ToList ().ForEach (f =>
                     {
                         IEntity vdfEntity = new FileIteration (VPCCore.Connection, f);
                         if (!retval.Exists (e => e.VdfEntity.EntityIterationId.Equals (vdfEntity.EntityIterationId)))
                         {
                             retval.Add (new EntityItem (vdfEntity, null));
                         }
                     });


                }
                return retval;
            }
            catch (Exception ex)
            {
                // The wrapped message includes the description of the id type in use, so a caller
                // can tell whether iteration ids or master ids were being resolved when it failed.
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingFileEntitiesByListOfFiles, GetType().Name,
                                                                                                           MethodBase.GetCurrentMethod().Name,
                                                                                                           fileIdType.GetDescription(),
                                                                                                           ex.Message));
            }
        }
   
        /// <summary>
        /// Single-id form of GetFileEntityByEntityIds. For a master id it takes the last file that
        /// GetFilesByMasterId returns for that master; for an iteration id it loads exactly that
        /// iteration.
        /// </summary>
        internal EntityItem GetFileEntityByEntityId(long entityId,FileIdTypes fileIdType = FileIdTypes.IterationId)
        {
            EntityItem retval = null;

            try
            {
                if (VPCCore == null)
                {
                    throw new Exception (Properties.Resources.ObjectVaultPublisherConfigurationCoreIsNull);
                }

                // Only negative ids are refused here; zero passes this check and is sent on to the
                // service.
                if (entityId < 0)
                {
                    throw new Exception (Properties.Resources.EntityIdIsNotValidItMustBeGreaterThan);
                }

                File vaultFile = null;

                switch (fileIdType)
                {
                    case FileIdTypes.IterationId:
                        vaultFile= VPCCore.Connection.WebServiceManager.DocumentService.GetFileById(entityId);
						break;
                    case FileIdTypes.MasterId:
                        vaultFile = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByMasterId(entityId).LastOrDefault();
                        break;
                }

                if (vaultFile == null)
                {
                    throw new Exception(string.Format(Properties.Resources.ItIsNotPossibleToGetTheVaultFileFromTheIterationId,
                                                                                                          entityId));
                }

                var vaultEntity = new FileIteration(VPCCore.Connection, vaultFile);

                if (vaultEntity == null)
                {
                    throw new Exception(string.Format(Properties.Resources.ItIsNotPossibleToGetTheVdfEntitleFromTheIterationId,
                                                                                                          entityId));
                }

                retval = new EntityItem(vaultEntity,null);
                // The found entity is logged at Verbose level before it is returned.
                VPCCore.VPLogger.Log(string.Format($"{Properties.Resources.Getting} {retval.EntityInfo}."), TraceLevel.Verbose);

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingFileEntityByFile, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                                                       fileIdType.GetDescription(),
                                                                                       entityId,
                                                                                       ex.Message));
            }
        }
        /// <summary>
        /// Picks how to look for an already published file from the configured attachment type.
        /// Files that are not attached, or only hidden, are found by their full Vault path; all
        /// attachment kinds are found among the attachments of the source entity. Returns null when
        /// publishing into Vault is not configured or nothing matches.
        /// </summary>
        public EntityItem GetPublishedEntityItemByConfig(PublishingRequest pr, string vaultFullFileName)
        {
            try
            {
                EntityItem retval = null;
                if (pr.PublishingSettingConfig.PublishingIntoVaultConfig == null)
                {
                    return retval;
                }

                switch (pr.PublishingSettingConfig.PublishingIntoVaultConfig.PublishToVaultFileAttachmentsType)
                {
                    case PublishToVaultFilesAttachmentsTypes.DoNotAttached:
                    case PublishToVaultFilesAttachmentsTypes.HiddenFile:
                        retval = GetPublishedEntityItemByFullFileName(vaultFullFileName);
                        break;
                    case PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment:
                    case PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment:
                    case PublishToVaultFilesAttachmentsTypes.StandardAttachment:
                    case PublishToVaultFilesAttachmentsTypes.HiddenAttachment:
                        retval = GetPublishedEntityItemBySourceEntityAttachment(pr, vaultFullFileName);
                        break;
                    // An enum value not listed above throws here, and that exception is wrapped by
                    // the catch below together with the publishing configuration.
                    default:
                        throw new ArgumentOutOfRangeException (string.Format(Properties.Resources.TypeOfFileAttachmentIsNotSupported,
                                                                             pr.SourceEntityItem));
                } return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingFileEntityByConfiguration, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                                                       pr.PublishingSettingConfig,
                                                                                       ex.Message));
            }
        }

        /// <summary>
        /// Looks for the published file among the latest attachment associations of the source
        /// entity's master id. Hidden attachments are searched only for the hidden attachment
        /// types, using the same flag that the upload path uses, so lookup and upload agree on
        /// visibility.
        /// </summary>
        private EntityItem GetPublishedEntityItemBySourceEntityAttachment(PublishingRequest pr, string vaultFullFileName)
        {
            try
            {
                EntityItem retval = null;
                if (pr.PublishingSettingConfig.PublishingIntoVaultConfig == null)
                {
                    return retval;
                }
                string fileName = Path.GetFileName(vaultFullFileName);
                bool showHiddenFiles = GetHiddenFlagByFileAttachmentsType(pr.PublishingSettingConfig.PublishingIntoVaultConfig.PublishToVaultFileAttachmentsType);
                Autodesk.Connectivity.WebServices.FileAssocArray[] fileAssocs = VPCCore.Connection.WebServiceManager.DocumentService.GetLatestFileAssociationsByMasterIds(new long[] { pr.SourceEntityItem.VdfEntity.EntityMasterId },
                                                                                                                                                                         Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.Dependency,
                                                                                                                                                                         false,
                                                                                                                                                                         Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.Attachment,
                                                                                                                                                                         true,
                                                                                                                                                                         false,
                                                                                                                                                                         showHiddenFiles,
                                                                                                                                                                         false);
                // One master id was sent, so only the first association array is read.
                if (fileAssocs?[0].FileAssocs != null)
                {
                    foreach (Autodesk.Connectivity.WebServices.FileAssoc fileAssoc in fileAssocs[0].FileAssocs)
                    {
                        // Names are compared without folder and ignoring case, and the loop does
                        // not stop at a hit, so when several attachments share the name the last
                        // one in the list is returned.
                        if (fileAssoc.CldFile.Name.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            retval = GetFileEntityByEntityId(fileAssoc.CldFile.Id, FileIdTypes.IterationId);
                        }
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingAssociationsToSourceFile, GetType().Name,
                                                                                     MethodBase.GetCurrentMethod().Name,
                                                                                     pr.SourceEntityItem,
                                                                                     ex.Message));
            }
        }
        /// <summary>
        /// Collects latest files from the source file's own Vault folder whose names contain a
        /// prefix of the source name and whose extension equals the given one. E.g. source
        /// plan_01.zw1 with separator '_' and extension .pdf gives prefix plan, and plan_01.pdf,
        /// plan_02.pdf and myplan.pdf all match because the test is a case-insensitive substring
        /// search.
        /// </summary>
        public List<EntityItem> GetEplanFileEntitySourceEntityAndExtension(EntityItem sourceFileEntity,string extension,char separator)
        {
            try
            {
                var retval = new List<EntityItem> ();

                var folder = (Folder)VPCCore.FolderServices.GetFolderEntityItemByFileEntity(sourceFileEntity.VdfEntity).VdfEntity;
                var fileName = Path.GetFileNameWithoutExtension (sourceFileEntity.Name);
                // Only the text before the first separator is kept; if the separator does not
                // occur, the whole name without extension is used as the search text.
                var iCompare = fileName.IndexOf(separator);
                if (iCompare > -1)
                {
                    fileName = fileName.Substring (0,iCompare);
                }

                // The folder comes from the folder service for the source entity, so files are
                // searched only in that one folder, not in its subfolders.
                var folderFiles = VPCCore.Connection.WebServiceManager.DocumentService.GetLatestFilesByFolderId
                    (folder.Id, false);

                if (folderFiles == null)
                {
                    throw new Exception(string.Format(Properties.Resources.ThereIsNoFileInFolder, folder.FullName));
                }

                foreach (var folderFile in folderFiles)
                {
                    // extension must include the leading dot, since it is compared with
                    // Path.GetExtension ignoring case; pass .pdf, not pdf.
                    if (folderFile.Name.ToLower().Contains(fileName.ToLower()))
                        if (Path.GetExtension(folderFile.Name).Equals(extension, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var entityFile = new FileIteration(VPCCore.Connection,folderFile);
                        retval.Add(new EntityItem(entityFile, null));
                    }
                }

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingFileEntityByFileName, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                                                       sourceFileEntity,
                    ex.Message));
            }
        }
        /// <summary>
        /// GetLatestFilePathsByNames accepts only bare names, so the name is looked up first and
        /// then each returned path is compared, ignoring case, with the full Vault path. The full
        /// path therefore has to use Vault's forward-slash form. Returns null when nothing matches.
        /// </summary>
        public EntityItem GetPublishedEntityItemByFullFileName(string vaultFullFileName)
        {
            try
            {
                EntityItem retval = null;
                string fileName = Path.GetFileName(vaultFullFileName);

                var filePaths = VPCCore.Connection.WebServiceManager.DocumentService.GetLatestFilePathsByNames(new string[] { fileName });
                if (filePaths == null)
                {
                    return retval;
                }
                foreach (var fileAssoc in filePaths)
                {
                    // FilePaths can be null for a name with no hits; the comparison with a null
                    // length is then false and the entry is skipped without an exception.
                    for (int i = 0; i < fileAssoc.FilePaths?.Length; i++)
                    {
                        if (fileAssoc.FilePaths[i].Path.Equals(vaultFullFileName, StringComparison.OrdinalIgnoreCase))
                        {
                            // A later match overwrites an earlier one, and each match costs a
                            // separate GetFileEntityByEntityId call.
                            retval = GetFileEntityByEntityId(fileAssoc.FilePaths[i].File.Id, FileIdTypes.IterationId);
                        }
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingFileEntityByPath, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                                                       vaultFullFileName,
                                                                                       ex.Message));
            }
        }

        /// <summary>
        /// Batch form of the path lookup: one name query covers all files, paths are matched
        /// against the given full names, and the collected iteration ids are resolved in a single
        /// GetFileEntityByEntityIds call, which also drops duplicate iterations. Null or empty
        /// input returns an empty list.
        /// </summary>
        public List<EntityItem> GetPublishedEntityItemsByFullFileNames(List<string> fullFileNames)
        {
            try
            {
                var retval = new List<EntityItem>();

                if (fullFileNames != null && fullFileNames.Any ())
                {
                    var vaultFileNames = new List<string> ();
                    // Names are taken from the full names with Path.GetFileName, so several full
                    // paths that share a file name cause only one name in the query result but can
                    // each be matched below.
                    fullFileNames.ForEach (n => vaultFileNames.Add (Path.GetFileName (n)));
                    var filePaths = VPCCore.Connection.WebServiceManager.DocumentService.GetLatestFilePathsByNames(vaultFileNames.ToArray ());
                    if (filePaths == null)
                    {
                        return retval;
                    }

                    var iterationIds = new List<long> ();
                    foreach (var fileAssoc in filePaths)
                    {
                        for (int i = 0; i < fileAssoc.FilePaths?.Length; i++)
                        {
                            // List.Contains compares strings exactly, so the full names must match
                            // the Vault paths in case and slash form for a file to be picked.
                            if (fullFileNames.Contains ( fileAssoc.FilePaths[i].Path))
                            {
                                iterationIds.Add (fileAssoc.FilePaths[i].File.Id);
                            }
                        }
                    }
                    retval = GetFileEntityByEntityIds (iterationIds);
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1} Eroor obtaining files by path.\r\n{2}", GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                                                       ex.Message));
            }
        }

        /// <summary>
        /// Searches the Latest history of the source iteration for versions that have the same
        /// revision label and the same lifecycle state as the source, both ignoring case, and
        /// returns the one with the highest version number. E.g. if versions 3, 5 and 7 match,
        /// version 7 is returned; with no match, or a null service result, the source item itself
        /// is returned.
        /// </summary>
        internal EntityItem GetLastFileEntityRevision(EntityItem sourceEntity)
        {
            try
            {
                var retval = sourceEntity;

                VPCCore.VPLogger.Log(string.Format($"Trying to get the latest version of file '{sourceEntity.EntityInfo}'..."), TraceLevel.Verbose);
                // Only one iteration id is sent, so only the first array element is examined.
                var vaultFileArrays = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByHistoryType(new long[] { sourceEntity.VdfEntity.EntityIterationId }, Autodesk.Connectivity.WebServices.FileHistoryTypeOptions.Latest);
                if (vaultFileArrays != null)
                {
                    var retFile = vaultFileArrays[0].Files.Where (f => f.FileRev.Label.Equals (sourceEntity.RevisionIndex, StringComparison.InvariantCultureIgnoreCase) &&
                                                                       f.FileLfCyc.LfCycStateName.Equals (sourceEntity.StateName, StringComparison.InvariantCultureIgnoreCase)).OrderByDescending (o => o.VerNum).ToList ().FirstOrDefault ();
                    // If no version matches, retFile is null and the source entity is kept.
                    if (retFile != null)
                    {
                        retval = new EntityItem (new FileIteration (VPCCore.Connection, retFile), null);
                    }
                }
                // The chosen version is logged at Verbose level, whether it is a newer version or
                // the unchanged source.
                VPCCore.VPLogger.Log (string.Format ($"The last version file for publication is '{retval.EntityInfo}'."), TraceLevel.Verbose);
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingLastVersionFileInRevision, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                               sourceEntity, sourceEntity.RevisionIndex,
                                                                                       ex.Message));
            }
        }
        /// <summary>
        /// Returns every version from the All history of the source iteration, newest first by
        /// VerNum, each wrapped in a new EntityItem; a null service result gives an empty list.
        /// Failures reuse the last-version error text with the revision label.
        /// </summary>
        internal List<EntityItem> GetFileHistory(EntityItem sourceEntity)
        {
            try
            {
                var retval = new List<EntityItem> ();
                var vaultFileArrays = VPCCore.Connection.WebServiceManager.DocumentService.GetFilesByHistoryType(new long[] { sourceEntity.VdfEntity.EntityIterationId }, Autodesk.Connectivity.WebServices.FileHistoryTypeOptions.All);
                if (vaultFileArrays != null)
                {
                    var retFiles = vaultFileArrays[0].Files.OrderByDescending (o => o.VerNum).ToList ();
                    foreach (var retFile in retFiles)
                    {
                        var vdfEntity = new FileIteration(VPCCore.Connection, retFile);
                        EntityItem item = new EntityItem(vdfEntity, null);
                        retval.Add(item);
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorObtainingLastVersionFileInRevision, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                               sourceEntity, sourceEntity.RevisionIndex,
                                                                                       ex.Message));
            }
        }


        /// <summary>
        /// Finds the visualization file attached to a source file. File types not in the
        /// DWF-capable list return null without any service call. In the job processor the lookup
        /// is retried when nothing is found; in any other host it is done once.
        /// </summary>
        internal EntityItem GetVisualization(EntityItem sourceEntity)
        {
            EntityItem retval = null;

            try
            {
                VPCCore.VPLogger.Log($"Obtaining a visualization file for entity '{sourceEntity.EntityInfo}'.", TraceLevel.Verbose);

                if (!IsDocumentSupportedDwf(sourceEntity.VdfEntity)) return retval;
               

                if(VPCCore.InitializationApplication == InitializationApplications.JobProcessor)
                {
                    var actCount = 0;
                    var msWait = 3200;
                    // actCount counts misses: attempts run with actCount 0, 1 and 2, each miss
                    // sleeps 3200 ms, so after three misses the loop ends with retval still null
                    // after about 9.6 seconds of waiting in total.
                    while ((retval == null) && (actCount < 3))
                    {
                        retval = GetVisualizationByVdfEntity(sourceEntity);

                        if(retval == null)
                        {  
                            VPCCore.VPLogger.Log($"Visualization file not found, trying again...", TraceLevel.Verbose);
                            System.Threading.Thread.Sleep(msWait);
                            actCount +=1;
                        }
                    }
                }
                else
                {
                    retval = GetVisualizationByVdfEntity(sourceEntity);
                }

                // The outcome is logged at Verbose level either way, naming the source entity and,
                // if found, the visualization file.
                VPCCore.VPLogger.Log((retval == null) ? $"Visualization file not found for entity '{sourceEntity.Name}'." 
                                                            : $"Obtaining a visualization file is '{retval.EntityInfo}' for entity '{sourceEntity.Name}'.", TraceLevel.Verbose);

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception (string.Format(Properties.Resources.VisualizationFileCouldNotBeObtainedForEntity, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                               sourceEntity,
                                                                                       ex.Message));
            }
        }

        /// <summary>
        /// Gathers the direct children and attachments of the entity, hidden ones included and
        /// without recursion, and returns the last of them whose extension is in the visualization
        /// list, or null when none is.
        /// </summary>
        private EntityItem GetVisualizationByVdfEntity(EntityItem sourceEntity)
        {
            EntityItem retval = null;

            var entities = GetFileAssociationsByVdfEntity(sourceEntity.VdfEntity, false, true, true, true, false, false, false, false, false);
            if (entities != null)
            {
                entities.ForEach (ei =>
                {
                    if (IsVisualizationFile (ei.VdfEntity))
                    {
                        retval = ei;
                    }
                });
            }

            return retval;
        }

        #endregion

        #region DOWNLOAD ENTITY

        /// <summary>
        /// Downloads the entity together with its children, gathered recursively and including
        /// library contents but not attachments, into the root temp folder, each under its own
        /// entity name, and clears the read-only flag on every local copy. releaseBiased is passed
        /// on to the relationship gathering.
        /// </summary>
        public void DownloadAllAssociationFiles(EntityItem ei, bool releaseBiased = false)
        {
            List<EntityItem> entities = new List<EntityItem>();
            try
            {

                if (ei == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForDownloadIsNull);
                }
                entities.Add(ei);
                entities.AddRange(GetFileAssociationsByVdfEntity(ei.VdfEntity, false, true, false, false, false, true, false, true, releaseBiased));

                // The entity itself was added first, so the list always has at least one item and
                // the entity is downloaded before its children.
                if (entities.Any ())
                {
                    foreach (EntityItem eni in entities)
                    {
                        // All files go into one flat temp folder; DownloadFileEntity uses only the
                        // folder part of this path for the download target.
                        string fn = Path.Combine(FolderLibrary.GetRootTempFolder, eni.VdfEntity.EntityName);
                        DownloadFileEntity(eni, fn);
                        FileInfo fileInfo = new FileInfo(fn);
                        fileInfo.IsReadOnly = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error text names the class and method, adds the entity when one was given,
                // and ends with the inner message.
                string errorInfo = string.Format (Properties.Resources.DownloadFileError, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (ei != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, ei);
                }
                errorInfo += string.Format(". {0}", ex.Message);
                throw new Exception(errorInfo);
            }
        }
        /// <summary>
        /// Downloads one file iteration with AcquireFiles into the directory part of fullFileName
        /// and returns the local path that Vault reports for it; the file name part of fullFileName
        /// plays no role in the download. Returns an empty string when no result comes back, and
        /// throws for a null item, blank path or a non-file entity.
        /// </summary>
        public string DownloadFileEntity(EntityItem ei, string fullFileName)
        {
            try
            {
                string retval = string.Empty;

                if (ei == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForDownloadIsNull);
                }

                if (string.IsNullOrWhiteSpace(fullFileName))
                {
                    throw new ArgumentException (string.Format ( Properties.Resources.PathForDownloadOfEntityIsNullorEmpty, ei));
                }

                var fileEntity = ei.VdfEntity as FileIteration;
                if (fileEntity == null)
                {
                    throw new ArgumentException (string.Format (Properties.Resources.EntityIsNotFile, ei));
                }



                var settings = new AcquireFilesSettings(VPCCore.Connection, true);
                settings.LocalPath = new Autodesk.DataManagement.Client.Framework.Currency.FolderPathAbsolute(Path.GetDirectoryName(fullFileName));
                settings.AddFileToAcquire(fileEntity, AcquireFilesSettings.AcquisitionOption.Download);
                // An existing local copy is overwritten only if it is writable, and any
                // remote-site status is cleared before download.
                settings.OptionsResolution.SyncWithRemoteSiteSetting = AcquireFilesSettings.SyncWithRemoteSite.ClearRemoteStatus;
                settings.OptionsResolution.OverwriteOption = AcquireFilesSettings.AcquireFileResolutionOptions.OverwriteOptions.OverwriteWritableExistingFile;
                // Logged at Verbose level before the download starts, so a failed acquisition
                // still leaves the intended path in the log.
                VPCCore.VPLogger.Log(string.Format (Properties.Resources.DownloadFileToPath, ei, fullFileName), TraceLevel.Verbose);

                AcquireFilesResults downloadResult = VPCCore.Connection.FileManager.AcquireFiles(settings);
                if ((downloadResult != null ? downloadResult.FileResults.First() : null) != null)
                {
                    retval = downloadResult.FileResults.First().LocalPath.FullPath;
                    // The downloaded copy's attributes are reset to Normal so it is writable for
                    // later overwrites, edits or deletion.
                    System.IO.File.SetAttributes(retval, FileAttributes.Normal);
                }

                return retval;
            }
            catch (Exception ex)
            {
                // The error text adds the entity and the target path when they are present, so a
                // failure can be traced to both.
                string errorInfo = string.Format (Properties.Resources.DownloadFileError, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (ei != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, ei);
                }
                if (!string.IsNullOrWhiteSpace(fullFileName))
                {
                    errorInfo += string.Format (Properties.Resources.ToPath, fullFileName);
                }
                errorInfo += string.Format(". {0}", ex.Message);
                throw new Exception(errorInfo);
            }
        }
        #endregion

        #region UPLOAD ENTITY
        /// <summary>
        /// Publishes a local file into the Vault folder given by the directory of
        /// targetFullFileName, under publishingFileName, with a check-in comment that records the
        /// source file's name, version, revision label, iteration id and master id. The attachment
        /// type decides classification and hidden flag; properties can then be copied from the
        /// source to the result.
        /// </summary>
        public EntityItem UploadFileEntity(EntityItem sourceEntity, string sourceFullFileName, string targetFullFileName, string publishingFileName, PublishToVaultFilesAttachmentsTypes publishToVaultFileAttachmentsType, bool copyProperties)
        {
            EntityItem retval = null;
            try
            {
                if (sourceEntity == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForDownloadIsNull);
                }

                if (string.IsNullOrWhiteSpace(sourceFullFileName))
                {
                    throw new ArgumentException (Properties.Resources.SourceFullFileNameForUploadIntoTheVaultIsNullOrEmplty);
                }

                if (string.IsNullOrWhiteSpace(publishingFileName))
                {
                    throw new ArgumentException (Properties.Resources.PublishingFullFileNameForUploadIntoTheVaultIsNullOrEmplty);
                }

                // The explicit conversion of the FileIteration to the web-service File gives the
                // fields used in the comment below, such as VerNum, FileRev and MasterId.
                File vaultEntity = (File)(sourceEntity.VdfEntity as FileIteration);
                if (vaultEntity == null)
                {
                    throw new ArgumentException (string.Format (Properties.Resources.EntityIsNotFile, sourceEntity));
                }

                string comment = string.Format("The file was created by '{0}' from the original file: [{1}], Version: [{2}], Revision: [{3}], Iteration ID: [{4}], Master ID [{5}].", 
                                                        PublisherConfigurationCore.AppNameStatic,
                                  vaultEntity.Name,
                                  vaultEntity.VerNum,
                                  vaultEntity.FileRev.Label,
                                  vaultEntity.Id,
                                  vaultEntity.MasterId);

                // Local backslashes become forward slashes to form the Vault folder path that
                // GetFolderByPath expects.
                string fullPath = Path.GetDirectoryName(targetFullFileName)?.Replace("\\", "/");
                var folder = VPCCore.Connection.WebServiceManager.DocumentService.GetFolderByPath(fullPath);

                // Only the two check-in-as-visualization types give DesignVisualization; the
                // hidden flag is true for the three hidden types, so e.g. HiddenAttachment uploads
                // a hidden file with classification None.
                FileClassification fileType = GetFileClassificationByFileAttachmentsType(publishToVaultFileAttachmentsType);
                bool hidden = GetHiddenFlagByFileAttachmentsType (publishToVaultFileAttachmentsType);

                retval = FileUploadedIntoAdmsFolder (sourceFullFileName, publishingFileName, folder.Id,fileType,hidden, comment);
                if (copyProperties)
                {
                    // CopyProperties returns the entity to use afterwards, so retval is replaced
                    // by its result rather than kept.
                    retval = VPCCore.VaultPropertiesServices.CopyProperties(sourceEntity, retval);
                }
                   return retval;
            }
            catch (Exception ex)
            {
                // Only the message of the inner exception is passed on in a new Exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Adds published files as attachments of the source by checking the source out and
        /// checking it back in with a complete association list: its existing attachments plus one
        /// new attachment for each published file. With no published files nothing is checked out
        /// and the source entity is returned in a new EntityItem.
        /// </summary>
        public EntityItem SetFilesAsStandardFileAttachment(EntityItem sourceEntity,List<PublishFile> publishingFiles)
        {

            string comment = string.Empty;
            try
            {

                if (sourceEntity == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForDownloadIsNull);
                }

                FileIteration vaultEntity = sourceEntity.VdfEntity as FileIteration;
                if (vaultEntity == null)
                {
                    throw new ArgumentException (string.Format (Properties.Resources.EntityIsNotFile, sourceEntity));
                }

               if (publishingFiles != null && publishingFiles.Any ())
                {
                    // The check-in comment lists the names of the added attachments.
                    comment = GetAddAttachmentComent (publishingFiles);

                    VPCCore.VPLogger.Log ($"Check out '{vaultEntity}' file.", TraceLevel.Verbose);
                    //Checkout of source file
                    var AcquireSettings = new AcquireFilesSettings(VPCCore.Connection, false);
                    AcquireSettings.DefaultAcquisitionOption = AcquireFilesSettings.AcquisitionOption.Checkout;
                    AcquireSettings.AddFileToAcquire(vaultEntity, AcquireFilesSettings.AcquisitionOption.Checkout);
                    var res = VPCCore.Connection.FileManager.AcquireFiles(AcquireSettings);
                    // The checkout produces a new iteration, and it is that iteration which is
                    // passed to CheckinFile with its current name, classification and hidden flag
                    // and no content stream, so only the associations and the comment change.
                    vaultEntity = res.FileResults.FirstOrDefault().NewFileIteration;

                    //Get association list for new attachment
                    var fileAssociationParams = GetFileAssociationParameters(sourceEntity, publishingFiles);

                    //Check in file with new attachment
                    vaultEntity = VPCCore.Connection.FileManager.CheckinFile(vaultEntity, comment, false, DateTime.Now, fileAssociationParams.ToArray(), null, true, vaultEntity.EntityName, vaultEntity.FileClassification, vaultEntity.IsHidden, (Stream)null);
                }
                return new EntityItem(vaultEntity,null);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Joins the published file names with " | " and picks "file" or "files" from the count;
        /// e.g. a.pdf and b.dxf give "...published files: a.pdf | b.dxf ". Null or empty input
        /// gives an empty string.
        /// </summary>
        private string GetAddAttachmentComent(List<PublishFile> publishingFiles)
        {
            string retval = string.Empty;
            if (publishingFiles != null && publishingFiles.Any ())
            {
                var attachmentNames = new StringBuilder ();

                for (int i = 0; i < publishingFiles.Count; i++)
                {
                    attachmentNames.Append(publishingFiles[i].PublishedFile.Name);
                    // The separator is appended after every name except the last: with Count 3 it
                    // follows indices 0 and 1 only.
                    if(((publishingFiles.Count - 1) > i))
                    {
                        attachmentNames.Append(" | ");
                    }
                }

                retval = $"Attachments modified by '{PublisherConfigurationCore.AppNameStatic}'. Added attachment with published {((publishingFiles.Count > 1) ? "files" : "file")}: {attachmentNames.ToString()} ";
            }
            return retval;
        }

        /// <summary>
        /// Builds the association list used at check-in. Existing attachment associations of the
        /// source's SourceVdfEntity iteration are copied unless their expected Vault path equals a
        /// published file's full name, so republishing to the same path replaces that attachment
        /// instead of duplicating it. Each published file is then added as a new attachment by its
        /// iteration id.
        /// </summary>
        private List<Autodesk.Connectivity.WebServices.FileAssocParam> GetFileAssociationParameters(EntityItem sourceEntity, List<PublishFile> publishingFiles)
        {
            try
            {
                List<Autodesk.Connectivity.WebServices.FileAssocParam> retval = new List<Autodesk.Connectivity.WebServices.FileAssocParam>();

                //Write attachments to retval list
                var assocsToUploadedFile = VPCCore.Connection.WebServiceManager.DocumentService.GetFileAssociationLitesByIds(
                    new long[] { sourceEntity.SourceVdfEntity.EntityIterationId },
                    Autodesk.Connectivity.WebServices.FileAssocAlg.Actual,
                    Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.None,
                    false,
                    Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.Attachment,
                    false,
                    true,
                    false,
                    true);

                if (assocsToUploadedFile != null)
                {
                    foreach (var fileAssociation in assocsToUploadedFile)
                    {
                        // Expected Vault paths are compared ignoring case, so an existing
                        // attachment at the same path in different letter case is also dropped and
                        // replaced.
                        if (!(publishingFiles.Exists(pf => pf.FullFileName.Equals(fileAssociation.ExpectedVaultPath,StringComparison.InvariantCultureIgnoreCase)))){
                            var assocToUploadedFile = new Autodesk.Connectivity.WebServices.FileAssocParam
                            {
                                CldFileId = fileAssociation.CldFileId,
                                RefId = fileAssociation.RefId,
                                Source = fileAssociation.Source,
                                Typ = fileAssociation.Typ,
                                ExpectedVaultPath = fileAssociation.ExpectedVaultPath 
                            };

                            retval.Add(assocToUploadedFile);
                        }
                    }
                }

                //Add new associantions
                if (publishingFiles != null && publishingFiles.Any())
                {
                    foreach (var publishingFile in publishingFiles)
                    {
                        //Add new association
                        var assoc = new Autodesk.Connectivity.WebServices.FileAssocParam
                        {
                            CldFileId = publishingFile.PublishedFile.VdfEntity.EntityIterationId,
                            RefId = "",
                            Source = "",
                            Typ = Autodesk.Connectivity.WebServices.AssociationType.Attachment,
                            ExpectedVaultPath = publishingFile.FullFileName
                        };

                        // Each new association is logged at Verbose level with the published
                        // file's name.
                        VPCCore.VPLogger.Log ("Create association parameter for file '" + publishingFile.PublishedFile.Name + "' file.", TraceLevel.Verbose);
                        retval.Add(assoc);
                    }
                }
                return retval;
            }
            catch (Exception)
            {
                // A bare throw passes the original exception up with its stack trace unchanged.
                throw;
            }
        }

        /// <summary>
        /// Visualization check-in types map to DesignVisualization; every other type, including the
        /// hidden attachment kinds, maps to None.
        /// </summary>
        private FileClassification GetFileClassificationByFileAttachmentsType(PublishToVaultFilesAttachmentsTypes publishToVaultFileAttachmentsType)
        {
            FileClassification retval = Autodesk.Connectivity.WebServices.FileClassification.None;

            if ((publishToVaultFileAttachmentsType == PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment) ||
                publishToVaultFileAttachmentsType == PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment)
            {
                retval = FileClassification.DesignVisualization;
            }
            return retval;
        }
        /// <summary>
        /// True for the hidden visualization check-in, the hidden file and the hidden attachment
        /// types; used both when uploading and when searching for published files, so both sides
        /// agree on whether hidden entries count.
        /// </summary>
        public bool GetHiddenFlagByFileAttachmentsType(PublishToVaultFilesAttachmentsTypes publishToVaultFileAttachmentsType)
        {
            bool retval = false;

            if (publishToVaultFileAttachmentsType == PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment ||
               (publishToVaultFileAttachmentsType == PublishToVaultFilesAttachmentsTypes.HiddenFile) ||
                (publishToVaultFileAttachmentsType == PublishToVaultFilesAttachmentsTypes.HiddenAttachment))
            {
                retval = true;
            }

            return retval;
        }

        /// <summary>
        /// Checks that the source file exists, that the folder id is valid and that no trashed file
        /// has the same name, then looks up every folder holding that file name. A new file is
        /// added when the name is nowhere, or only in other folders while unique names are not
        /// required; when the target folder already holds it, a new version is checked in instead.
        /// phase names the current step for the error text.
        /// </summary>
        private EntityItem FileUploadedIntoAdmsFolder(string sourceFullFileName, string vaultFileName, long folderId, FileClassification fileType, bool hidden,string vaultComment = "")
        {
            EntityItem retval = null;
            bool retFile = false;            
            string phase = "init";
            try
            {

                // source file
                phase = "verify source file";
                if (!System.IO.File.Exists (sourceFullFileName))
                {
                    throw new Exception("file not found: " + sourceFullFileName);
                }
                // The source's last write time is passed to AddFile as the file's date when a new
                // file is added.
                DateTime sourceTime = System.IO.File.GetLastWriteTime(sourceFullFileName);


                // target folder
                phase= "verify target folder";
                Autodesk.Connectivity.WebServices.Folder folder = null;
                try
                {
                    // Any error from GetFolderById is replaced by a fixed message, so the service
                    // detail is not shown to the caller.
                    folder = VPCCore.Connection.WebServiceManager.DocumentService.GetFolderById(folderId);
                }
                catch (Exception)
                {
                    throw new Exception("target folder does not exist");
                }
                var folderEntity = new Folder(VPCCore.Connection, folder);


                // file does not exist in Trash Bin
                phase = "The file was found in the Trash Bin";
                // Trashed files are compared by name only, ignoring case and folder, so a trashed
                // file with that name anywhere in the vault blocks the upload.
                Autodesk.Connectivity.WebServices.File[] trashedFiles = VPCCore.Connection.WebServiceManager.DocumentService.GetTrashedFiles(true,true);
                if (trashedFiles != null 
                    && trashedFiles.Any(f => String.Equals(f.Name, vaultFileName, StringComparison.OrdinalIgnoreCase))) 
                {
                    throw new Exception ($"Please remove the file '{vaultFileName}' from the 'Trash Bin' or publish using a different file name.");
                }


                // get folders containing file
                phase = "get folders containing file";
                List<Folder> foldersContainingFileByFileName = GetFoldersContainingFileByFileName(vaultFileName);


                // folders test
                phase = "contain file in folder tests";
                // Decision table: no folder holds the name, add a new file; folders hold it but
                // not the target folder, add a new file unless the vault requires unique names,
                // which throws; the target folder holds it, retFile stays false and a new version
                // is checked in.
                if (foldersContainingFileByFileName.Count == 0)
                {
                    // OK - file not found in folders
                    retFile = true;
                }
                else if (!foldersContainingFileByFileName.Exists (f => f.EntityIterationId.Equals (folderId)))
                {
                    // file is in unknown folder
                    if (VPCCore.Connection.WebServiceManager.DocumentService.GetUniqueFileNameRequired())
                    {
                        // The message names the first folder found, even when the name exists in
                        // several folders.
                        throw new Exception($"The file '{vaultFileName}' found in another folder '{foldersContainingFileByFileName [0].FullName}' but Vault require unique file name.");
                    } // else OK - unique file name not required
                    retFile = true;
                }


                // upload
                if (retFile)
                {

                    // add file
                    phase = "upload file (Add)";
                    // The source is opened read-only and the stream is disposed once AddFile has
                    // returned.
                    Stream inputSourceFile = System.IO.File.Open (sourceFullFileName, FileMode.Open, FileAccess.Read);
                    FileIteration newFileObj = VPCCore.Connection.FileManager.AddFile (
                        folderEntity, vaultFileName, vaultComment, sourceTime, null, null, fileType, hidden, inputSourceFile);
                    inputSourceFile.Dispose ();
                    retval = new EntityItem (newFileObj, null);

                }
                else
                {

                    // checkout file
                    phase = "upload file (checkout the old version)";
                    // The existing file is located by the folder's full name plus the file name,
                    // taking the first latest file returned for that path.
                    File fileObj = VPCCore.Connection.WebServiceManager.DocumentService.FindLatestFilesByPaths (
                        new string[] { $"{folderEntity.FullName}/{vaultFileName}"}).FirstOrDefault ();
                    FileIteration fileEntity = new FileIteration (VPCCore.Connection, fileObj);
                    // A file already checked out by the current user is checked in as it is; one
                    // checked out by another user stops the upload with an error.
                    if (fileEntity.IsCheckedOut)
                    {
                        if (fileEntity.CheckedOutUserId != VPCCore.Connection.UserID)
                        {
                            throw new Exception(fileEntity.EntityName + " file checkedout by another user");
                        }
                    }
                    else
                    {

                        FileIteration tempFile = new FileIteration(VPCCore.Connection, fileObj);
                        AcquireFilesSettings settings = new AcquireFilesSettings(VPCCore.Connection, true);
                        settings.DefaultAcquisitionOption = AcquireFilesSettings.AcquisitionOption.Checkout;
                        settings.AddFileToAcquire (tempFile, AcquireFilesSettings.AcquisitionOption.Checkout);
                        AcquireFilesResults results = VPCCore.Connection.FileManager.AcquireFiles (settings);
                        // A cancelled acquisition means the checkout did not happen, so the
                        // check-in is not attempted.
                        if (results.IsCancelled)
                        {
                            throw new Exception("file cannot be checkedout");
                        }
                        // The checked-out iteration replaces fileEntity, so the check-in below
                        // works on the checked-out version.
                        fileEntity=results.FileResults.FirstOrDefault().NewFileIteration;

                        
                    
                    }
                    // checkin file
                    phase = "upload file (checkin)";
                    // The check-in uploads the local file by path and applies the name,
                    // classification and hidden flag again, with the same comment as for a new
                    // file.
                    retval = new EntityItem(VPCCore.Connection.FileManager.CheckinFile(fileEntity,
                                                                    vaultComment,
                                                                    false,
                                                                    null, null, true,
                                                                    vaultFileName,
                                                                    fileType,
                                                                    hidden,
                                                                    new Autodesk.DataManagement.Client.Framework.Currency.FilePathAbsolute(sourceFullFileName)),null);
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("{0}/{1}: Upload file error. {2}: {3}",
                        GetType().Name,
                        MethodBase.GetCurrentMethod().Name,
                        phase,
                        ex.Message
                        ));
            }
        }

        /// <summary>
        /// Searches from the root folder for files whose client file name exactly equals fileName,
        /// requests pages with the bookmark until TotalHits results have been collected, and
        /// returns the folder of each hit; a name present in two folders gives two entries.
        /// Failures are rewrapped with the folder-test error text.
        /// </summary>
        public List<Folder> GetFoldersContainingFileByFileName(string fileName)
        {
            List<Folder> retval = new List<Folder>();

            try
            {

                // The search is made on the ClientFileName system property, which holds the file
                // name as stored in the vault.
                PropertyDefinition targetProp = VPCCore.Connection.PropertyManager.GetPropertyDefinitionBySystemName("ClientFileName");
                SrchCond[] conds = new[] { new SrchCond() };
                conds[0].PropDefId = targetProp.Id;
                conds[0].PropTyp = PropertySearchType.SingleProperty;
                conds[0].SrchOper = (int)SrchOperator.IsExactly;
                conds[0].SrchTxt = fileName;

                string bookmark = string.Empty;
                SrchStatus status = null;
                var srchPaths = new List<FileFolder>();
                var folderIDs = new[] { VPCCore.Connection.WebServiceManager.DocumentService.GetFolderRoot().Id };

                // status is null before the first call, so the loop runs at least once; after that
                // it stops when srchPaths holds as many results as TotalHits, e.g. 250 hits
                // fetched in pages keep the loop going until the 250th result is added.
                while (status == null || (srchPaths.Count < status.TotalHits))
                {

                    FileFolder[] results = VPCCore.Connection.WebServiceManager.DocumentService.FindFileFoldersBySearchConditions(
                                                                        conds,
                                                                        null,
                                                                        folderIDs,
                                                                        true,
                                                                        true,
                                                                        ref bookmark,
                                                                        out status);
                    if (results != null)
                    {
                        srchPaths.AddRange(results);
                        for (int i = 0; i < results.Length; i++)
                        {
                            Folder folder = new Folder(VPCCore.Connection, results[i].Folder);
                            retval.Add(folder);
                        }
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.ErrorDuringFoldersContainingPublishingFileTests,
                GetType().Name,
                MethodBase.GetCurrentMethod().Name,
                ex.Message));
            }
        }
        #endregion

        #region METHODS FOR VISUALIZATION ATTACHMENTS

        /// <summary>
        /// Attaches every published file whose target is publishing into Vault to the publishing
        /// entity as a design visualization, using the hidden flag of the configured attachment
        /// type. Nothing happens when publishing into Vault is not configured.
        /// </summary>
        public void SetVisualizationattachments(PublishingRequest publishingRequest)
        {

            bool hidden = true;
            try
            {
                if (publishingRequest.PublishingSettingConfig.PublishingIntoVaultConfig == null)
                {
                    return;
                }
                hidden =
                    GetHiddenFlagByFileAttachmentsType(publishingRequest.PublishingSettingConfig.PublishingIntoVaultConfig.PublishToVaultFileAttachmentsType);

                if (publishingRequest == null)
                {
                    throw new ArgumentException (Properties.Resources.PublishingRequestIsNULL);
                }


                // Files are handled in turn; the first failure stops the rest and is rethrown with
                // its message only, so attachments made before it stay in place.
                publishingRequest.TargetPublishingFiles.Where (f => (f.TargetType == PublishingTargetTypes.PublishingIntoVault)).ToList ().ForEach (pf => SetVisualizationattachment (publishingRequest.PublishingEntityItem, pf.PublishedFile, hidden));

            }
            catch (Exception ex)
            {
                throw new Exception (ex.Message);
            }
        }
        /// <summary>
        /// Makes sure the visualization file has the DesignVisualization classification, checking
        /// it in again if needed, then adds it as a design visualization attachment of the source
        /// iteration and marks the source's visualization attachment status as uploaded.
        /// </summary>
        private void SetVisualizationattachment(EntityItem sourceEntity, EntityItem visualizationEntity, bool hidden)
        {
            try
            {

                if (VPCCore == null)
                {
                    throw new ArgumentNullException (Properties.Resources.ObjectVaultPublisherConfigurationCoreIsNull);
                }

                if (sourceEntity == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForDownloadIsNull);
                }

                if (visualizationEntity == null)
                {
                    throw new ArgumentException (string.Format (Properties.Resources.VisualizationEntityIsNullForSourceFile, sourceEntity));
                }

                // This step must come first: the reclassification can replace the iteration
                // through the ref parameter, and the association parameter below has to use the
                // new iteration id.
                CheckFileIsClassificationType(ref visualizationEntity, FileClassification.DesignVisualization,hidden);

                var fileAssociationParameter = GetFileAssociationParameter(sourceEntity, visualizationEntity);


                // Adding the attachment and setting the status are two separate calls; if the
                // second fails, the attachment is already added when the error is reported.
                VPCCore.Connection.WebServiceManager.DocumentService.AddDesignVisualizationFileAttachment(sourceEntity.VdfEntity.EntityIterationId, fileAssociationParameter);

                VPCCore.Connection.WebServiceManager.DocumentService.SetDesignVisualizationAttachmentStatusById (sourceEntity.VdfEntity.EntityIterationId, Autodesk.Connectivity.WebServices.DesignVisualizationAttachmentStatus.AttachmentUploaded);

            }
            catch (Exception ex)
            {
                // The error text adds the source and the visualization entity when they are not
                // null, then the inner message.
                string errorInfo = string.Format (Properties.Resources.VisualizationAssociationSettingError, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (sourceEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, sourceEntity);
                }
                if (visualizationEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.andVisualizationEntity, visualizationEntity);
                }
                errorInfo += string.Format(". {0}", ex.Message);

                throw new Exception(errorInfo);
            }
        }

        private void SetEntityAsDesignRepresentation(EntityItem sourceEntity, EntityItem visualizationEntity, bool hidden)
        {
            try
            {

                CheckFileIsClassificationType(ref visualizationEntity, Autodesk.Connectivity.WebServices.FileClassification.DesignVisualization, hidden);

                Autodesk.Connectivity.WebServices.FileAssocParam fileAssociationParameter = GetFileAssociationParameter(sourceEntity, visualizationEntity);

                VPCCore.Connection.WebServiceManager.DocumentService.AddDesignVisualizationFileAttachment(sourceEntity.VdfEntity.EntityIterationId,
                                                                                          fileAssociationParameter);

                VPCCore.Connection.WebServiceManager.DocumentService.SetDesignVisualizationAttachmentStatusById(sourceEntity.VdfEntity.EntityIterationId,
                    Autodesk.Connectivity.WebServices.DesignVisualizationAttachmentStatus.AttachmentUploaded);

            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Properties.Resources.CannotSetFileAsDesignRepresentationToSourceEntity, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                               visualizationEntity,
                                                                                       sourceEntity,
                                                                                       ex.Message));
            }
        }

        private bool IsExistAttachemet(EntityItem sourceEntity, EntityItem visualizationEntity)
        {
            bool retval = false;
            try
            {
                var targetFiles = VPCCore.Connection.WebServiceManager.DocumentService.GetFileAssociationsByIds(
                                                                        new long[] { sourceEntity.VdfEntity.EntityIterationId },
                                                                        Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.Dependency,
                                                                        false,
                                                                        Autodesk.Connectivity.WebServices.FileAssociationTypeEnum.Attachment,
                                                                        false,
                                                                        true,
                                                                        true);

                if (targetFiles != null && targetFiles[0].FileAssocs != null)
                {
                    foreach (var assocItem in targetFiles[0].FileAssocs)
                    {
                        if (assocItem.CldFile.Name.Equals( visualizationEntity.VdfEntity.EntityName,StringComparison.OrdinalIgnoreCase))
                        {
                            retval = true;
                        }
                    }
                }

                return retval;
            }
            catch (Exception ex)
            {
                string errorInfo = string.Format (Properties.Resources.ErrorFindingAssociatedFiles, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (sourceEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, sourceEntity);
                }
                errorInfo += string.Format(". {0}", ex.Message);

                throw new Exception(errorInfo);
            }
        }

        /// <summary>
        /// Returns at once when the file already has the wanted classification. Otherwise it checks
        /// the file out and in again with no content stream and no associations, keeping its name
        /// and setting the wanted classification and hidden flag, then stores the new iteration in
        /// the caller's item. The hidden flag is therefore applied only when the classification
        /// changes.
        /// </summary>
        private void CheckFileIsClassificationType(ref EntityItem visualizationEntity, FileClassification fileClassification, bool hidden)
        {
            try
            {

                var fileObject = (FileIteration)visualizationEntity.VdfEntity;

                if (fileObject.FileClassification == fileClassification)
                {
                    return;
                }


                var comment = Properties.Resources.ChangeTheFileToDesignRepresentation_;

                var settings = new AcquireFilesSettings(VPCCore.Connection, true);
                settings.AddFileToAcquire(fileObject, AcquireFilesSettings.AcquisitionOption.Checkout);
                var results = VPCCore.Connection.FileManager.AcquireFiles(settings);

                // A cancelled checkout is reported as an error, so the check-in is not attempted
                // on a file that was never checked out.
                if (results.IsCancelled)
                {
                    throw new Exception (Properties.Resources.TheFileCannotBeCheckOut);
                }

                fileObject = results.FileResults.FirstOrDefault().NewFileIteration;
                fileObject = VPCCore.Connection.FileManager.CheckinFile(fileObject, comment, false, DateTime.Now, null, null, false, fileObject.EntityName,fileClassification,hidden, (Stream)null);


                // Through the ref parameter the caller's item now refers to the new iteration, and
                // later steps use its id.
                visualizationEntity.VdfEntity = fileObject;
            }
            catch (Exception ex)
            {
                string errorInfo = string.Format (Properties.Resources.CannotSetOrChangeFileToDesignRepresentationClasification, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (visualizationEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, visualizationEntity);
                }
                errorInfo += string.Format(". {0}", ex.Message);
                throw new Exception(errorInfo);
            }
        }
   
        /// <summary>
        /// Builds an attachment association to the visualization iteration; the expected Vault path
        /// is the folder path of the source file's folder, and RefId and Source are left null.
        /// </summary>
        private Autodesk.Connectivity.WebServices.FileAssocParam GetFileAssociationParameter(EntityItem sourceEntity, EntityItem visualizationEntity)
        {


            var folderEntity = VPCCore.FolderServices.GetFolderEntityItemByFileEntity(sourceEntity.VdfEntity);

            return new Autodesk.Connectivity.WebServices.FileAssocParam
            {
                CldFileId = visualizationEntity.VdfEntity.EntityIterationId,
                RefId = null,
                Source = null,
                ExpectedVaultPath = ((Folder)folderEntity.VdfEntity).FolderPath,
                Typ = Autodesk.Connectivity.WebServices.AssociationType.Attachment
            };
        }

        /// <summary>
        /// Reloads the latest iteration by master id so the checkout state is current, and undoes
        /// the checkout only when the file is checked out. Every error is caught and only logged,
        /// so the caller is never interrupted by this step.
        /// </summary>
        public void UndoCheckoutFile(EntityItem entityItem)
        {
            try
            {
                var checkedOut = GetFileEntityByEntityId(entityItem.VdfEntity.EntityMasterId, FileIdTypes.MasterId).VdfEntity as FileIteration;
                if (checkedOut != null)
                {
                    if (checkedOut.IsCheckedOut)
                    {
                        Autodesk.Connectivity.WebServices.ByteArray fileObj;
                        // The file bytes returned by UndoCheckoutFile are not used.
                        VPCCore.Connection.WebServiceManager.DocumentService.UndoCheckoutFile(checkedOut.EntityMasterId, out fileObj);
                        VPCCore.VPLogger.Log ($"Undo check out file '{entityItem}'.", TraceLevel.Verbose);
                    }
                }
            }
            catch
            {
                VPCCore.VPLogger.Log ($"The file '{entityItem}' could not be undo checked out.", TraceLevel.Verbose);
            }
        }




        #endregion

        #region METHODS FORK KNOWING LOCAL AND VAULT FILE 
        /// <summary>
        /// A .dwg counts only when its Provider property contains the provider text given in the
        /// call, ignoring case; the same extension is also tested in IsInventorDrawing against
        /// another provider text, so the property decides between the two.
        /// </summary>
        public bool IsAutoCadDrawing(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            if (Path.GetExtension(vdfEntity.EntityName).Equals(".dwg", StringComparison.OrdinalIgnoreCase) && IsProviderVaultPropertyContainsValue(vdfEntity, "AutoCAD"))
                       {
                retval = true;
            }

            return retval;

        }
        /// <summary>
        /// Decided by the .iam extension alone, ignoring case; no Vault property is read.
        /// </summary>
        public bool IsInventorAssembly(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            if (Path.GetExtension(vdfEntity.EntityName).Equals(".iam", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }

            return retval;

        }
        /// <summary>
        /// Decided by the .ipt extension alone, ignoring case; no Vault property is read.
        /// </summary>
        public bool IsInventorPart(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            if (Path.GetExtension(vdfEntity.EntityName).Equals(".ipt", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }

            return retval;

        }
   
        /// <summary>
        /// Needs the file contents: a part file is downloaded to the root temp folder under its
        /// entity name and opened through InventorApprenticeServices, whose IsSheetmetal answer is
        /// returned. Files that are not parts return false without a download.
        /// </summary>
        internal bool IsInventorSheetMetalPart(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            if (!(IsInventorPart(vdfEntity)))
            {
                return retval;
            }

            var ia = new InventorApprenticeServices();

            string fileName = Path.Combine(FolderLibrary.GetRootTempFolder, vdfEntity.EntityName);
            DownloadFileEntity(new EntityItem(vdfEntity, null), fileName);
            ia.OpenDocument(fileName);

            retval = ia.IsSheetmetal();

            return retval;

        }

        /// <summary>
        /// An .idw file always counts; a .dwg counts only when its Provider property contains the
        /// provider text given in the call. Any other extension returns false.
        /// </summary>
        public bool IsInventorDrawing(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            var ext = Path.GetExtension(vdfEntity.EntityName);
            if (ext.Equals(".idw", StringComparison.OrdinalIgnoreCase))
            {
                retval = true;
            }
            else
            {
                if (ext.Equals(".dwg", StringComparison.OrdinalIgnoreCase) && IsProviderVaultPropertyContainsValue(vdfEntity, "Inventor"))
                           {
                    retval = true;
                }
            }

            return retval;

        }

        /// <summary>
        /// True when the extension is in either the Word or the Excel extension list.
        /// </summary>
        public bool IsMsOfficeDocument(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            if (IsMsOfficeWordDocument(vdfEntity) || IsMsOfficeExcelDocument(vdfEntity))
            {
                retval = true;
            }

            return retval;
        }
        public bool IsMsOfficeWordDocument(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }

            var ext = Path.GetExtension(vdfEntity.EntityName);
            // Path.GetExtension keeps the leading dot and the result is lowered, so .DOCX matches
            // .docx; a name without extension gives an empty string and returns false.
            if (MsOfficeWordExtensions.Contains (ext.ToLower ()))
            {
                retval = true;
            }
            return retval;
        }
        public bool IsMsOfficeExcelDocument(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }
            var ext = Path.GetExtension(vdfEntity.EntityName);
            if (MsOfficeExcelExtensions.Contains (ext.ToLower ()))
            {
                retval = true;
            }
            return retval;
        }
   
        /// <summary>
        /// Used by GetVisualization to skip file types for which no visualization is searched.
        /// </summary>
        public bool IsDocumentSupportedDwf(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }
            var ext = Path.GetExtension(vdfEntity.EntityName);
            if (FileSupportsFileExtensionsSupportsDwf.Contains (ext.ToLower ()))
            {
                retval = true;
            }
            return retval;

        }

        /// <summary>
        /// True for the .dwf and .dwfx extensions, ignoring case; used to pick the visualization
        /// among an entity's associations.
        /// </summary>
        public bool IsVisualizationFile(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }
            var ext = Path.GetExtension(vdfEntity.EntityName);
            if (VisualizationFileExtensions.Contains (ext.ToLower ()))
            {
                retval = true;
            }
            return retval;

        }

        /// <summary>
        /// The list includes .pdf and .zip, so any file with those extensions counts as well as
        /// .zw1.
        /// </summary>
        internal bool IsEplanDocument(IEntity vdfEntity)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }
            var ext = Path.GetExtension(vdfEntity.EntityName);
            if (EplanExtensions.Contains(ext.ToLower()))
            {
                retval = true;
            }
            return retval;
        }

        #endregion CheckLocalAndVaultFiles

        #region METODS FOR KNOWLEDGE AND HARVEST FILES THROUGH VAULT PROPERTIES
        
        /// <summary>
        /// Case-insensitive substring test on the text of the Provider property; a missing property
        /// definition or a null value gives false.
        /// </summary>
        private bool IsProviderVaultPropertyContainsValue(IEntity vdfEntity, string providerValue)
        {
            bool retval = false;
            if (vdfEntity == null)
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNull);
            }

            if (!(vdfEntity is FileIteration))
            {
                throw new ArgumentException(Properties.Resources.VdfEntityIsNotFile);
            }
            var providerProp = GetPropertyValueBySystemName(vdfEntity, "Provider");
            if (providerProp != null && providerProp.ToString().ToLower().Contains(providerValue.ToLower()))
            {
                retval = true;

            }
            
            return retval;

        }
        /// <summary>
        /// Resolves the definition by system name and reads the value with default settings;
        /// returns null when no definition has that name, and wraps any failure with the property
        /// name and entity name.
        /// </summary>
        private object GetPropertyValueBySystemName(IEntity vdfEntity, string propertySystemName)
        {
            object retVal = null;
            try
            {
                if (vdfEntity == null)
                {
                    throw new ArgumentException(Properties.Resources.EntityForGettingPropertyValueIsNull);
                }

                if (string.IsNullOrWhiteSpace(propertySystemName))
                {
                    throw new ArgumentException(Properties.Resources.SystemPropertyNameForGettingPropertyValueIsNullOrEmpty);
                }
                var prop = VPCCore.Connection.PropertyManager.GetPropertyDefinitionBySystemName(propertySystemName);
                if (prop != null)
                {
                    PropertyValueSettings pvs = new PropertyValueSettings();
                    retVal = VPCCore.Connection.PropertyManager.GetPropertyValue(vdfEntity, prop, pvs);
                }
                return retVal;
            }
            catch (Exception ex)
            {
                string errorInfo = string.Format (Properties.Resources.ErrorGettingPropertyValue, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (!string.IsNullOrWhiteSpace(propertySystemName))
                {
                    errorInfo += string.Format (Properties.Resources.ForProperty, propertySystemName);
                }
                if (vdfEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.AndEntity, vdfEntity.EntityName);
                }
                errorInfo += string.Format(". {0}", ex.Message);
                throw new Exception(errorInfo);
            }
        }


        #endregion

        #region CONFIGURATOR METHODS

        /// <summary>
        /// Unzips the zip files located in the path.
        /// </summary>
        /// <param name="path">The path.</param>
        public void UnzipPublishedFiles(string path)
        {
            // Only .zip files directly in path are extracted, each into path itself;
            // ExtractToDirectory throws when an entry would overwrite an existing file, which ends
            // the loop and is rethrown with the path.
            try
            {
                var inpZipFiles = Directory.GetFiles(path, "*.zip", SearchOption.TopDirectoryOnly);
                if (inpZipFiles != null && inpZipFiles.Any())
                {

                    foreach (var nextInpZip in inpZipFiles)
                    {
                        ZipFile.ExtractToDirectory(nextInpZip, path);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception (string.Format (Properties.Resources.UnzipPublishedFilesErrorInPath, GetType().Name,
                                                                                       MethodBase.GetCurrentMethod().Name,
                                                               path,
                                                                                       ex.Message));
            }
        }

        /// <summary>
        /// Gets the extensions.
        /// </summary>
        /// <param name="pmc">The Publish Module Configuration.</param>
        /// <param name="publishedEntityItem">The <see cref="EntityItem"/> published.</param>
        /// <returns>System.String.</returns>
        public string GetExtensions(Ixsato.VaultPublisherConfiguration.CentralConfig.PublishingModuleConfiguration pmc, EntityItem publishedEntityItem)
        {
            // Starts from the module's configured extension and overrides it for some module
            // types: copy-native and Eplan modules take the extension found in the published
            // item's string form, DWG modules switch to .dxf when the target version name starts
            // with DXF, and BOM modules use the text of their BOM extension.
            var fileExtensions = pmc.GetPublishingExtension;

            if (pmc.PublishModuleType.Equals (PublishModuleTypes.CopyNativeFiles) || pmc.PublishModuleType.Equals (PublishModuleTypes.Eplan))
            {
                // The extension is whatever Path.GetExtension finds at the end of the item's
                // ToString() text.
                fileExtensions = Path.GetExtension (publishedEntityItem.ToString ());
            }
            else if (pmc.PublishModuleType.Equals (PublishModuleTypes.AutoCadDwg))
            {
                if (((AutoCadDwgSpecificConfiguration)pmc.BaseSpecificConfig).TargetAutoCadDwgVersion.ToString().StartsWith("DXF"))
                {
                    fileExtensions = ".dxf";
                }
            }
            else if (pmc.PublishModuleType.Equals (PublishModuleTypes.InventorBom))
            {
                // The type test guards the cast, so a BOM module without this specific
                // configuration keeps the configured extension.
                if (pmc.BaseSpecificConfig is InventorBomSpecificConfiguration)
                {
                    var bsc = (InventorBomSpecificConfiguration)pmc.BaseSpecificConfig;
                    fileExtensions = bsc.GetBomExtension.ToString ();
                }
            }

            return fileExtensions;
        }

        #endregion

        #region METHODS FOR WORKING WITH  ASSOCIATION ENTITIES

        /// <summary>
        /// Starts with the entity's own iteration id, adds its children, then adds the parents of
        /// the entity and of all those children, and resolves the whole set in one batch. The
        /// HashSets keep each id only once. A null levels configuration means no associations, so
        /// only the entity itself is returned.
        /// </summary>
        public List<EntityItem> GetAllAssociatedEntityItemsByVdfEntity(IEntity vdfEntity, EntityAssociationsLevelsConfig associationsLevels)
          
        {

            try
            {
                if (vdfEntity == null)
                {
                    throw new ArgumentException (Properties.Resources.EntityForGettingAssociationsIsNull);
                }

                HashSet<long> itemIds = new HashSet<long> ()
                {
                    vdfEntity.EntityIterationId
                };

                HashSet<long> itemIdsVeryParent = new HashSet<long> ();

                if (associationsLevels == null)
                {
                    associationsLevels = new EntityAssociationsLevelsConfig ()
                    {
                        PerentAssociationLevel = AssociationLevels.NoAssociations,
                        ChildAssociationLevel = AssociationLevels.NoAssociations,
                    };
                }

                if (associationsLevels.ChildAssociationLevel != AssociationLevels.NoAssociations)
                {
                    // The child pass gathers children only, recursing when the child level means
                    // all levels.
                    GetFileAssociationsIdsByVdfEntity (new List<long> {vdfEntity.EntityIterationId }, false, true, false, false, false, false, false, associationsLevels.ChildAssociationLevel.AssociationsLevelsValueIsAllLevels ()).ForEach (entityIterationId =>
                    {
                        itemIds.Add (entityIterationId);
                    });


                }

                if (associationsLevels.PerentAssociationLevel != AssociationLevels.NoAssociations)
                {
                    // Parents are requested for the entity and for every child found above,
                    // recursing when the parent level means all levels.
                    GetFileAssociationsIdsByVdfEntity (itemIds, true, false, false, false, false, false, associationsLevels.PerentAssociationLevel.AssociationsLevelsValueIsAllLevels (),false).ForEach (entityIterationId =>
                    {
                        itemIdsVeryParent.Add (entityIterationId);
                    });
                }

                // Parent ids are merged only after the parent query, so that query sees just the
                // entity and its children and not its own results.
                itemIdsVeryParent.ToList ().ForEach (entityIterationId =>
                   {
                       itemIds.Add (entityIterationId);
                   });



                // Ids are iteration ids, so each resolves to exactly that version.
                return GetFileEntityByEntityIds (itemIds, FileIdTypes.IterationId);
            }
            catch (Exception ex)
            {
                string errorInfo = string.Format(Properties.Resources.GettingAssociationsError, GetType().Name, MethodBase.GetCurrentMethod().Name);
                if (vdfEntity != null)
                {
                    errorInfo += string.Format (Properties.Resources.ForEntity, vdfEntity.EntityName);
                }
                errorInfo += string.Format(". {0}", ex.Message);

                throw new Exception(errorInfo);
            }
        }

        /// <summary>
        /// Gets the file associations by VDF entity.
        /// </summary>
        /// <param name="vdfEntity">The VDF entity.</param>
        /// <param name="includeParents">if set to <c>true</c> [include parents].</param>
        /// <param name="includeChildren">if set to <c>true</c> [include children].</param>
        /// <param name="includeAttachments">if set to <c>true</c> [include attachments].</param>
        /// <param name="includeHiddenEntities">if set to <c>true</c> [include hidden entities].</param>
        /// <param name="includeRelatedDocs">if set to <c>true</c> [include related docs].</param>
        /// <param name="includeLibraryContents">if set to <c>true</c> [include library contents].</param>
        /// <param name="recurseParents">if set to <c>true</c> [recurse parents].</param>
        /// <param name="recurseChildren">if set to <c>true</c> [recurse children].</param>
        /// <param name="releaseBiased">if set to <c>true</c> [release biased].</param>
        /// <returns>List&lt;EntityItem&gt;.</returns>
        public List<EntityItem> GetFileAssociationsByVdfEntity(IEntity vdfEntity, bool includeParents, bool includeChildren,
            bool includeAttachments, bool includeHiddenEntities, bool includeRelatedDocs,
            bool includeLibraryContents,
            bool recurseParents, bool recurseChildren, bool releaseBiased)
        {

            // Reads association lites for one iteration using the given flags, collects the
            // referenced ids as described below, and resolves them in one GetFilesByIterationIds
            // call. The order of the result follows the returned dictionary, not the order of the
            // associations.
            List<EntityItem> retval = new List<EntityItem>();

            var setting = new FileRelationshipGatheringSettings
            {
                IncludeChildren = includeChildren,
                IncludeParents = includeParents,
                IncludeAttachments = includeAttachments,
                IncludeHiddenEntities = includeHiddenEntities,
                IncludeRelatedDocumentation = includeRelatedDocs,
                IncludeLibraryContents = includeLibraryContents,
                RecurseParents = recurseParents,
                RecurseChildren = recurseChildren,
                ReleaseBiased = releaseBiased
            };


            // The entity name is logged at Verbose level before the query.
            VPCCore.VPLogger.Log(string.Format(Properties.Resources.ObtainingAssociationsForEntity, vdfEntity.EntityName), TraceLevel.Verbose);
            var fals = VPCCore.Connection.FileManager.GetFileAssociationLites(new long[] { vdfEntity.EntityIterationId },
                                                                    setting).ToList();
            if (fals.Any())
            {
                List<long> fileIterationIds = new List<long>();
                   
                    foreach (var fal in fals)
                {
                    // Only the sides that were asked for are collected. Child and attachment ids
                    // come from CldFileId and parent ids from ParFileId, with duplicates removed.
                    if (includeChildren || includeAttachments)
                    if (!(fileIterationIds.Exists(f => f.Equals(fal.CldFileId))))
                    {
                        fileIterationIds.Add(fal.CldFileId);
                    }

                    if (includeParents)
                    if (!(fileIterationIds.Exists(f => f.Equals(fal.ParFileId))))
                    {
                        fileIterationIds.Add(fal.ParFileId);
                    }
                }
                if (fileIterationIds.Any())
                {
                    IDictionary<long, FileIteration> filesByIterationIds = VPCCore.Connection.FileManager.GetFilesByIterationIds(fileIterationIds);
                    if (filesByIterationIds != null && filesByIterationIds.Any())
                    {
                        foreach (var item in filesByIterationIds)
                        {
                            retval.Add(new EntityItem(item.Value, null));
                        }
                    }
                }

            }

            return retval;
        }

        /// <summary>
        /// Like GetFileAssociationsByVdfEntity but for several ids at once, returning ids only and
        /// with no releaseBiased option. Child ids are collected only when includeChildren is set
        /// and parent ids only when includeParents is set; the HashSet drops duplicates.
        /// </summary>
        public List<long> GetFileAssociationsIdsByVdfEntity(IEnumerable<long> entityIterationIds, bool includeParents, bool includeChildren,
            bool includeAttachments, bool includeHiddenEntities, bool includeRelatedDocs,
            bool includeLibraryContents,
            bool recurseParents, bool recurseChildren)
        {

            var retval = new HashSet<long>();

            var setting = new FileRelationshipGatheringSettings
            {
                IncludeChildren = includeChildren,
                IncludeParents = includeParents,
                IncludeAttachments = includeAttachments,
                IncludeHiddenEntities = includeHiddenEntities,
                IncludeRelatedDocumentation = includeRelatedDocs,
                IncludeLibraryContents = includeLibraryContents,
                RecurseParents = recurseParents,
                RecurseChildren = recurseChildren,
            };

            var fileAssocs = VPCCore.Connection.FileManager.GetFileAssociationLites(entityIterationIds,
                                                                    setting).ToList();
            if (fileAssocs.Any())
            {
            


                foreach (var fileAssoc in fileAssocs)
                {
                    if (includeChildren)
                            retval.Add(fileAssoc.CldFileId);

                    if (includeParents)
                            retval.Add(fileAssoc.ParFileId);
                }
              
            }
            return retval.ToList (); 
        }

        #endregion


        #region FOLDERS SERVICES


        /// <summary>
        /// Checkings for vault folder existence by configuration.
        /// </summary>
        /// <param name="publishToVaultTargetPathType">The type of the target path.</param>
        /// <param name="fullFileName">Full name of the target file.</param>
        /// <exception cref="ArgumentNullException">config</exception>
        public void CheckingForVaultFolderExistenceByConfig(PublishToVaultTargetPathTypes publishToVaultTargetPathType, string fullFileName)
        {
            // FolderSelection walks the folder tree segment by segment and may create missing
            // folders; ToTheSameFolder only calls GetFolderByPath, so a missing folder surfaces as
            // the service's exception; other path types do nothing.
            if (string.IsNullOrWhiteSpace(fullFileName))
            {
                throw new ArgumentNullException ("config");
            }

            // The folder part of the full file name is turned into Vault form with forward
            // slashes.
            string fullPath = Path.GetDirectoryName (fullFileName)?.Replace ("\\", "/");

            if (publishToVaultTargetPathType == PublishToVaultTargetPathTypes.FolderSelection)
            {
                CheckFolderTree (fullPath);
            }
            else if (publishToVaultTargetPathType == PublishToVaultTargetPathTypes.ToTheSameFolder)
            {
                VPCCore.Connection.WebServiceManager.DocumentService.GetFolderByPath (fullPath);
            }
        }

        /// <summary>
        /// Walks the path one segment at a time, building a, a/b and a/b/c from a/b/c, and asks the
        /// Vault for each folder. Errors are sorted by the error code read through ExceptionParser.
        /// </summary>
        private void CheckFolderTree(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return;
            }

            // Empty entries are removed, so leading, trailing or doubled slashes do not produce
            // blank folder names.
            string[] splittedPath = path.Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (splittedPath.Any())
            {
                string fullName = string.Empty;
                Autodesk.Connectivity.WebServices.Folder folder = null;
                foreach (var foldersName in splittedPath)
                {
                    fullName = (!string.IsNullOrWhiteSpace(fullName)) ? fullName + "/" + foldersName : foldersName;
                    try
                    {
                        // folder keeps the last folder that was found, which is the parent used
                        // when a folder has to be added.
                        folder = VPCCore.Connection.WebServiceManager.DocumentService.GetFolderByPath(fullName);
                    }
                    catch (Exception ex)
                    {
                        string errCode = AutodeskDMClientFrameworkLibrary.ExceptionParser.GetErrorCode (ex);

                        if (folder != null)
                        {
                            switch (errCode)
                            {
                                // Code 1011 skips to the next segment, 1024 adds the segment as a
                                // new folder under the last folder found, 303 becomes a
                                // permissions error, and any other code rethrows the original
                                // message.
                                case "1011":
                                    continue;
                                case "1024":
                                    folder = VPCCore.Connection.WebServiceManager.DocumentService.AddFolder (foldersName, folder.Id, false);
                                    break;
                                case "303":
                                    throw new Exception ("Invalid permissions for transaction");

                                default:
                                    throw new Exception (ex.Message);
                            }
                        }
                        else
                        {
                            throw new Exception ("Parent folder is NULL");
                        }
                    }
                }
            }
        }

        #endregion

        #region INVENTOR PROJECT FILES SERVICES
        /// <summary>
        /// Fetches the vault's Inventor project file into the root temp folder under a fixed
        /// app-specific name, unless that temp file already exists. The download lands under the
        /// project file's own name in the temp folder, so that copy is then copied to the fixed
        /// name and deleted.
        /// </summary>
        public void DownloadInventorProjectFile()
        {
            try
            {
                string ivProjFileFullName = GetInventorProjectFileLocation();
                // With a null location nothing is downloaded.
                if (ivProjFileFullName != null)
                {
                    string localIvProjFileFullName = InventorProjectTempFileName();
                    if (!(IsExistingFileInLocalDirectory(localIvProjFileFullName)))
                    {

                        EntityItem publishedEntityItem = GetPublishedEntityItemByFullFileName (ivProjFileFullName);
                        DownloadFileEntity (publishedEntityItem, localIvProjFileFullName);

                        string fileName = Path.Combine (FolderLibrary.GetRootTempFolder, Path.GetFileName (ivProjFileFullName));
                        if (System.IO.File.Exists (fileName))
                        {
                            // File.Copy without overwrite is used because the target was just
                            // found not to exist.
                            System.IO.File.Copy (fileName, localIvProjFileFullName);
                            System.IO.File.Delete (fileName);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Error while downloading Inventor project file from Vault to temporary folder '{0}'. {1}", FolderLibrary.GetRootTempFolder,
                                                                                                                                     ex.Message));
            }
        }

        internal string GetInventorProjectFileLocation()
        {
            return VPCCore.Connection.WebServiceManager.DocumentService.GetInventorProjectFileLocation();
        }


        /// <summary>
        /// Full path of the temporary project file inside the root temp folder.
        /// </summary>
        public string InventorProjectTempFileName()
        {
            return Path.Combine (FolderLibrary.GetRootTempFolder, InventorProjectTempName);
        }

        public string InventorProjectTempName
        {
            get
            {
                // E.g. an application name X gives X_TemporaryProject.ipj.
                return $"{PublisherConfigurationCore.AppNameStatic}_TemporaryProject.ipj";
            }
        }

        #endregion

        #region OTHERS
        /// <summary>
        /// Each list is created on first read and the same instance is returned afterwards; callers
        /// get the list itself, so adding to it changes every later check.
        /// </summary>
        public List<string> MsOfficeWordExtensions
        {
            get
            {
                if (this.lvMsOfficeWordExtensions == null)
                {
                    this.lvMsOfficeWordExtensions = new List<string>
                    {
                        ".doc",
                        ".docx",
                        ".docm"
                    };
                }

                return this.lvMsOfficeWordExtensions;
            }
        }

        public List<string> MsOfficeExcelExtensions
        {
            get
            {
                if (this.lvMsOfficeExcelExtensions == null)
                {
                    this.lvMsOfficeExcelExtensions = new List<string>
                    {
                        ".xls",
                        ".xlsx",
                        ".xlsm"
                    };
                }

                return this.lvMsOfficeExcelExtensions;
            }
        }

        /// <summary>
        /// Extensions for which GetVisualization searches for a visualization attachment.
        /// </summary>
        public List<string> FileSupportsFileExtensionsSupportsDwf
        {
            get
            {
                if (this.lvFileExtensionsSupportsDwf == null)
                {
                    this.lvFileExtensionsSupportsDwf = new List<string>
                    {
                        ".iam",
                        ".ipt",
                        ".idw",
                        ".dwg",
                        ".ipn",
                        ".rvt",
                        ".rfa",
                        ".rte"
                    };
                }

                return this.lvFileExtensionsSupportsDwf;
            }
        }

        /// <summary>
        /// Extensions that IsVisualizationFile accepts.
        /// </summary>
        public List<string> VisualizationFileExtensions
        {
            get
            {
                if (this.lvVisualizationFileExtensions == null)
                {
                    this.lvVisualizationFileExtensions = new List<string>
                    {
                        ".dwf",
                        ".dwfx"
                    };
                }

                return this.lvVisualizationFileExtensions;
            }
        }
        /// <summary>
        /// Extensions that IsEplanDocument accepts.
        /// </summary>
        public List<string> EplanExtensions
        {
            get
            {
                if (this.lvEplanExtensions == null)
                {
                    this.lvEplanExtensions = new List<string>
                    {
                        ".zw1",
                        ".pdf",
                        ".zip"
                    };
                }

                return this.lvEplanExtensions;
            }
        }
        #endregion

        /// <summary>
        /// Null or blank input gives an empty string rather than null.
        /// </summary>
        public string ReplaceSlashesFromLocalToVault(string sourceFileName)
        {
            var retval = string.Empty;

            if (!string.IsNullOrWhiteSpace (sourceFileName))
            {
                retval = sourceFileName.Replace ("\\", "/");
            }

            return retval;

        }

        /// <summary>
        /// Null or blank input gives an empty string rather than null.
        /// </summary>
        public string ReplaceSlashesVaultToLocal(string sourceFileName)
        {
            var retval = string.Empty;

            if (!string.IsNullOrWhiteSpace(sourceFileName))
            {
                retval = sourceFileName.Replace("/", "\\");
            }

            return retval;

        }

        #region Drawing
        /// <summary>
        /// Searches files by exact client file name and returns the id of the first result, or 0
        /// when the property definition is missing or no file is found.
        /// </summary>
        private static long GetEntityIdByFileName(Connection connection, string fileName)
        {
            try
            {
                // The property definition is picked from the FILE entity class by system name,
                // ignoring case.
                PropDef targetProp = connection.WebServiceManager.PropertyService.GetPropertyDefinitionsByEntityClassId("FILE").FirstOrDefault(p => p.SysName.Equals("ClientFileName", StringComparison.OrdinalIgnoreCase));

                if (targetProp == null)
                {
                    return 0;
                }
                var searchCondition = new SrchCond
                {
                    PropDefId = targetProp.Id,
                    PropTyp = PropertySearchType.SingleProperty,
                    SrchOper = (int)SrchOperator.IsExactly,
                    SrchRule = SearchRuleType.Must,
                    SrchTxt = fileName
                };
                string bookmark = string.Empty;
                SrchStatus status = null;

                var files = connection.WebServiceManager.DocumentService.FindFilesBySearchConditions(new SrchCond[] { searchCondition }, null, null, false, true, ref bookmark, out status);
                return (files != null && files.Length > 0) ? files.First().Id : 0;
            }
            catch (Exception ex)
            {
                throw new Exception(String.Format("Can not get Entity ID", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Looks up a file property definition by system name ignoring case, finds the file id by
        /// name, reads that file's properties and returns the matching value as text. An unknown
        /// property name, a missing value or a null value give an empty string.
        /// </summary>
        public string GetPropertyValueByFileName(string fileName, string propertyName)
        {
            try
            {
                var propertyDefinitions = VPCCore.Connection.WebServiceManager.PropertyService.GetPropertyDefinitionsByEntityClassId("FILE");
                var targetProp = propertyDefinitions.FirstOrDefault(p => p.SysName.Equals(propertyName, StringComparison.OrdinalIgnoreCase));
                if (targetProp == null)
                {
                    return string.Empty;
                }

                var entityId = GetEntityIdByFileName(VPCCore.Connection, fileName);

                var fileProperties = VPCCore.Connection.WebServiceManager.PropertyService.GetPropertiesByEntityIds(
                                                                                                        "FILE",
                                                                                                        new[] { entityId }
                                                                                                              );
                var item = fileProperties.FirstOrDefault (p => p.PropDefId == targetProp.Id);
                // Val and the item may each be null; either case falls back to an empty string.
                return item?.Val?.ToString () ?? string.Empty;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Can not get Property Value by filename", MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        #endregion
    }
}
