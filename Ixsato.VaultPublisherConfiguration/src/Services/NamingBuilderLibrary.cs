/*
 * Works out where published files go and what they are called. It turns naming settings into file
 * names, target folders into local or Vault paths, and multi-sheet drawings into one name per
 * sheet. Each public or internal entry point first checks that the published entity is a file,
 * then calls SetProcessingEntities, which fills the Processing* properties with the file, its
 * folder and, on Vault Professional, its item and change order. All later name and path helpers
 * read those properties instead of taking parameters, so that call must come first. Sheet
 * expansion may download the file and open it through Inventor Apprentice or the AutoCAD core
 * console before the names are produced.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Ixsato.FilePathBuilder;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using PropInst = Autodesk.Connectivity.WebServices.PropInst;
using VdfFolder = Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.Folder;

namespace Ixsato.VaultPublisherConfiguration.Services;

/// <summary>
/// Builds the full file names and target paths of published files according to the naming configuration.
/// </summary>
public class NamingBuilderLibrary : BaseService
{
    /// <summary>
    /// Hands the shared core to the base class; VPCCore, used throughout, gives access to logging,
    /// configuration and the Vault services.
    /// </summary>
    public NamingBuilderLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
    {
    }

    /// <summary>
    /// Builds a target name for an existing publish file from a separate custom naming set and
    /// returns a one-element list holding a clone of that file with the new full name. The list is
    /// empty only when the combined name is blank.
    /// </summary>
    public List<PublishFile> GetPublishingFullFileNameByCustomNamingConfig(PublishFile publishFile, EntityItem sourceEntity, EntityItem publishingEntity, EntityItem visualizationFile, EntityItem folder, string rootPath, TargetStructure folderStructure, Namings nameSettings, List<PropInst> filePropInsts, List<PropInst> itemPropInsts)
    {
        try
        {
            List<PublishFile> publishFiles = [];
            // Throws unless the publishing entity is a file with a Vault entity, because every
            // later step reads file data from it.
            CheckEntityItem(publishingEntity);
            // Must run before GetLocalPathByConfig and GetPublishFileNameByConfig, which read
            // ProcessingFile, ProcessingFolder and ProcessingChangeOrder.
            SetProcessingEntities(publishingEntity, sourceEntity, visualizationFile, folder);
            string localPath = GetLocalPathByConfig(rootPath, folderStructure);
            string fileName;
            // With no naming items, the else branch keeps the publish file's current name
            // unchanged.
            if (nameSettings.Name.Any())
            {
                fileName = GetPublishFileNameByConfig(nameSettings, publishFile?.PublishingSettingConfig?.BaseSpecificConfig, true, filePropInsts, itemPropInsts);
                // Rebuilds the name this file would get from its own publishing configuration,
                // without property instances. Any extra text the current name has beyond that
                // length can then be carried over to the custom name.
                string defaultFileName = publishFile?.PublishingSettingConfig != null
                    ? GetPublishFileNameByConfig(publishFile.PublishingSettingConfig.PublishingFileNameSettings, publishFile.PublishingSettingConfig.BaseSpecificConfig, true, null, null)
                    : Path.GetFileName(publishFile.FullFileName);
                // Example: current name "ABC_Detail.pdf" gives a length of 10, the default name
                // "ABC.ipt" gives 3, and the custom name is "XYZ.ipt". The 7-character tail
                // "_Detail" is kept, which yields "XYZ_Detail.ipt". This preserves a suffix such
                // as the sheet part added by GetFullFileNames.
                if (!string.IsNullOrEmpty(localPath) && !string.IsNullOrEmpty(fileName) && Path.GetFileNameWithoutExtension(publishFile.FullFileName).Length > Path.GetFileNameWithoutExtension(defaultFileName).Length)
                {
                    string originalName = Path.GetFileNameWithoutExtension(publishFile.FullFileName);
                    int defaultLength = Path.GetFileNameWithoutExtension(defaultFileName).Length;
                    fileName = string.Format("{0}{1}{2}", Path.GetFileNameWithoutExtension(fileName), originalName.Remove(0, defaultLength), Path.GetExtension(fileName));
                }
            }
            else
            {
                fileName = Path.GetFileName(publishFile.FullFileName);
            }

            // Runs on the bare file name, before it is combined with the folder, so separator
            // characters that come from property values are replaced and do not create subfolders.
            ReplaceIllegalCharacters(ref fileName);
            // Swaps whatever extension the built name carries for the output extension of the
            // publishing module; without a configuration, the name is kept as built.
            string fileNameWithExtension = publishFile.PublishingSettingConfig != null
                ? Path.ChangeExtension(fileName, VPCCore.FileServices.GetExtensions(publishFile.PublishingSettingConfig, ProcessingFile))
                : fileName;
            // When localPath is empty, Path.Combine returns just the file name.
            string fullFileName = Path.Combine(localPath, fileNameWithExtension);
            if (!string.IsNullOrWhiteSpace(fullFileName))
            {
                // The clone keeps every other setting of the incoming publish file; only the full
                // name differs.
                PublishFile clonedFile = (PublishFile)publishFile.Clone();
                clonedFile.FullFileName = fullFileName;
                publishFiles.Add(clonedFile);
            }
            return publishFiles;
        }
        catch (Exception ex)
        {
            // Rewraps with only the inner message, so callers receive a plain Exception whose text
            // comes from the failing helper.
            throw new Exception(string.Format("{0}", ex.Message));
        }
    }

    /// <summary>
    /// Entry point for one publishing module configuration. It logs, validates the configuration
    /// and entity, sets the processing state, then builds one or more target names depending on
    /// whether output goes out of Vault or back into it.
    /// </summary>
    internal List<PublishFile> GetPublishingFullFileNames(PublishingModuleConfiguration pmc, EntityItem publishedEntityItem, EntityItem sourceEntityItem, EntityItem visualizationFile, EntityItem folder, List<PropInst> filePropInsts, List<PropInst> itemPropInsts)
    {
        List<PublishFile> publishFiles = [];
        try
        {
            VPCCore.VPLogger.Log(string.Format(Resources.ObtainingTheNameOfThePublicationFileForEntityAndConfiguration, publishedEntityItem?.Name, pmc.DisplayName), TraceLevel.Verbose);
            CheckPublishConfiguration(pmc);
            CheckEntityItem(publishedEntityItem);
            SetProcessingEntities(publishedEntityItem, sourceEntityItem, visualizationFile, folder);
            // The list is filled in place through ref; configurations of any other target type
            // leave it empty.
            UpdatePublishingFullFileNamesByPublishingTargetsType(ref publishFiles, pmc, filePropInsts, itemPropInsts);
            return publishFiles;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}", ex.Message));
        }
    }

    /// <summary>
    /// Chooses the branch by the runtime type of TargetPublicationConfig. Out-of-Vault targets get
    /// a local path; into-Vault targets get a Vault path that already uses Vault slashes.
    /// </summary>
    private void UpdatePublishingFullFileNamesByPublishingTargetsType(ref List<PublishFile> publishFiles, PublishingModuleConfiguration pmc, List<PropInst> filePropInsts = null, List<PropInst> itemPropInsts = null)
    {
        try
        {
            switch (pmc.TargetPublicationConfig)
            {
                case PublishingOutSettingConfiguration:
                    string localFullFileName = GetLocalFullFileName(pmc, filePropInsts, itemPropInsts);
                    publishFiles.AddRange(GetPublishFiles(pmc, localFullFileName, false));
                    break;
                case PublishingIntoVaultSettingConfiguration:
                    string vaultFullFileName = GetVaultFullFileName(pmc, filePropInsts, itemPropInsts);
                    publishFiles.AddRange(GetPublishFiles(pmc, vaultFullFileName, true));
                    break;
            }
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringUpdateListOfFullFileNamesForPublishing, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Turns one base target name into the final list of publish files. When the configuration asks
    /// for each sheet as a separate file, and not only the current sheet, the drawing's sheet or
    /// layout names are read and one name is produced per sheet. Otherwise a single name is
    /// produced. A blank base name gives an empty list.
    /// </summary>
    private List<PublishFile> GetPublishFiles(PublishingModuleConfiguration pmc, string sourceFileName, bool changeSlashes)
    {
        try
        {
            // Stays 1 unless an Inventor document is opened and its sheets are counted.
            int sheetCount = 1;
            List<PublishFile> publishFiles = [];
            List<string> fullFileNames = [];
            if (string.IsNullOrWhiteSpace(sourceFileName))
            {
                return publishFiles;
            }

            if (pmc.BaseSpecificConfig != null && pmc.BaseSpecificConfig.SheetAsSeparateFile && !pmc.BaseSpecificConfig.OnlyCurrentSheet)
            {
                List<DrawingSheetName> sheetNames = [];
                // Inventor modules need the drawing opened through Apprentice to read sheets. The
                // finally block below closes that server on success and on failure alike.
                if (VPCCore.PublishingEntityServices.IsInventorModule(pmc.PublishModuleType))
                {
                    SetApprenticeServer(pmc.BaseSpecificConfig);
                    sheetCount = InventorApprenticeService.GetCoutOfSheets();
                    switch (pmc.PublishModuleType)
                    {
                        case PublishModuleTypes.InventorPdf:
                            // PDF output is split only for drawings with more than one sheet; a
                            // single-sheet drawing keeps one name.
                            if (sheetCount > 1)
                            {
                                InventorPdfSpecificConfiguration pdfConfig = pmc.BaseSpecificConfig as InventorPdfSpecificConfiguration;
                                sheetNames = ApprenticeServiceGetSheetNames(pdfConfig.PublishingRange, pdfConfig.PublishFromPage, pdfConfig.PublishToPage);
                            }
                            break;
                        case PublishModuleTypes.InventorRaster:
                            // Raster output is also split for a single sheet when the sheet
                            // condition makes the entity publishable, so the sheet name or number
                            // can still appear in the file name.
                            if (VPCCore.PublishingConditionServices.IsEntityPublishableBySheetCondition(pmc) || sheetCount > 1)
                            {
                                InventorRasterSpecificConfiguration rasterConfig = pmc.BaseSpecificConfig as InventorRasterSpecificConfiguration;
                                sheetNames = ApprenticeServiceGetSheetNames(rasterConfig.PublishingRange, rasterConfig.PublishFromPage, rasterConfig.PublishToPage);
                            }
                            break;
                        case PublishModuleTypes.InventorDrawingToAutoCad:
                            if (VPCCore.PublishingConditionServices.IsEntityPublishableBySheetCondition(pmc) || sheetCount > 1)
                            {
                                // AutoCAD output always takes sheets 1 to sheetCount, whatever
                                // range is set.
                                sheetNames = ApprenticeServiceGetSheetNames(InventorDrawingPublishRanges.AllSheets, 1, sheetCount);
                            }
                            break;
                        default:
                            if (sheetCount > 1)
                            {
                                // Other Inventor modules use every sheet name when there is more
                                // than one sheet.
                                sheetNames = InventorApprenticeService.GetSheetNames(SheetNameExtensions.NameOfSheet);
                            }
                            break;
                    }
                }
                else if (pmc.PublishModuleType == PublishModuleTypes.AutoCadPdf)
                {
                    AutoCadPdfSpecificConfiguration autoCadConfig = pmc.BaseSpecificConfig as AutoCadPdfSpecificConfiguration;
                    // The TrueView core console produces per-sheet files by itself. The name added
                    // here is replaced at the GetFullFileNames call below, which, with no sheet
                    // names, returns the single source name again.
                    if (autoCadConfig.PublishingApplication == AutoCadPublishingApplications.TrueViewCoreConsole && autoCadConfig.SheetAsSeparateFile)
                    {
                        fullFileNames.Add(sourceFileName);
                    }
                    else
                    {
                        // Without an AutoCAD installation no layouts can be read, so no publish
                        // file is returned at all.
                        if (!Directory.Exists(autoCadConfig.AutoCadInstallPath))
                        {
                            VPCCore.VPLogger.Log("AutoCAD is not installed: " + autoCadConfig.AutoCadInstallPath, TraceLevel.Verbose);
                            return publishFiles;
                        }
                        SetAcCoreConsole(pmc.BaseSpecificConfig as AutoCadPdfSpecificConfiguration);
                        // LayoutNames are read right after SetAcCoreConsole has downloaded the
                        // file and asked the console for its sheets.
                        sheetNames = this.AcCoreConsoleService.LayoutNames;
                    }
                }

                // An empty sheet list makes this return just the source name, converted to Vault
                // slashes for Vault targets.
                fullFileNames = GetFullFileNames(sourceFileName, pmc.PublishingTargetType, sheetNames);
            }
            else
            {
                // Vault targets need Vault-style separators in the single-name case as well.
                if (pmc.PublishingTargetType == PublishingTargetTypes.PublishingIntoVault)
                {
                    sourceFileName = VPCCore.FileServices.ReplaceSlashesFromLocalToVault(sourceFileName);
                }
                fullFileNames.Add(sourceFileName);
            }

            foreach (string fullFileName in fullFileNames)
            {
                // Every publish file records ProcessingFile as its source entity, so callers can
                // trace each output back to the file that produced it.
                PublishFile publishFile = new PublishFile(fullFileName, pmc.PublishingTargetType, pmc.PublishModuleType) { SourceEntity = ProcessingFile };
                publishFiles.Add(publishFile);
                VPCCore.VPLogger.Log(string.Format(Resources.AddPublishingFullFileNameToListOfTargetPaths, fullFileName), TraceLevel.Verbose);
            }
            return publishFiles;
        }
        catch (Exception ex)
        {
            // The message includes the module type, so a failure can be traced to the
            // configuration that caused it.
            throw new Exception(string.Format(Resources.ErrorDuringBuildNameBy, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message, pmc.PublishModuleType));
        }
        finally
        {
            // Null-conditional because Apprentice is opened only for Inventor modules.
            InventorApprenticeService?.CloseApprenticeServer();
        }
    }

    /// <summary>
    /// Expands one source name into one name per sheet. If the name holds the sheet placeholders
    /// from GetTemporaryInventorDrawingSheetPropertyName, each placeholder is replaced with the
    /// sheet's name or number. Otherwise "_" and the normalized sheet name are inserted before the
    /// extension; the sheet number is added as well when sheet names repeat. Example:
    /// "C:\out\ABC.pdf" with a unique sheet whose normalized name is "Detail" gives
    /// "C:\out\ABC_Detail.pdf".
    /// </summary>
    private List<string> GetFullFileNames(string sourceFileName, PublishingTargetTypes publishingTargetType, List<DrawingSheetName> nameOfSheet)
    {
        List<string> fullFileNames = [];
        if (nameOfSheet.Any())
        {
            for (int index = 0; index < nameOfSheet.Count; index++)
            {
                string directory = Path.GetDirectoryName(sourceFileName);
                string fullFileName;
                // Both placeholders can occur in the same name; each is replaced independently.
                if (sourceFileName.Contains(PublishersKeyWords.TemporaryInventorDrawingNameOfSheet) || sourceFileName.Contains(PublishersKeyWords.TemporaryInventorDrawingNumberOfSheet))
                {
                    fullFileName = sourceFileName;
                    if (sourceFileName.Contains(PublishersKeyWords.TemporaryInventorDrawingNameOfSheet))
                    {
                        fullFileName = fullFileName.Replace(PublishersKeyWords.TemporaryInventorDrawingNameOfSheet, nameOfSheet[index].ListName);
                    }
                    if (sourceFileName.Contains(PublishersKeyWords.TemporaryInventorDrawingNumberOfSheet))
                    {
                        fullFileName = fullFileName.Replace(PublishersKeyWords.TemporaryInventorDrawingNumberOfSheet, nameOfSheet[index].ListNumber.ToString());
                    }
                }
                else
                {
                    string sheetPart = nameOfSheet[index].IsExistDuplicateSheetName
                        ? nameOfSheet[index].NormalizedListNameWithListNumber
                        : nameOfSheet[index].NormalizedListNameWithoutListNumber;
                    string fileName = string.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(sourceFileName), sheetPart, Path.GetExtension(sourceFileName));
                    fullFileName = Path.Combine(directory, fileName);
                }

                // Conversion happens after the name is assembled, because Path.Combine and
                // Path.GetDirectoryName work with local separators.
                if (publishingTargetType == PublishingTargetTypes.PublishingIntoVault)
                {
                    fullFileName = VPCCore.FileServices.ReplaceSlashesFromLocalToVault(fullFileName);
                }
                fullFileNames.Add(fullFileName);
            }
        }
        else
        {
            if (publishingTargetType == PublishingTargetTypes.PublishingIntoVault)
            {
                sourceFileName = VPCCore.FileServices.ReplaceSlashesFromLocalToVault(sourceFileName);
            }
            fullFileNames.Add(sourceFileName);
        }
        return fullFileNames;
    }

    /// <summary>
    /// Builds the single out-of-Vault target from the root path, the folder structure and the
    /// module's naming settings. Property values are looked up in Vault, since no instances are
    /// passed. The result is empty when there is no out configuration or when the path or name
    /// comes out empty, and GetPublishFiles then returns no files.
    /// </summary>
    private string GetLocalFullFileName(PublishingModuleConfiguration pmc, List<PropInst> filePropInsts = null, List<PropInst> itemPropInsts = null)
    {
        try
        {
            string fullFileName = string.Empty;
            if (pmc.PublishingOutConfig == null)
            {
                return fullFileName;
            }

            string localPath = GetLocalPathByConfig(pmc.PublishingOutConfig.RootPath, pmc.PublishingOutConfig.FolderStructure);
            string fileName = GetPublishFileNameByConfig(pmc.PublishingFileNameSettings, pmc.BaseSpecificConfig, true, null, null);
            ReplaceIllegalCharacters(ref fileName);
            if (!string.IsNullOrEmpty(localPath) && !string.IsNullOrEmpty(fileName))
            {
                // The extension appended by GetPublishFileNameByConfig gives ChangeExtension a
                // known suffix to replace. A dot inside a property value is therefore not mistaken
                // for the extension.
                string fileNameWithExtension = Path.ChangeExtension(fileName, VPCCore.FileServices.GetExtensions(pmc, ProcessingFile));
                fullFileName = Path.Combine(localPath, fileNameWithExtension);
            }
            return fullFileName;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorGettingFileNameByConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, pmc, ex.Message));
        }
    }

    /// <summary>
    /// Does nothing unless the ReplaceIllegalCharacters behaviour is enabled. Otherwise it replaces
    /// each character that is invalid in a Windows file name or path with the configured
    /// replacement string, one match at a time. For example, "A/B:C" becomes "A_B_C" when the
    /// replacement is "_".
    /// </summary>
    private void ReplaceIllegalCharacters(ref string fileName)
    {
        try
        {
            if (!VPCCore.Config.Behaviours.ReplaceIllegalCharacters)
            {
                return;
            }

            string invalidCharacters = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
            // Regex.Escape keeps characters from the invalid set from being read as regex syntax
            // inside the character class.
            Regex regex = new Regex(string.Format("[{0}]", Regex.Escape(invalidCharacters)));
            fileName = regex.Replace(fileName, VPCCore.Config.Behaviours.ReplacementString);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ReplaceIllegalCharactersError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Same as GetLocalFullFileName for into-Vault targets, except that supplied property instances
    /// are used and the result is converted to Vault separators. Unlike the out-of-Vault case, an
    /// empty Vault path or name gives an empty string rather than an error.
    /// </summary>
    private string GetVaultFullFileName(PublishingModuleConfiguration pmc, List<PropInst> filePropInsts = null, List<PropInst> itemPropInsts = null)
    {
        try
        {
            string fullFileName = string.Empty;
            string vaultPath = GetVaultPathByConfig(pmc);
            string fileName = GetPublishFileNameByConfig(pmc.PublishingFileNameSettings, pmc.BaseSpecificConfig, true, filePropInsts, itemPropInsts);
            ReplaceIllegalCharacters(ref fileName);
            if (!string.IsNullOrEmpty(vaultPath) && !string.IsNullOrEmpty(fileName))
            {
                string fileNameWithExtension = Path.ChangeExtension(fileName, VPCCore.FileServices.GetExtensions(pmc, ProcessingFile));
                fullFileName = Path.Combine(vaultPath, fileNameWithExtension);
                fullFileName = VPCCore.FileServices.ReplaceSlashesFromLocalToVault(fullFileName);
            }
            return fullFileName;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorGettingFileNameByConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, pmc, ex.Message));
        }
    }

    /// <summary>
    /// Resets the per-call state so that flags and entities from an earlier file do not leak into
    /// this one. Item and change order are looked up only on Vault Professional and only when the
    /// source is an item; otherwise they are cleared.
    /// </summary>
    private void SetProcessingEntities(EntityItem publishingEntity, EntityItem sourceEntity, EntityItem visualizationFile, EntityItem folder = null)
    {
        MultipleItemsToOneFile = false;
        MultipleChangeOrders = false;
        ProcessingFile = publishingEntity;
        ProcessingVisualizationFile = visualizationFile;
        // A folder passed in by the caller takes precedence over one derived from the entities.
        ProcessingFolder = folder ?? GetProcessingFolder(publishingEntity, sourceEntity);
        ProcessingItem = null;
        ProcessingChangeOrder = null;
        if (VPCCore.AdminService.IsVaultPro && sourceEntity?.EntityClassId == EntityClassIds.Item)
        {
            // Order matters: GetProcessingChangeOrder reads ProcessingItem, so the item has to be
            // resolved first.
            ProcessingItem = GetProcessingItem(publishingEntity, sourceEntity);
            ProcessingChangeOrder = GetProcessingChangeOrder(publishingEntity, sourceEntity);
        }
    }

    /// <summary>
    /// A folder source entity is used as is; otherwise the folder that holds the published file is
    /// looked up.
    /// </summary>
    private EntityItem GetProcessingFolder(EntityItem publishingEntity, EntityItem sourceEntity)
    {
        try
        {
            EntityItem processingFolder;
            if (sourceEntity != null && sourceEntity.EntityClassId == EntityClassIds.Folder)
            {
                processingFolder = sourceEntity;
            }
            else
            {
                processingFolder = VPCCore.FolderServices.GetFolderEntityItemByFileEntity(publishingEntity.VdfEntity);
            }
            return processingFolder;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingFolderForThePublishedEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, publishingEntity, ex.Message));
        }
    }

    /// <summary>
    /// Returns an item only when the user may read items. An item source entity is used directly.
    /// Otherwise the file's linked items are queried: exactly one is used, more than one sets
    /// MultipleItemsToOneFile and gives null, and none gives null.
    /// </summary>
    private EntityItem GetProcessingItem(EntityItem publishingEntity, EntityItem sourceEntity)
    {
        try
        {
            EntityItem processingItem = null;
            if (VPCCore.AdminService.UserHasPermissions(Permissions.ItemRead, -1L))
            {
                if (sourceEntity != null && sourceEntity.EntityClassId == EntityClassIds.Item)
                {
                    processingItem = sourceEntity;
                }
                else
                {
                    List<EntityItem> items = VPCCore.ItemServices.GetItemsByFile(publishingEntity.VdfEntity, null);
                    if (items.Count > 1)
                    {
                        MultipleItemsToOneFile = true;
                    }
                    if (items.Any() && items.Count == 1)
                    {
                        processingItem = items.First();
                    }
                }
            }
            return processingItem;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingItemForThePublishedEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, publishingEntity, ex.Message));
        }
    }

    /// <summary>
    /// Returns a change order only when the user may read change orders. A change order source
    /// entity is used directly. Otherwise it collects the latest change order of the file and of
    /// the item, so at most two candidates. One candidate is used. Two candidates give null, and
    /// MultipleChangeOrders is set only when both have the same entity name.
    /// </summary>
    private EntityItem GetProcessingChangeOrder(EntityItem publishingEntity, EntityItem sourceEntity)
    {
        try
        {
            EntityItem processingChangeOrder = null;
            if (VPCCore.AdminService.UserHasPermissions(Permissions.ChangeOrderRead, -1L))
            {
                if (sourceEntity != null && sourceEntity.EntityClassId == EntityClassIds.ChangeOrder)
                {
                    processingChangeOrder = sourceEntity;
                }
                else
                {
                    List<EntityItem> changeOrders = [];
                    if (ProcessingFile != null)
                    {
                        EntityItem fileChangeOrder = VPCCore.ChangeOrderServices.GetLastChangeOrderItemByFileEntity(ProcessingFile.VdfEntity);
                        if (fileChangeOrder != null)
                        {
                            changeOrders.Add(fileChangeOrder);
                        }
                    }
                    if (ProcessingItem != null)
                    {
                        EntityItem itemChangeOrder = VPCCore.ChangeOrderServices.GetLastChangeOrderItemByItemEntity(ProcessingItem.VdfEntity);
                        if (itemChangeOrder != null)
                        {
                            changeOrders.Add(itemChangeOrder);
                        }
                    }

                    if (changeOrders.Any() && changeOrders.Count == 1)
                    {
                        processingChangeOrder = changeOrders.First();
                    }
                    else if (changeOrders.Any() && changeOrders.Count > 1
                        && changeOrders.FindAll(co => co.VdfEntity.EntityName.Equals(changeOrders.First().VdfEntity.EntityName)).ToList().Count > 1)
                    {
                        MultipleChangeOrders = true;
                    }
                }
            }
            return processingChangeOrder;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ItWasNotPossibleToSpecifyTheNamingConfigurationProcessingChangeOrderForThePublishedEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, publishingEntity, ex.Message));
        }
    }

    /// <summary>
    /// Hands the file name, the change order name and the folder's full Vault path to the path
    /// builder, together with the configured structure and root. A missing change order or folder
    /// is passed as an empty string.
    /// </summary>
    private string GetLocalPathByConfig(string publishingRoot, TargetStructure folderStructure)
    {
        try
        {
            string fileName = ProcessingFile.ToString();
            string changeOrderName = ProcessingChangeOrder == null ? string.Empty : ProcessingChangeOrder.VdfEntity.EntityName;
            string folderPath = ProcessingFolder == null ? string.Empty : ((VdfFolder)ProcessingFolder.VdfEntity).FullName;
            return Builder.GetPath(folderStructure, publishingRoot, fileName, changeOrderName, folderPath);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.IsNotPossibleToGetPathForFileEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, ProcessingFile, ex.Message));
        }
    }

    /// <summary>
    /// FolderSelection needs a configured path. A path starting with "/" is taken relative to the
    /// processing folder, one starting with "$/" is taken as absolute, and anything else throws.
    /// ToTheSameFolder uses the processing folder. Any other type returns an empty string, so
    /// GetVaultFullFileName produces no target.
    /// </summary>
    private string GetVaultPathByConfig(PublishingModuleConfiguration pmc)
    {
        try
        {
            string vaultPath = string.Empty;
            if (pmc.PublishingIntoVaultConfig.PublishToVaultTargetPathType == PublishToVaultTargetPathTypes.FolderSelection)
            {
                if (string.IsNullOrWhiteSpace(pmc.PublishingIntoVaultConfig.PathInVault))
                {
                    throw new ArgumentException("The path is NULL in configuration '" + pmc.DisplayName + "'");
                }

                if (pmc.PublishingIntoVaultConfig.PathInVault.ToLower().StartsWith("/"))
                {
                    // Example: folder "$/Designs/ProjA" and path "/PDF" give the parts "$",
                    // "Designs", "ProjA" and "PDF". These are joined with local separators and
                    // converted back to Vault slashes in GetVaultFullFileName.
                    List<string> pathParts = GetListOfPath(((VdfFolder)ProcessingFolder.VdfEntity).FullName);
                    pathParts.AddRange(GetListOfPath(pmc.PublishingIntoVaultConfig.PathInVault.TrimStart('/')));
                    vaultPath = Path.Combine(pathParts.ToArray());
                }
                else if (pmc.PublishingIntoVaultConfig.PathInVault.ToLower().StartsWith("$/"))
                {
                    vaultPath = pmc.PublishingIntoVaultConfig.PathInVault;
                }
                else
                {
                    throw new ArgumentException("Path have to start with '$' or '/' in configuration '" + pmc.DisplayName + "'");
                }
            }
            else if (pmc.PublishingIntoVaultConfig.PublishToVaultTargetPathType == PublishToVaultTargetPathTypes.ToTheSameFolder)
            {
                vaultPath = ((VdfFolder)ProcessingFolder.VdfEntity).FullName;
            }
            return vaultPath;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.IsNotPossibleGetPathForFileEntityByConfig, GetType().Name, MethodBase.GetCurrentMethod().Name, ProcessingFile, pmc, ex.Message));
        }
    }

    /// <summary>
    /// Splits on "/" and drops empty segments, so "a//b/" gives "a" and "b". A null or blank path
    /// gives an empty list.
    /// </summary>
    private List<string> GetListOfPath(string path)
    {
        List<string> pathParts = [];
        if (string.IsNullOrWhiteSpace(path))
        {
            return pathParts;
        }

        string[] parts = path.Split(['/'], StringSplitOptions.RemoveEmptyEntries);
        if (parts.Any())
        {
            pathParts.AddRange(parts);
        }
        return pathParts;
    }

    /// <summary>
    /// Concatenates the text of each naming item in configured order, then appends the processing
    /// file's extension when asked. For example, the custom text "DOC-" and a property value "1234"
    /// for "bracket.ipt" give "DOC-1234.ipt". With no naming items, the processing file's own name
    /// is returned, extension included, whatever appendFileExtension says.
    /// </summary>
    public string GetPublishFileNameByConfig(Namings nameSettings, BaseSpecificConfiguration baseSpecificConfig, bool appendFileExtension = true, List<PropInst> filePropInsts = null, List<PropInst> itemPropInsts = null)
    {
        StringBuilder sb = new StringBuilder();
        try
        {
            // The extension is taken from the processing file's name. Property values also have
            // this extension stripped in GetVaultPropertyNaming.
            string extension = Path.GetExtension(ProcessingFile.ToString());
            if (nameSettings.Name.Count == 0)
            {
                return ProcessingFile.ToString();
            }

            foreach (NamingItem ni in nameSettings.Name)
            {
                // Wraps the failure of one naming item on its own, so the message shows that
                // building the name failed before the outer method context is added.
                try
                {
                    switch (ni.NamingType)
                    {
                        case NamingTypes.ByCustomNaming:
                            sb.Append(GetCustomNaming(ni));
                            break;
                        case NamingTypes.ByNumberingScheme:
                            sb.Append(GetNumberingNaming(ni));
                            break;
                        case NamingTypes.ByVaultProperty:
                            // Instances supplied by the caller are used when one matches;
                            // otherwise GetVaultPropertyNaming reads the value from Vault.
                            PropInst propInst = GetPropInst(ni, filePropInsts, itemPropInsts);
                            sb.Append(GetVaultPropertyNaming(ni, extension, propInst));
                            break;
                        case NamingTypes.ByEntityPropInstance:
                            sb.Append(GetVaultEntityNaming(ni));
                            break;
                        case NamingTypes.ByInventorRaster:
                            sb.Append(GetInventorRasterNaming(ni, baseSpecificConfig as InventorRasterSpecificConfiguration));
                            break;
                        case NamingTypes.ByEplan:
                            sb.Append(GetEplanNaming(ni, baseSpecificConfig as EplanSpecificConfiguration));
                            break;
                        case NamingTypes.ByInventorDrawingSheet:
                            // Adds a placeholder rather than real text; GetFullFileNames replaces
                            // it per sheet.
                            sb.Append(GetTemporaryInventorDrawingSheetPropertyName(ni.InventorDrawingSheetName, baseSpecificConfig));
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format(Resources.ItWasNotPossibleToBuildTheNameOfThePublishedFile, ex.Message));
                }
            }

            if (appendFileExtension)
            {
                sb.Append(extension);
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Looks for the supplied instance whose property definition and entity iteration match the
    /// processing file or item. Checking the iteration keeps values of other files in the same list
    /// from being used.
    /// </summary>
    private PropInst GetPropInst(NamingItem ni, List<PropInst> filePropInsts, List<PropInst> itemPropInsts)
    {
        if (ni == null)
        {
            return null;
        }

        // Only file and item properties can be served from supplied instances. Any other class
        // returns null here, so the vault fallback is used.
        switch (ni.PropertyProjectName.EntityClassId)
        {
            case EntityClassIds.File:
                return filePropInsts?.Find(pi => pi.PropDefId.Equals(ni.PropertyProjectName.Property.VdfProperty.Id) && pi.EntityId.Equals(ProcessingFile.IterationId));
            case EntityClassIds.Item:
                return itemPropInsts?.Find(pi => pi.PropDefId.Equals(ni.PropertyProjectName.Property.VdfProperty.Id) && pi.EntityId.Equals(ProcessingItem.IterationId));
            default:
                return null;
        }
    }

    /// <summary>
    /// Compares the whole value, ignoring case, not substrings. Items apply in order to the value
    /// as it has already been replaced, so "A"→"B" followed by "B"→"C" turns "a" into "C".
    /// </summary>
    private string ApplyReplaceItems(NamingItem ni, string value)
    {
        if (ni.ReplaceItems != null && ni.ReplaceItems.Any())
        {
            foreach (ReplaceItem replaceItem in ni.ReplaceItems)
            {
                if (replaceItem.OldValue.Equals(value, StringComparison.OrdinalIgnoreCase))
                {
                    value = replaceItem.NewValue;
                }
            }
        }
        return value;
    }

    private string GetCustomNaming(NamingItem ni)
    {
        try
        {
            string name = ni.CustomProjectName.Value;
            return ApplyReplaceItems(ni, name);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringBuildNameByCustomValue, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Asks the numbering service for a single number from the item's scheme and uses the first one
    /// returned.
    /// </summary>
    private string GetNumberingNaming(NamingItem ni)
    {
        try
        {
            string name = VPCCore.NumberingServices.GenerateNumbers(ni.NumberingScheme, decimal.One).First();
            return ApplyReplaceItems(ni, name);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format("{0}/{1}: Error during build name by numbering scheme.\r\n{2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Uses the supplied instance value if there is one, otherwise reads the value from Vault. A
    /// null value returns an empty string before replace items are applied. Dates are formatted
    /// with the configured conversion format. Other values are turned into text with each
    /// case-sensitive occurrence of the extension removed, so "bracket.ipt" with ".ipt" becomes
    /// "bracket".
    /// </summary>
    private string GetVaultPropertyNaming(NamingItem ni, string extension, PropInst propInst = null)
    {
        string name = string.Empty;
        try
        {
            if (ni?.PropertyProjectName.Property != null && ni.PropertyProjectName.Property.VdfProperty != null)
            {
                object value = propInst == null ? GetPropertyInstanceByNamingItem(ni) : propInst.Val;
                if (value == null)
                {
                    return name;
                }

                if (ni.PropertyProjectName.Property.DataType == PropertyTypes.Date)
                {
                    // A Date-typed property is expected to hold a DateTime; any other value type
                    // fails the cast and is reported through the catch below.
                    DateTime date = (DateTime)value;
                    name = Extensions.ToDateFormatString(ni.PropertyProjectName.DateFormat.ConversionDateFormat, date);
                }
                else
                {
                    name = value.ToString();
                    if (!string.IsNullOrEmpty(extension))
                    {
                        name = name.Replace(extension, "");
                    }
                }
            }
            return ApplyReplaceItems(ni, name);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringBuildNameByPropertyValue, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    private string GetVaultEntityNaming(NamingItem ni)
    {
        throw new NotImplementedException(Resources.IsNotImplementedNamingByVaultEntity);
    }

    private string GetInventorRasterNaming(NamingItem ni, InventorRasterSpecificConfiguration invRasterSpecificConfiguration)
    {
        try
        {
            string name = GetInventorRasterPropertyName(ni, invRasterSpecificConfiguration);
            return ApplyReplaceItems(ni, name);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringBuildNameByInventorRaster, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Only the resolution naming type produces text, the configured resolution; every other type
    /// gives an empty string.
    /// </summary>
    private string GetInventorRasterPropertyName(NamingItem ni, InventorRasterSpecificConfiguration invRasterSpecificConfiguration)
    {
        string name = string.Empty;
        if (ni.InventorRasterName.InventorRasterNamingType == InventorRasterNamingTypes.ByResolution)
        {
            name = invRasterSpecificConfiguration.Resolution.ToString();
        }
        return name;
    }

    /// <summary>
    /// Returns the name or number placeholder; any other sheet naming type gives an empty string.
    /// </summary>
    private string GetTemporaryInventorDrawingSheetPropertyName(InventorDrawingSheetNamingItem inventorDrawingSheetNaming, BaseSpecificConfiguration baseSpecificConfig)
    {
        string name = string.Empty;
        try
        {
            switch (inventorDrawingSheetNaming.InventorSheetNamingType)
            {
                case InventorDrawingSheetNamingTypes.ByNumberOfSheet:
                    name = PublishersKeyWords.TemporaryInventorDrawingNumberOfSheet;
                    break;
                case InventorDrawingSheetNamingTypes.ByNameOfSheet:
                    name = PublishersKeyWords.TemporaryInventorDrawingNameOfSheet;
                    break;
            }
            return name;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringBuildTemporaryNameOfInventorDrawingSheet, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Finds the file property whose system name is "revision", ignoring case. For
    /// RevisionByZw1File, that revision is read from the processing file if it is itself a .zw1
    /// file, or else from the first related .zw1 file found using the configured separator. No
    /// match, or another naming type, gives an empty string. Unlike the other naming parts, replace
    /// items are not applied here.
    /// </summary>
    private string GetEplanNaming(NamingItem ni, EplanSpecificConfiguration eplanSpecificConfiguration)
    {
        string name = string.Empty;
        object revision = null;
        try
        {
            PropertyItemSettingConfiguration revisionProperty = VPCCore.VaultPropertiesServices.GetPropertyCollectionByClassId(EntityClassIds.File)
                .Find(p => p.VdfProperty.SystemName.Equals("revision", StringComparison.InvariantCultureIgnoreCase));
            if (ni.EplanName.EplanNamingType == EplanNamingTypes.RevisionByZw1File)
            {
                if (!ProcessingFile.Name.ToLower().EndsWith(".zw1"))
                {
                    List<EntityItem> zw1Files = VPCCore.FileServices.GetEplanFileEntitySourceEntityAndExtension(ProcessingFile, Extensions.GetFileExtension(EplanPublishingFiles.Zw1), eplanSpecificConfiguration.Separator);
                    if (zw1Files.Any())
                    {
                        EntityItem zw1File = zw1Files.First();
                        revision = VPCCore.VaultPropertiesServices.GetFilePropInst(zw1File.VdfEntity, revisionProperty.VdfProperty);
                    }
                }
                else
                {
                    revision = VPCCore.VaultPropertiesServices.GetFilePropInst(ProcessingFile.VdfEntity, revisionProperty.VdfProperty);
                }
            }

            if (revision != null)
            {
                name = revision.ToString();
            }
            return name;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorDuringBuildNameEplanNamingType, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// For Inventor modules only, downloads the processing file into the root temp folder under its
    /// own name and opens it in a new Apprentice service. GetPublishFiles then reads sheets from it
    /// and closes it in its finally block.
    /// </summary>
    private void SetApprenticeServer(BaseSpecificConfiguration baseSpecificConfiguration)
    {
        try
        {
            if (!VPCCore.PublishingEntityServices.IsInventorModule(baseSpecificConfiguration.PublishModule))
            {
                return;
            }

            string localFile = Path.Combine(FolderLibrary.GetRootTempFolder, ProcessingFile.Name);
            VPCCore.FileServices.DownloadFileEntity(ProcessingFile, localFile);
            InventorApprenticeService = new InventorApprenticeServices();
            InventorApprenticeService.OpenDocument(localFile);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorInitializeInventorApprenticeServer, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Pages are 1-based. Any range other than SheetRange selects all sheets. Example: from 2 to 3
    /// on a five-sheet drawing selects sheets 2 and 3 (list indices 1 and 2); a from value above
    /// the to value selects none.
    /// </summary>
    private List<DrawingSheetName> ApprenticeServiceGetSheetNames(InventorDrawingPublishRanges publishingRange, int publishFromPage, int publishToPage)
    {
        List<DrawingSheetName> selectedSheets = [];
        List<DrawingSheetName> allSheets = InventorApprenticeService.GetSheetNames(SheetNameExtensions.NameOfSheet);
        for (int page = 1; page <= allSheets.Count; page++)
        {
            if (publishingRange != InventorDrawingPublishRanges.SheetRange || (page >= publishFromPage && page <= publishToPage))
            {
                selectedSheets.Add(allSheets[page - 1]);
            }
        }
        return selectedSheets;
    }

    /// <summary>
    /// For AutoCAD PDF with an existing install path, downloads the processing file into the temp
    /// folder and has a new core console service count its sheets. GetPublishFiles reads
    /// LayoutNames from that service right afterwards. In the other cases it returns without
    /// creating a service.
    /// </summary>
    private void SetAcCoreConsole(AutoCadPdfSpecificConfiguration baseSpecificConfiguration)
    {
        try
        {
            if (baseSpecificConfiguration.PublishModule != PublishModuleTypes.AutoCadPdf)
            {
                return;
            }
            if (!Directory.Exists(baseSpecificConfiguration.AutoCadInstallPath))
            {
                return;
            }

            string localFile = Path.Combine(FolderLibrary.GetRootTempFolder, ProcessingFile.Name);
            VPCCore.FileServices.DownloadFileEntity(ProcessingFile, localFile);
            this.AcCoreConsoleService = new AcCoreConsoleService(baseSpecificConfiguration);
            this.AcCoreConsoleService.GetCountOfSheets(localFile);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Resources.ErrorInitializeInventorApprenticeServer, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
        }
    }

    /// <summary>
    /// Reads the value from the processing entity that matches the property's entity class. Classes
    /// with no case here give null, and GetVaultPropertyNaming then returns an empty string.
    /// </summary>
    private object GetPropertyInstanceByNamingItem(NamingItem ni)
    {
        object value = null;
        switch (ni.PropertyProjectName.EntityClassId)
        {
            case EntityClassIds.File:
                value = VPCCore.VaultPropertiesServices.GetFilePropInst(ProcessingFile.VdfEntity, ni.PropertyProjectName.Property.VdfProperty);
                break;
            case EntityClassIds.Folder:
                value = VPCCore.VaultPropertiesServices.GetFolderPropInst(ProcessingFolder.VdfEntity, ni.PropertyProjectName.Property.VdfProperty);
                break;
            case EntityClassIds.Item:
                value = VPCCore.VaultPropertiesServices.GetItemPropInst(ProcessingItem.VdfEntity, ni.PropertyProjectName.Property.VdfProperty);
                break;
            case EntityClassIds.ChangeOrder:
                value = VPCCore.VaultPropertiesServices.GetChangeOderPropInst(ProcessingChangeOrder.VdfEntity, ni.PropertyProjectName.Property.VdfProperty);
                break;
            case EntityClassIds.CustomEntity:
                value = VPCCore.VaultPropertiesServices.GetCustomEntityPropInst(ProcessingCustomEntity.VdfEntity, ni.PropertyProjectName.Property.VdfProperty);
                break;
        }
        return value;
    }

    /// <summary>
    /// Rejects a missing configuration, an out-of-Vault target with no root path, and missing
    /// naming settings, before any state is changed.
    /// </summary>
    private void CheckPublishConfiguration(PublishingModuleConfiguration pmc)
    {
        if (pmc == null)
        {
            throw new Exception(Resources.IsNotAvailablePublishingConfiguration);
        }
        if (pmc.PublishingOutConfig != null && string.IsNullOrWhiteSpace(pmc.PublishingOutConfig.RootPath))
        {
            throw new Exception(string.Format(Resources.PathIsNotDefinedForPublishingOutFromVaultInConfiguration, pmc.DisplayName));
        }
        if (pmc.PublishingFileNameSettings == null)
        {
            throw new Exception(string.Format(Resources.NamingIsNullInConfiguration, pmc.DisplayName));
        }
    }

    /// <summary>
    /// A null entity or Vault entity throws NullReferenceException; any non-file entity throws
    /// ArgumentException.
    /// </summary>
    private void CheckEntityItem(EntityItem entityItem)
    {
        if (entityItem == null)
        {
            throw new NullReferenceException(Resources.PublishingEntityItemIsNull);
        }
        if (entityItem.VdfEntity == null)
        {
            throw new NullReferenceException(Resources.PublishingVdfEEntityIsNull);
        }
        if (entityItem.EntityClassId != EntityClassIds.File)
        {
            throw new ArgumentException(Resources.PublishingEntityItemustBeFileType);
        }
    }

    /// <summary>
    /// Set on each call by SetProcessingEntities. Its name gives the default file name and the
    /// extension used in naming.
    /// </summary>
    private EntityItem ProcessingFile { get; set; }

    private EntityItem ProcessingVisualizationFile { get; set; }

    /// <summary>
    /// Either the folder given by the caller or one derived in GetProcessingFolder. It is cast to a
    /// Vault folder wherever its full path is needed.
    /// </summary>
    private EntityItem ProcessingFolder { get; set; }

    private EntityItem ProcessingItem { get; set; }

    private EntityItem ProcessingChangeOrder { get; set; }

    private EntityItem ProcessingCustomEntity { get; set; }

    /// <summary>
    /// Reset on each call; set when the published file has more than one linked item and so no
    /// single item is chosen.
    /// </summary>
    private bool MultipleItemsToOneFile { get; set; }

    /// <summary>
    /// Reset on each call; set when the file and item change orders have the same name and so
    /// neither is chosen.
    /// </summary>
    private bool MultipleChangeOrders { get; set; }

    /// <summary>
    /// Created by SetApprenticeServer and closed in GetPublishFiles' finally block.
    /// </summary>
    private InventorApprenticeServices InventorApprenticeService { get; set; }

    /// <summary>
    /// Created by SetAcCoreConsole; GetPublishFiles takes the layout names from it.
    /// </summary>
    private AcCoreConsoleService AcCoreConsoleService { get; set; }
}
