/*
 * Builds the list of publishing entities and their requests for a Vault source entity named in job
 * parameters. It decides which publish modules apply, which configurations are enabled and named,
 * what target file names result, and whether those targets already exist. There are two paths. The
 * single-entity path (GetPublishingEntitiesByVdfEntity) looks up each target while it builds
 * requests and also works out temporary file names. The pack-and-go path
 * (GetPublishingIdsByVdfEntityAndAssociationsLevelConfig) expands associations, fetches properties
 * and folders in batched calls, builds requests without per-target lookups, and then sets
 * published status in bulk. Both entry points clear and refill the shared Results collection, so
 * it reflects only the latest build.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Holds per-instance state in Results. Both entry points clear it at the start and add to it
    /// while building, so two builds running at once on one instance would clear and mix each
    /// other's results. Every other method reads configuration and services through the VPCCore
    /// supplied by the base class.
    /// </summary>
    public class PublishingEntityLibrary : BaseService
    {
        /// <summary>
        /// The base constructor runs before this body, so VPCCore is already set when Results is
        /// created from it.
        /// </summary>
        public PublishingEntityLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
            Results = new Results(VPCCore);
        }

        /// <summary>
        /// A pure lookup with no side effects. The returned value is never NA, because every
        /// non-throwing case assigns a concrete module and NA or any unmatched job type throws
        /// before the return.
        /// </summary>
        private PublishModuleTypes GetPublishModuleByJobType(PublishingJobTypes jobType)
        {
            // This initial value only satisfies definite assignment; each case that does not throw
            // overwrites it.
            PublishModuleTypes retval = PublishModuleTypes.NA;

            switch (jobType)
            {
                case PublishingJobTypes.AutoCadPdfPublishJob:
                    retval = PublishModuleTypes.AutoCadPdf;
                    break;
                case PublishingJobTypes.AutoCadDwgPublishJob:
                    retval = PublishModuleTypes.AutoCadDwg;
                    break;
                case PublishingJobTypes.AutoCadRasterPublishJob:
                    retval = PublishModuleTypes.AutoCadRaster;
                    break;
                case PublishingJobTypes.OfficePdfPublishJob:
                    retval = PublishModuleTypes.OfficePdf;
                    break;
                case PublishingJobTypes.InventorPdfPublishJob:
                    retval = PublishModuleTypes.InventorPdf;
                    break;
                case PublishingJobTypes.InventorStepPublishJob:
                    retval = PublishModuleTypes.InventorStep;
                    break;
                case PublishingJobTypes.InventorSatPublishJob:
                    retval = PublishModuleTypes.InventorSat;
                    break;
                case PublishingJobTypes.InventorDxfPublishJob:
                    retval = PublishModuleTypes.InventorDxf;
                    break;
                case PublishingJobTypes.InventorDrawingToAutoCadPublishPublishJob:
                    retval = PublishModuleTypes.InventorDrawingToAutoCad;
                    break;
                case PublishingJobTypes.InventorRasterJob:
                case PublishingJobTypes.InventorRasterJobOld:
                    retval = PublishModuleTypes.InventorRaster;
                    break;
                case PublishingJobTypes.InventorGeoPublishJob:
                    retval = PublishModuleTypes.InventorGeo;
                    break;
                case PublishingJobTypes.InventorStlPublishJob:
                    retval = PublishModuleTypes.InventorStl;
                    break;
                case PublishingJobTypes.InventorJtPublishJob:
                    retval = PublishModuleTypes.InventorJt;
                    break;
                case PublishingJobTypes.InventorBomPublishJob:
                    retval = PublishModuleTypes.InventorBom;
                    break;
                case PublishingJobTypes.Inventor3dPdfPublishJob:
                    retval = PublishModuleTypes.Inventor3dPdf;
                    break;
                case PublishingJobTypes.CopyNativeFilesJob:
                    retval = PublishModuleTypes.CopyNativeFiles;
                    break;
                case PublishingJobTypes.UpdateVisualization:
                    retval = PublishModuleTypes.UpdateVisualization;
                    break;
                case PublishingJobTypes.PublishEplanJob:
                    retval = PublishModuleTypes.Eplan;
                    break;
                case PublishingJobTypes.PublishVisualizationJob:
                    retval = PublishModuleTypes.PublishingVisualization;
                    break;
                case PublishingJobTypes.PublishThumbnailJob:
                    retval = PublishModuleTypes.PublishingThumbnail;
                    break;
                case PublishingJobTypes.NA:
                default:
                    // Both legacy and current raster job types map to InventorRaster; NA and
                    // unknown job types throw.
                    throw new ArgumentException(string.Format(Resources.NotSupportedJobType, jobType));
            }

            return retval;
        }

        /// <summary>
        /// Reads the numeric entity id stored under paramName and resolves it, together with the
        /// class id supplied by the caller, to an EntityItem through the core's entity identity
        /// service. For example, a parameter value "1234" with class File becomes entityId 1234,
        /// and the service is asked for file 1234.
        /// </summary>
        public EntityItem GetEntityItemByJobParams(Dictionary<string, string> jobParams,
            string paramName, EntityClassIds entityClassId)
        {
            EntityItem retval = null;
            try
            {
                // A missing parameter yields null rather than an error; callers must handle null.
                if (jobParams.Keys.Contains(paramName))
                {
                    VPCCore.VPLogger.Log(string.Format(Resources.GettingParameterByJobParamsObject, paramName),
                        TraceLevel.Verbose);
                    // GetEntityIdByJobParams relies on the key existing, which the enclosing check
                    // guarantees. Otherwise its dictionary indexer would throw.
                    long entityId = GetEntityIdByJobParams(jobParams, paramName);
                    // -1 means the parameter was empty or whitespace. A non-numeric value instead
                    // makes long.Parse throw inside GetEntityIdByJobParams.
                    if (entityId < 0)
                    {
                        throw new RankException(string.Format(Resources.ItWasNotPossibleToRecognizeAnEntityIdFromTheJobParametersJobParameterValueIs, paramName, jobParams[paramName]));
                    }
                    VPCCore.VPLogger.Log(string.Format(Resources.ParameterValueIs,
                      paramName, entityId), TraceLevel.Verbose);
                    // The class id comes from the caller, not from jobParams.
                    // GetSourceEntityItemByJobParams supplies it by reading the class parameter
                    // first with GetEntityClassIdByParamName.
                    retval = VPCCore.EntityIdentity.GetEntityItemByEntityClassIdAndEntityId(entityClassId, entityId);
                }
                // When the key is absent, retval is still null, and it is returned without any log
                // entry.
                return retval;
            }
            catch (Exception ex)
            {
                // Any failure, including the RankException above, is rewrapped as a plain
                // Exception that keeps only the message.
                throw new Exception(string.Format(Resources.ErrorGettingVaultPublisherConfigurationEntityItemFromJobParameters, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Returns NA when the key is missing or its value is empty or whitespace. Otherwise the
        /// uppercased value is passed to ToEntityClassIdByVaultClassId, and that extension decides
        /// what an unrecognised class string maps to.
        /// </summary>
        public EntityClassIds GetEntityClassIdByParamName(Dictionary<string, string> jobParams,
            string paramName)
        {
            EntityClassIds retval = EntityClassIds.NA;

            try
            {
                if (jobParams.Keys.Contains(paramName))
                {
                    string paramValue = jobParams[paramName];
                    if (!string.IsNullOrWhiteSpace(paramValue))
                    {
                        // The class id is uppercased before mapping, so the parameter value is
                        // matched case-insensitively.
                        retval = paramValue.ToUpper()
                            .ToEntityClassIdByVaultClassId();
                    }
                    // The log entry is written whenever the key exists, after the conversion, even
                    // if the value was blank and retval stayed NA.
                    VPCCore.VPLogger.Log(string.Format(Resources.GettingParameterByJobParamsObject, paramName),
                        TraceLevel.Verbose);
                }
                
                return retval;
            }
            catch (Exception ex)
            {
                // The wrapped message carries the class name, the method name, the parameter name
                // and the inner message. The original exception is not attached as InnerException.
                throw new Exception(string.Format(Resources.ErrorGettingFromJobParameters,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, paramName, ex.Message));
            }
        }

        /// <summary>
        /// Precondition: paramName is a key in jobParams; a missing key throws from the indexer and
        /// is rewrapped below. A value such as " 42 " parses to 42, because long.Parse accepts
        /// leading and trailing white space by default.
        /// </summary>
        private long GetEntityIdByJobParams(Dictionary<string, string> jobParams,
            string paramName)
        {
            // -1 is the result for a blank value. A parsed negative number such as "-5" is also
            // below zero, so GetEntityItemByJobParams rejects it the same way.
            long retval = -1;
            try
            {
                string paramValue = jobParams[paramName];
                if (!string.IsNullOrWhiteSpace(paramValue))
                {
                    retval = long.Parse(paramValue);
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingFromJobParameters,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, paramName, ex.Message));
            }
        }

        /// <summary>
        /// Pure validation: it returns nothing and signals failure only by exception. jobParams is
        /// not read, and entityClassIdParamName only appears in the error text.
        /// </summary>
        public void CheckEntityClassId(Dictionary<string, string> jobParams, string entityClassIdParamName,
            EntityClassIds entityClassId)
        {
            if (entityClassId == EntityClassIds.NA)
            {
                throw new ArgumentException(string.Format(Resources.ItWasNotPossibleToRecognizeAnEntityFromTheJobParametersJobParameterEntityClassIdValueIs, entityClassIdParamName));
            }

            // NA is rejected first with its own message; any other class must be marked
            // publishable by the core.
            if (!VPCCore.IsEntityClassIdPublishable(entityClassId))
            {
                throw new NotImplementedException(string.Format(Resources.PublishingForEntityIsNotImplemented, entityClassId.GetDescription()));
            }
        }

        /// <summary>
        /// Chains the two job-parameter readers: first the source class id, then the id under the
        /// source-entity key. Each layer wraps its own failures, so a message that reaches a caller
        /// can carry several class and method prefixes, one per layer.
        /// </summary>
        public EntityItem GetSourceEntityItemByJobParams(Dictionary<string, string> jobParams)
        {
            try
            {
                EntityClassIds entityClassId = GetEntityClassIdByParamName(jobParams, PublishersKeyWords.SourceEntityClassId);
                // A missing or empty class id parameter means there is no source entity, so null
                // is returned instead of throwing.
                if (entityClassId == EntityClassIds.NA)
                {
                    return null;
                }
                // If the class parameter is present but the id key is absent,
                // GetEntityItemByJobParams returns null, so this method returns null in that case
                // too.
                return GetEntityItemByJobParams(jobParams, PublishersKeyWords.SourceEntityId, entityClassId);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingSourceEntityItemFromJobParameters,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Pack-and-go entry point. It switches on the EntityClassId stored on the EntityItem,
        /// whereas GetPublishingEntitiesByVdfEntity derives the class from the Vault entity. File
        /// and Item expand associations to the configured levels. Folder, ChangeOrder and
        /// CustomEntity throw NotImplementedException. Every other class returns null rather than
        /// an empty list.
        /// </summary>
        public List<PublishingEntity> GetPublishingIdsByVdfEntityAndAssociationsLevelConfig(EntityItem sourceEntity,
            EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            // Results are cleared first so each call reports only the current run's outcomes.
            Results.ClearResultItems();
            // Stays null for the classes in the final case group, so callers have to test for null
            // as well as for an empty list.
            List<PublishingEntity> publishingEntities = null;
            // for nested batch job children
            switch (sourceEntity.EntityClassId)
            {
                case EntityClassIds.File:
                    publishingEntities = GetAllPublishingEntitiesByFileVdfEntity(sourceEntity, associationsLevels,
                        publisherConfigNames);
                    break;
                case EntityClassIds.Folder:
                    publishingEntities = GetPublishingEntitiesByFolderVdfEntity(sourceEntity, associationsLevels,
                        publisherConfigNames);
                    break;
                case EntityClassIds.Item:
                    publishingEntities = GetAllPublishingEntitiesByItemVdfEntity(sourceEntity, associationsLevels,
                        publisherConfigNames);
                    break;
                case EntityClassIds.ChangeOrder:
                    publishingEntities = GetPublishingEntitiesByChangeOrderVdfEntity(sourceEntity, associationsLevels,
                        publisherConfigNames);
                    break;
                case EntityClassIds.CustomEntity:
                    publishingEntities = GetPublishingEntitiesByCustomEntityVdfEntity(sourceEntity, associationsLevels,
                        publisherConfigNames);
                    break;
                case EntityClassIds.NA:
                case EntityClassIds.Batch:
                case EntityClassIds.SolutionChange:
                case EntityClassIds.Request:
                case EntityClassIds.ProjectChange:
                case EntityClassIds.ChangeRequest:
                default:
                    break;
            }

            return publishingEntities;
        }

        /// <summary>
        /// Takes the files that the file service returns for the source and the configured
        /// association levels, and builds publishing entities for all of them in one batch. It then
        /// splits every request's targets by direction to set their published status. The returned
        /// entities are the same objects whose targets the two status passes update.
        /// </summary>
        private List<PublishingEntity> GetAllPublishingEntitiesByFileVdfEntity(EntityItem sourceEntity,
            EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();
            // The number of association levels followed is whatever associationsLevels specifies;
            // this method only hands it on to the file service.
            List<EntityItem> associatedFiles = VPCCore.FileServices.GetAllAssociatedEntityItemsByVdfEntity(
                sourceEntity.VdfEntity, associationsLevels);

            // Requests built here carry target names but no existence lookup. The two status
            // passes below are what set IsFilePublished, PublishedFile and the not-found warnings
            // on each target.
            retval.AddRange(GetPublishingEntitiesByFileVdfEntityForPackAndGo(associatedFiles, publisherConfigNames));

            // The split reads each request's configuration target type. A request whose target
            // type is NA falls into neither list, so the passes below never touch its targets.
            var (fromVaultPublishingRequests, intoVaultPublishingRequests) = CategorizePublishingRequests(retval);

            // out from vault
            List<PublishFile> outVaultPublishedFiles = GetPublishedFiles(fromVaultPublishingRequests);
            // Out-of-vault targets are checked on the local file system, into-vault targets
            // against the document store in one batched lookup.
            UpdatePublishedFilesStatus(outVaultPublishedFiles);

            // into vault
            List<PublishFile> intoVaultPublishedFiles = GetPublishedFiles(intoVaultPublishingRequests);
            UpdateIntoVaultPublishedFilesStatus(intoVaultPublishedFiles);

            return retval;
        }            

        /// <summary>
        /// Returns the out-of-vault list first and the into-vault list second, and the callers
        /// deconstruct them by position. Within each list, requests keep entity order first and
        /// then the order of requests inside each entity.
        /// </summary>
        private (List<PublishingRequest>, List<PublishingRequest>) CategorizePublishingRequests(List<PublishingEntity> publishingEntities)
        {
            var fromVaultRequests = new List<PublishingRequest>();
            var intoVaultRequests = new List<PublishingRequest>();

            foreach (var entity in publishingEntities)
            {
                fromVaultRequests.AddRange(entity.PublishingRequests
                    .Where(r => r.PublishingSettingConfig.PublishingTargetType == PublishingTargetTypes.PublishingOutFromVault)
                    .ToList());

                intoVaultRequests.AddRange(entity.PublishingRequests
                    .Where(r => r.PublishingSettingConfig.PublishingTargetType == PublishingTargetTypes.PublishingIntoVault)
                    .ToList());
            }

            return (fromVaultRequests, intoVaultRequests);
        }

        /// <summary>
        /// Flattens the target files of all given requests into one list, in request order. An
        /// empty request list yields an empty list.
        /// </summary>
        private List<PublishFile> GetPublishedFiles(List<PublishingRequest> requests)
        {
            List<PublishFile> publishedFiles = new List<PublishFile>();
            requests.ForEach(r =>
            {
                publishedFiles.AddRange(r.PublishedFiles);
            });

            return publishedFiles;
        }

        /// <summary>
        /// Out-of-vault status pass. Each target path is tested with File.Exists, which returns
        /// false both for a missing file and for a path the process cannot access, so both cases
        /// end with the not-found warning.
        /// </summary>
        private void UpdatePublishedFilesStatus(List<PublishFile> publishedFiles)
        {
            publishedFiles.ForEach(pf =>
            {
                // A file found on disk marks the target as published; a false value is never
                // reset, so a flag already true stays true.
                if (System.IO.File.Exists(pf.FullFileName))
                {
                    pf.IsFilePublished = true;
                }

                if (!pf.IsFilePublished)
                {
                    pf.ResultItm.Message = string.Format(Resources.FileWasNotFound,
                        pf.FullFileName);
                    // The warning is written to the target's own result item, not to the Results
                    // collection of this class.
                    pf.ResultItm.Result = Results.Warning;
                }
            });
        }

        /// <summary>
        /// Into-vault status pass. A single file-service call resolves all target paths together,
        /// and then each target is matched by name against the returned entities, so there is one
        /// store query per call rather than one per target.
        /// </summary>
        private void UpdateIntoVaultPublishedFilesStatus(List<PublishFile> publishedFiles)
        {
            // Paths are passed in target order without removing duplicates, so two requests aiming
            // at the same path both appear in the query.
            var filePaths = publishedFiles.Select(pf => pf.FullFileName).ToList();
            var publishedFileEntities = VPCCore.FileServices.GetPublishedEntityItemsByFullFileNames(filePaths);
            foreach (var pf in publishedFiles)
            {
                string fileName = Path.GetFileName(pf.FullFileName);
                // Matching is by file name only, case-insensitive, and the first match wins. Two
                // targets with the same name in different folders resolve to the same store file.
                var publishedFileEntity = publishedFileEntities.Find(f => f.Name.Equals(fileName, StringComparison.InvariantCultureIgnoreCase));
                if (publishedFileEntity != null)
                {
                    // PublishedFile is assigned only when a name matches. A target with no match
                    // keeps whatever PublishedFile and IsFilePublished values it already had.
                    pf.PublishedFile = publishedFileEntity;
                    // With the "do not publish if exists" behaviour, a match by name is only
                    // counted as published when it was built from the latest source iteration (see
                    // CheckIsPublishedFileExistForLastSourceFileVersion). Otherwise any match by
                    // name counts.
                    pf.IsFilePublished = VPCCore.Config.Behaviours.DoNotPublishIfPublishedFileAlreadyExists
                        ? CheckIsPublishedFileExistForLastSourceFileVersion(pf.SourceEntity, publishedFileEntity)
                        : pf.PublishedFile != null; 
                }

                // A target with no name match, or one rejected by the iteration check, gets the
                // same not-found warning as the out-of-vault pass.
                if (!pf.IsFilePublished)
                {
                    pf.ResultItm.Message = string.Format(Resources.FileWasNotFound,
                        pf.FullFileName);
                    pf.ResultItm.Result = Results.Warning;
                }
            }
        }

        /// <summary>
        /// Same flow as the file version, but the starting set is the items that the item service
        /// returns from the source's bill of materials for the given levels. Requests are then
        /// built for the files linked to those items, and the same two status passes follow.
        /// </summary>
        private List<PublishingEntity> GetAllPublishingEntitiesByItemVdfEntity(EntityItem sourceEntity,
            EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();
            // associationsLevels controls how far into the bill of materials the item service
            // goes; this method only hands the setting on.
            List<EntityItem> associatedItems = VPCCore.ItemServices.GetAllBomAssociatedEntityItemsByVdfEntity(
                sourceEntity.VdfEntity, associationsLevels);

            // Each returned entity pairs one owning item with one module. Its requests cover that
            // item's associated files that passed the filters.
            retval.AddRange(GetPublishingEntitiesByItemVdfEntityForPackAndGo(associatedItems, publisherConfigNames));

            var (fromVaultPublishingRequests, intoVaultPublishingRequests) = CategorizePublishingRequests(retval);

            // out from vault
            List<PublishFile> outVaultPublishedFiles = GetPublishedFiles(fromVaultPublishingRequests);
            UpdatePublishedFilesStatus(outVaultPublishedFiles);

            // into vault
            List<PublishFile> intoVaultPublishedFiles = GetPublishedFiles(intoVaultPublishingRequests);
            UpdateIntoVaultPublishedFilesStatus(intoVaultPublishedFiles);

            return retval;
        }

        /// <summary>
        /// Single-entity entry point. Unlike the pack-and-go path, each target is looked up while
        /// its request is built, temporary file names are produced, and rejected requests are
        /// reported as Info results. Returns null for the classes in the final case group.
        /// </summary>
        public List<PublishingEntity> GetPublishingEntitiesByVdfEntity(EntityItem publishingEntity, EntityItem sourceEntity,
            List<string> publisherConfigNames)
        {
            Results.ClearResultItems();
            List<PublishingEntity> publishingEntities = null;
            // With no separate source, the published entity is its own source.
            if (sourceEntity == null) 
            {
                sourceEntity = publishingEntity;
            }
            // The branch follows the source entity's class, but the work is done on
            // publishingEntity. For an item, the item is the source and publishingEntity is the
            // file being published.
            switch (sourceEntity.VdfEntity.EntityClass.Id.ToEntityClassIdByVaultClassId())
            {
                case EntityClassIds.File:
                    // For a file source, only publishingEntity is handed on; sourceEntity served
                    // only to choose this branch.
                    publishingEntities = GetPublishingEntitiesByFileVdfEntity(publishingEntity, publisherConfigNames);
                    break;
                case EntityClassIds.Folder:
                    // Folder, change order and custom entity sources throw NotImplementedException
                    // from the called method, so for them this switch never returns normally.
                    publishingEntities = GetPublishingEntitiesByFolderVdfEntity(publishingEntity, null, publisherConfigNames);
                    break;
                case EntityClassIds.Item:
                    // Only this branch passes both entities on. The called method reads the item's
                    // configurations and linked files from sourceEntity.
                    publishingEntities = GetPublishingEntitiesByItemVdfEntity(publishingEntity, sourceEntity,
                        publisherConfigNames);
                    break;
                case EntityClassIds.ChangeOrder:
                    publishingEntities = GetPublishingEntitiesByChangeOrderVdfEntity(publishingEntity, null,
                        publisherConfigNames);
                    break;
                case EntityClassIds.CustomEntity:
                    publishingEntities = GetPublishingEntitiesByCustomEntityVdfEntity(publishingEntity, null,
                        publisherConfigNames);
                    break;
                case EntityClassIds.NA:
                case EntityClassIds.Batch:
                case EntityClassIds.SolutionChange:
                case EntityClassIds.Request:
                case EntityClassIds.ProjectChange:
                case EntityClassIds.ChangeRequest:
                default:
                    break;
            }

            return publishingEntities;
        }

        /// <summary>
        /// Tries every publish module against one file. A module yields an entity only if it has an
        /// enabled configuration allowed by publisherConfigNames, the file fits the module, and at
        /// least one request passes its conditions. For example, an Inventor drawing with enabled
        /// InventorPdf and CopyNativeFiles configurations gives two entities, while an InventorStep
        /// configuration is skipped because a drawing is not a model.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByFileVdfEntity(EntityItem sourceEntity,
            List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();
            // When enabled, the newest version within the revision is published instead of the
            // version passed in.
            if (VPCCore.Config.Behaviours.LatestEntityVersionInRevisionForPubliation)
            {
                // Everything after this point uses the replaced entity, including the log text,
                // the entity's SourceEntity and the request sources.
                sourceEntity = VPCCore.FileServices.GetLastFileEntityRevision(sourceEntity);
            }
            VPCCore.VPLogger.Log(string.Format(Resources.ObtainingSourcePublishingEntities,
                sourceEntity.EntityInfo), TraceLevel.Verbose);

            // Each entity type configuration for the File class is processed in turn, so two such
            // configurations can each produce an entity for the same module.
            var entityConfigs = VPCCore.Config.EntityTypesConfigs
                .Where(e => e.EntityClassId.Equals(EntityClassIds.File));

            foreach (var entityConfig in entityConfigs)
            {
                // Enum.GetValues lists a value once per enum name, and Distinct removes repeated
                // values where two names share one. Each module value is therefore tried at most
                // once per entity type configuration.
                foreach (var module in ((PublishModuleTypes[])Enum.GetValues(typeof(PublishModuleTypes))).Distinct())
                {
                    // NA is not a real module. UpdateVisualization is never produced for files,
                    // and the same exclusion is checked again before the entity is added.
                    if (module.Equals(PublishModuleTypes.NA) ||
                        module.Equals(PublishModuleTypes.UpdateVisualization))
                    {
                        VPCCore.VPLogger.Log(string.Format(
                            Resources.ObtainingPublishingEntitiesWereSkippedForPublishingModuleTypeAndEntityClassId,
                            sourceEntity.EntityInfo, sourceEntity.EntityClassId.GetDescription()), TraceLevel.Verbose);
                        continue;
                    }

                    // Get configurations, filtered by publisherConfigNames
                    var filteredConfigs = entityConfig.GetBaseEntityConfigsByPublishingModule(VPCCore, module, publisherConfigNames);

                    // Needs at least one configuration with Enable set among the filtered ones.
                    // Disabled configurations that pass this test are skipped again one by one
                    // inside GetPublishingRequests.
                    if (!CheckAnyEnabledConfiguration(filteredConfigs))
                    {
                        VPCCore.VPLogger.Log(
                            string.Format(Resources.NoNonfigurationIsEnabledForModule, module.GetDescription()),
                            TraceLevel.Verbose);
                        continue;
                    }


                    // This is a file-type check on the file itself. The check helpers log the
                    // reason when it fails, so nothing more is logged here.
                    if (!IsEntityPublishableByModule(module, sourceEntity))
                        continue;

                    // JobType is set here and in the item single-entity path, but not on the
                    // entities built by the pack-and-go helpers of this class.
                    var pe = new PublishingEntity
                    {
                        Config = VPCCore.Config,
                        SourceEntity = sourceEntity,
                        PublishModuleType = module,
                        JobType = VPCCore.JobServices.GetPublishingJobTypeByPublishingModule(module)
                    };

                    // Requests failing the publishing conditions are reported as Info results and
                    // logged, but not added.
                    GetPublishingRequestsByPublishingModule(pe, sourceEntity, filteredConfigs)
                        .ForEach(pr =>
                        {
                            if (!pr.IsEntityPublishableByPublishingConditions)
                            {
                                var message = string.Format(Resources.EntityDoesNotMeetThePublishingConditionsByConfiguration,
                                        pr.PublishingEntityItem, pr.PublishingSettingConfig.DisplayName);
                                // The Info result is attached to the source entity, so a source
                                // rejected by three configurations gets three separate Info
                                // results.
                                Results.AddResult(pe.SourceEntity.VdfEntity, message, Results.Info);
                                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                                // return only ends this lambda call, so it works like continue
                                // within the ForEach.
                                return;
                            }

                            pe.PublishingRequests.Add(pr);
                        });

                    // Entities with no surviving requests are dropped, so callers never receive
                    // empty entities from this path.
                    if (module != PublishModuleTypes.UpdateVisualization && CheckAnyPublishingRequest(pe))
                    {
                        retval.Add(pe);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Folder publishing is reached from both entry points and throws in both. The message
        /// gives the class description derived from the Vault entity.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByFolderVdfEntity(EntityItem sourceEntity,
            EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            throw new NotImplementedException(string.Format(Resources.IsNotImplementedGettingPublishingEntityFor,
                sourceEntity.VdfEntity.EntityClass.Id.ToEntityClassIdByVaultClassId().GetDescription()));
        }

        /// <summary>
        /// Builds one entity per enabled module of each item type configuration. Its requests come
        /// from files linked to the item through that module's link types, plus the item's
        /// attachments.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByItemVdfEntity(EntityItem publishingEntity, EntityItem sourceEntity,
             List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();
            if (VPCCore.Config.Behaviours.LatestEntityVersionInRevisionForPubliation)
            {
                // Only sourceEntity is replaced by the newest item version in the revision;
                // associations and logging below use the replaced item.
                sourceEntity = VPCCore.ItemServices.GetLastItemEntityRevision(sourceEntity);
            }
            VPCCore.VPLogger.Log(string.Format("Obtaining publishing entities for the Source {0}...",
                sourceEntity.EntityInfo), TraceLevel.Verbose);

            var entityConfigs = VPCCore.Config.EntityTypesConfigs
                .Where(e => e.EntityClassId.Equals(EntityClassIds.Item));

            foreach (var entityConfig in entityConfigs)
            {
                // Only modules with at least one enabled configuration on the item type are
                // considered, listed once each.
                var publishModuleTypes = entityConfig.AllPublishingModuleConfigurations
                    .Where(w => w.Enable)
                    .Select(s => s.PublishModuleType).Distinct();

                // The modules here come from the item configuration's own enabled entries, not
                // from the whole enum as in the file path.
                foreach (var module in publishModuleTypes)
                {
                    // NA is skipped here rather than filtered in the query above, so an enabled
                    // configuration with module NA produces no entity.
                    if (module.Equals(PublishModuleTypes.NA))
                        continue;

                    // Get publishing module configurations, filtered by publisherConfigNames
                    var filteredConfigs = entityConfig.GetBaseEntityConfigsByPublishingModule(VPCCore, module, publisherConfigNames);

                    if (!CheckAnyEnabledConfiguration(filteredConfigs))
                        continue;

                    var pe = new PublishingEntity
                    {
                        Config = VPCCore.Config,
                        SourceEntity = sourceEntity,
                        PublishModuleType = module,
                        JobType = VPCCore.JobServices.GetPublishingJobTypeByPublishingModule(module)
                    };

                    // Each module defines which item-file link types it uses; see
                    // GetAssociatedFilesByPublishModule.
                    var associatedFiles = GetAssociatedFilesByPublishModule(sourceEntity.VdfEntity, module);
                    // Each linked file is first checked for module fit. It then yields one request
                    // per enabled matching configuration, and all of these are gathered into the
                    // single entity for this module.
                    foreach (var associatedFile in associatedFiles)
                    {
                        if (!IsEntityPublishableByModule(module, associatedFile))
                            continue;

                        GetPublishingRequests(pe, associatedFile, filteredConfigs).ForEach(pr =>
                        {
                            if (!pr.IsEntityPublishableByPublishingConditions)
                            {
                                var message = string.Format(Resources.EntityDoesNotMeetThePublishingConditionsByConfiguration,
                                            pr.PublishingEntityItem, pr.PublishingSettingConfig.DisplayName);
                                Results.AddResult(pe.SourceEntity.VdfEntity, message, Results.Info);
                                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                                return;
                            }

                            pe.PublishingRequests.Add(pr);
                        });
                    }

                    // Unlike the file path, UpdateVisualization is not excluded here. An enabled
                    // UpdateVisualization configuration on the item type can therefore produce an
                    // entity, provided a linked file supports a DWF visualization attachment.
                    if (CheckAnyPublishingRequest(pe))
                    {
                        retval.Add(pe);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns the files linked to an item for one module. The module selects the link-type
        /// flags handed to the item service, and the item's attachments are appended after the
        /// links for every handled module except thumbnails. Inventor3dPdf and NA have no case here
        /// and give an empty list.
        /// </summary>
        public List<EntityItem> GetAssociatedFilesByPublishModule(IEntity vdfEntity, PublishModuleTypes pm)
        {
            // Links come first and attachments after. Nothing here removes duplicates between the
            // two lists.
            var associatedFiles = new List<EntityItem>();

            VPCCore.VPLogger.Log($"Obtaining associations for entity '{vdfEntity.EntityName}' and publishing type '{pm.GetDescription()}'.", TraceLevel.Verbose);

            switch (pm)
            {
                case PublishModuleTypes.AutoCadDwg:
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.AutoCadRaster:
                    // typeOpt is declared in this first section and assigned again in the later
                    // sections. That is allowed because all switch sections share one scope, and
                    // each section assigns the variable before using it.
                    ItemFileLnkTypOpt typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary |
                        ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.InventorDrawingToAutoCad:
                case PublishModuleTypes.InventorPdf:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.InventorRaster:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard |
                        ItemFileLnkTypOpt.eItemFileLnkTypOpt_ReferenceAll;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.InventorDxf:
                case PublishModuleTypes.InventorSat:
                case PublishModuleTypes.InventorStep:
                case PublishModuleTypes.InventorGeo:
                case PublishModuleTypes.InventorStl:
                case PublishModuleTypes.InventorJt:
                case PublishModuleTypes.InventorBom:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard |
                        ItemFileLnkTypOpt.eItemFileLnkTypOpt_Reference;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.OfficePdf:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary |
                        ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.Eplan:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary |
                        ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.CopyNativeFiles:
                    // The None flag is included together with Primary and Hard; the exact meaning
                    // of this combination is defined by the Vault item-file link API.
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary | 
                              ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard | 
                              ItemFileLnkTypOpt.eItemFileLnkTypOpt_None;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.UpdateVisualization:
                case PublishModuleTypes.PublishingVisualization:
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary | 
                              ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard | 
                              ItemFileLnkTypOpt.eItemFileLnkTypOpt_None;
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAttachmentEntityItemsByItemVdfEntity(vdfEntity));
                    break;
                case PublishModuleTypes.PublishingThumbnail:
                    // Thumbnails use only primary links and, unlike the other modules, no
                    // attachments.
                    typeOpt = ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary;
                    // No attachment call follows, so an item's attachments never become thumbnail
                    // sources through this method.
                    associatedFiles.AddRange(VPCCore.ItemServices.GetAssociationEntityItemsByItemVdfEntity(vdfEntity, typeOpt));
                    break;
                case PublishModuleTypes.NA:
                default:
                    break;
            }
            return associatedFiles;
        }

        /// <summary>
        /// Change orders are reached from both entry points and throw in both, like folders and
        /// custom entities.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByChangeOrderVdfEntity(EntityItem sourceEntity,
             EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            throw new NotImplementedException(string.Format(Resources.IsNotImplementedGettingPublishingEntityFor,
                sourceEntity.VdfEntity.EntityClass.Id.ToEntityClassIdByVaultClassId().GetDescription()));
        }

        private List<PublishingEntity> GetPublishingEntitiesByCustomEntityVdfEntity(EntityItem sourceEntity,
             EntityAssociationsLevelsConfig associationsLevels, List<string> publisherConfigNames)
        {
            throw new NotImplementedException(string.Format(Resources.IsNotImplementedGettingPublishingEntityFor,
                sourceEntity.VdfEntity.EntityClass.Id.ToEntityClassIdByVaultClassId().GetDescription()));
        }

        /// <summary>
        /// The result sink shared by every build on this instance. Both entry points clear it, and
        /// the single-entity path adds Info entries for requests that fail their conditions. The
        /// setter is internal, so code in the same assembly can swap in another collection.
        /// </summary>
        internal Results Results { get; set; }

        /// <summary>
        /// Copies the current configuration through its own Clone. The as cast yields null rather
        /// than throwing if Clone returns something that is not a PublisherConfig.
        /// </summary>
        internal PublisherConfig CloneConfiguration()
        {
            try
            {
                // Any exception from Clone is rewrapped with the class and method names and the
                // inner message only.
                return VPCCore.Config.Clone() as PublisherConfig;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CloneConfigurationError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Front end of the single-entity request builder. It handles the EPLAN project case and
        /// otherwise hands the file straight to GetPublishingRequests.
        /// </summary>
        private List<PublishingRequest> GetPublishingRequestsByPublishingModule(PublishingEntity pe, EntityItem ei,
            List<PublishingModuleConfiguration> configs)
        {
            List<PublishingRequest> requests = new List<PublishingRequest>();

            // Same .zw1 handling as the pack-and-go path: requests come from the related .zip and
            // .pdf entities, not from the project file.
            if (pe.PublishModuleType == PublishModuleTypes.Eplan && 
                ei.SourceVdfEntity.EntityClass.Id == EntityClassIds.File.ToVaultEntityClassId() && 
                Path.GetExtension(ei.Name).Equals(EplanPublishingFiles.Zw1.GetFileExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                // The separator comes from the first EPLAN-specific configuration in configs, or
                // from a newly constructed default when there is none. It is passed to the file
                // service, which uses it to find the related files.
                var cmpEntities = VPCCore.FileServices.GetEplanFileEntitySourceEntityAndExtension(ei, EplanPublishingFiles.Zip.GetFileExtension(),
                    (configs.Select(c => c.BaseSpecificConfig).OfType<EplanSpecificConfiguration>().FirstOrDefault() ?? new EplanSpecificConfiguration()).Separator);
                foreach (var cmpEnt in cmpEntities)
                {
                    requests.AddRange(GetPublishingRequests(pe, cmpEnt, configs));
                }

                // The PDF lookup runs after the ZIP lookup, so in the returned list ZIP-based
                // requests come before PDF-based ones.
                var epdfEntities = VPCCore.FileServices.GetEplanFileEntitySourceEntityAndExtension(ei, EplanPublishingFiles.Pdf.GetFileExtension(),
                    (configs.Select(c => c.BaseSpecificConfig).OfType<EplanSpecificConfiguration>().FirstOrDefault() ?? new EplanSpecificConfiguration()).Separator);
                foreach (var epdfEnt in epdfEntities)
                {
                    requests.AddRange(GetPublishingRequests(pe, epdfEnt, configs));
                }
            }
            else
            {
                requests = GetPublishingRequests(pe, ei, configs);
            }

            return requests;
        }

        /// <summary>
        /// For one entity and one file, creates a request for each enabled configuration that
        /// passes the EPLAN link check. It resolves what is actually published and tests the
        /// conditions. For requests that pass, it builds target names, looks each target up and
        /// derives temporary names. Rejected requests are still returned, with their flag false, so
        /// the caller can report them.
        /// </summary>
        private List<PublishingRequest> GetPublishingRequests(PublishingEntity pe, EntityItem ei,
            List<PublishingModuleConfiguration> configs)
        {
            var retval = new List<PublishingRequest>();
            try
            {
                VPCCore.VPLogger.Log(string.Format(Resources.ObtainingPublishingRequestsFor, ei.EntityInfo), TraceLevel.Verbose);
                // The log above already dereferences ei, so a null ei throws before this check and
                // ends up in the wrapping exception.
                if (pe == null || ei == null)
                {
                    return retval;
                }
                // The caller has already narrowed configs to one module, so each pass here handles
                // one configuration of that module.
                foreach (var pmc in configs)
                {
                    if (!pmc.Enable)
                    {
                        VPCCore.VPLogger.Log(string.Format(Resources.ObtainingPublishingRequestsWereSkippedConfigurationIsNotEnabled,
                            pmc.DisplayName), TraceLevel.Verbose);
                        continue;
                    }
                    // For EPLAN, a configuration applies only when the file's link to the item
                    // equals the link type it names. This cast assumes EPLAN configs always carry
                    // an EplanSpecificConfiguration.
                    if (pe.PublishModuleType == PublishModuleTypes.Eplan && 
                        ei.ItemFileLink != ((EplanSpecificConfiguration)pmc.BaseSpecificConfig).FileLinkToItem)
                    {
                        VPCCore.VPLogger.Log(string.Format(Resources.ObtainingPublishingRequestsWereSkippedLinkBetweenFileAndItemIsNotLinkTypeInConfiguration,
                            ei.ItemFileLink.GetDescription(),
                            ((EplanSpecificConfiguration)pmc.BaseSpecificConfig).FileLinkToItem.GetDescription(),
                            pmc.DisplayName),TraceLevel.Verbose);
                        continue;
                    }

                    // SourceEntityItem is the entity-level source (the file or the owning item).
                    // PublishingEntityItem, set below, is the entity that gets converted.
                    var pr = new PublishingRequest
                    {
                        SourceEntityItem = pe.SourceEntity,
                        PublishingSettingConfig = pmc
                    };

                    if (pe.PublishModuleType == PublishModuleTypes.PublishingVisualization)
                    {
                        // For visualization publishing, the published entity is the source's
                        // visualization file, which may be null. The config's extension is set
                        // from it; the mutation changes the shared config object.
                        pr.PublishingEntityItem = VPCCore.FileServices.GetVisualization(ei);
                        // GetRightExtension is computed from the visualization entity. It returns
                        // null when that entity is missing, and the null is then stored on the
                        // configuration.
                        string extension = GetRightExtension(pmc, pr);
                        ((PublishingVisualizationConfiguration)pr.PublishingSettingConfig).SetVisualizationExtensions = extension;
                    }
                    else
                    {
                        pr.PublishingEntityItem = ei;
                    }

                    // For visualization publishing without a visualization file,
                    // PublishingEntityItem is null and SourceFullFileName stays unset. The
                    // condition checks below still run with that null.
                    if (pr.PublishingEntityItem != null)
                    {
                        // The local copy of the source is named after the entity in the root temp
                        // folder; with no visualization, no source path is set.
                        pr.SourceFullFileName = Path.Combine(FolderLibrary.GetRootTempFolder,
                            pr.PublishingEntityItem.VdfEntity.EntityName);
                        VPCCore.VPLogger.Log(string.Format(Resources.SetPublishingSourceFullFileName, pr.SourceFullFileName), TraceLevel.Verbose);
                    }
                    
                    // Conditions are checked with the original file ei, so for visualizations both
                    // the visualization and its source file are tested.
                    pr.IsEntityPublishableByPublishingConditions = IsEntityPublishable(pr, ei);
                    if (pr.IsEntityPublishableByPublishingConditions)
                    {
                        List<PublishFile> targetPublishingFiles = new List<PublishFile>();
                        // The folder and property arguments are null here, whereas the pack-and-go
                        // call passes a prefetched folder and property values.
                        List<PublishFile> publishingFullFileNames = VPCCore.NamingBuilder.GetPublishingFullFileNames(pr.PublishingSettingConfig, ei, pe.SourceEntity,
                            pr.PublishingEntityItem, null, null, null);
                        foreach (PublishFile pf in publishingFullFileNames)
                        {
                            // Out-of-vault targets are checked on disk, into-vault targets in the
                            // store. A false result still keeps the target and records a Warning.
                            bool isPublishedFile = VPCCore.PublishingEntityServices.FindPublishedFileByStandardPublishingModules(pr, pf,
                                pe.Config.Behaviours.DoNotPublishIfPublishedFileAlreadyExists, out EntityItem publishedFile);
                            pf.IsFilePublished = isPublishedFile;
                            pf.PublishedFile = publishedFile;
                            // Each target records the configuration that produced it; the
                            // pack-and-go path does the same.
                            pf.PublishingSettingConfig = pr.PublishingSettingConfig;
                            if (!pf.IsFilePublished)
                            {
                                pf.ResultItm.Message = string.Format(Resources.FileWasNotFound,
                                    pf.FullFileName);
                                pf.ResultItm.Result = Results.Warning;
                            }
                            targetPublishingFiles.Add(pf);
                        }
                        // ToArray only builds an intermediate array; the same PublishFile objects
                        // are added to the request.
                        pr.TargetPublishingFiles.AddRange(targetPublishingFiles.ToArray());
                        // Temporary names are built after target files are added, because the
                        // raster bitmap method derives them from the target names.
                        pr.TempPublishingFullFileNames.AddRange(GetTemporaryFileNames(pr, ei));
                        retval.Add(pr);
                    }                   
                }
                return retval;
            }
            catch (Exception ex)
            {
                // The null-conditional accesses keep the wrapper from throwing when pe or its
                // source entity is null. In that case the class part of the message is empty.
                throw new Exception(string.Format(
                    Resources.UnableToRetrieveFilesForPublicationFromEntity,
                    GetType().Name, MethodBase.GetCurrentMethod().Name,
                    pe?.SourceEntity?.EntityClassId.GetDescription(), ex.Message));
            }
        }        

        /// <summary>
        /// Computes the extension to store on a visualization configuration for the resolved
        /// visualization file. Returns null when the request has no visualization entity. The
        /// result depends on whether the configured naming already includes the system Extension
        /// property.
        /// </summary>
        private static string GetRightExtension(PublishingModuleConfiguration pmc, PublishingRequest pr)
        {
            // settings and settings.Name are read directly without null checks, so a configuration
            // without naming settings throws here.
            Namings settings = pmc.PublishingFileNameSettings;
            bool createNewExtension = true;
            string newExtension = null;
            // An empty naming list keeps the default, the double extension.
            if (settings.Name.Count == 0)
            {
                createNewExtension = true;
            }
            else
            {
                // Any single matching naming item turns the double extension off; further items
                // cannot turn it back on.
                foreach (NamingItem item in settings.Name)
                {
                    // When the naming already uses the system Extension property, only the last
                    // extension is used, so it is not duplicated.
                    if (item.NamingType == NamingTypes.ByVaultProperty && item.PropertyProjectName.Property.VdfProperty.IsSystem
                        && item.PropertyProjectName.Property.VdfProperty.SystemName == "Extension")
                    {
                        createNewExtension = false;
                    }
                }
            }

            // Without a visualization entity neither branch runs, and the method returns null.
            if (pr.PublishingEntityItem != null)
            {
                if (createNewExtension)
                {
                    // Keeps a double extension. For example, "part.ipt.dwf" gives ".ipt" + ".dwf"
                    // = ".ipt.dwf", lowercased. A single-extension name like "part.dwf" gives
                    // ".dwf".
                    newExtension = (Path.GetExtension(Path.GetFileNameWithoutExtension(pr.PublishingEntityItem?.Name)) + Path.GetExtension(pr.PublishingEntityItem?.Name)).ToLower();
                }
                else
                {
                    // With the double extension off, "part.ipt.dwf" gives ".dwf", lowercased.
                    newExtension = Path.GetExtension(pr.PublishingEntityItem?.Name).ToLower();
                }
            }

            return newExtension;
        }

        /// <summary>
        /// Produces the intermediate file paths under the publishing temp folder for one request.
        /// Every module other than InventorRaster gets exactly one path. InventorRaster gets one
        /// path per distinct target name with the bitmap method, or a single PDF path with the PDF
        /// method.
        /// </summary>
        private List<string> GetTemporaryFileNames(PublishingRequest pr, EntityItem ei)
        {
            var retval = new List<string>();
            VPCCore.VPLogger.Log(string.Format(Resources.ObtainTemporaryPublishingFullFileNamesForEntity, ei.Name), TraceLevel.Verbose);
            var tempFolderPath = FolderLibrary.GetPublishingTempFolder;

            if (pr.PublishingSettingConfig.PublishModuleType != PublishModuleTypes.InventorRaster)
            {
                // DWG output uses a unique temp file name, while other modules reuse the entity
                // name with the target extension. Path.GetRandomFileName creates no file on disk.
                var fileName = pr.PublishingSettingConfig.PublishModuleType == PublishModuleTypes.AutoCadDwg
                    ? Path.GetRandomFileName()
                    : ei.VdfEntity.EntityName;
                // Example: entity "A100.idw" with ".pdf" from the file service gives A100.pdf in
                // the temp folder. For AutoCadDwg, a random name such as "k3v9x2qa.m1t" becomes
                // "k3v9x2qa" with the DWG extension supplied by the file service.
                var tempPublishingFullFileName = Path.Combine(tempFolderPath, Path.ChangeExtension(fileName, VPCCore.FileServices.GetExtensions(pr.PublishingSettingConfig, ei)));
                retval.Add(tempPublishingFullFileName);
                VPCCore.VPLogger.Log(string.Format(Resources.AddPublishingTemporaryFullFileName, tempPublishingFullFileName), TraceLevel.Verbose);
                return retval;
            }

            // The as cast gives null for a raster configuration without an
            // InventorRasterSpecificConfiguration. Then neither branch runs and the list stays
            // empty.
            var inventorRasterSpecificConfiguration = pr.PublishingSettingConfig.BaseSpecificConfig as InventorRasterSpecificConfiguration;
            if (inventorRasterSpecificConfiguration is not null)
            {
                var tempPublishingFullFileName = string.Empty;
                // Bitmap temp names come from pr.TargetPublishingFiles, so they can only be
                // derived after the targets have been added to the request.
                if (inventorRasterSpecificConfiguration.RasterPublicationMethod == RasterPublicationMethods.BitmapMethod)
                {
                    // For the bitmap raster method, there is one temp file per distinct target
                    // file name, compared case-insensitively. An empty target list yields no temp
                    // names.
                    pr.TargetPublishingFiles.ForEach(pf =>
                    {
                        // Only the file name of each target is kept, so targets with the same name
                        // in different folders share one temp path.
                        tempPublishingFullFileName = Path.Combine(tempFolderPath, Path.GetFileName(pf.FullFileName));
                        if (!retval.Exists(p => p.Equals(tempPublishingFullFileName, StringComparison.InvariantCultureIgnoreCase)))
                        {
                            retval.Add(tempPublishingFullFileName);
                            VPCCore.VPLogger.Log(string.Format(Resources.AddPublishingTemporaryFullFileName, 
                                tempPublishingFullFileName), TraceLevel.Verbose);
                        }
                    });
                }
                else if (inventorRasterSpecificConfiguration.RasterPublicationMethod == RasterPublicationMethods.PdfMethod)
                {
                    // The PDF raster method produces a single intermediate PDF named after the
                    // entity.
                    tempPublishingFullFileName = Path.Combine(tempFolderPath, Path.ChangeExtension(ei.VdfEntity.EntityName, ".pdf"));
                    retval.Add(tempPublishingFullFileName);
                    VPCCore.VPLogger.Log(string.Format(Resources.AddPublishingTemporaryFullFileName,
                                tempPublishingFullFileName), TraceLevel.Verbose);
                }
            }

            return retval;
        }

        /// <summary>
        /// Chooses the condition check by module. Visualization applies both the visualization
        /// rules and the conditions on the original file. InventorRaster first compares the
        /// document kind with the configured source document type. Every other module applies the
        /// plain conditions to the source and the published entity.
        /// </summary>
        private bool IsEntityPublishable(PublishingRequest pr, EntityItem sourceFileForVisualization)
        {
            bool retval = false;

            if (pr.PublishingSettingConfig.PublishModuleType == PublishModuleTypes.PublishingVisualization)
            {
                retval =
                    VPCCore.PublishingConditionServices.IsVisualizationPublishableByConfig(sourceFileForVisualization,
                        pr.PublishingEntityItem, pr.PublishingSettingConfig)
                    && IsEntityPublishableByPublishingConditions(pr.SourceEntityItem, sourceFileForVisualization,
                        pr.PublishingSettingConfig);
            }
            else if (pr.PublishingSettingConfig.PublishModuleType == PublishModuleTypes.InventorRaster)
            {
                // A direct cast, so at this point a raster configuration is expected to carry an
                // InventorRasterSpecificConfiguration. Example: a part with SourceDocumentType
                // Drawing is rejected, as is a drawing with Model, while an assembly with Model
                // goes on to the conditions. The helpers log a message whenever their own test
                // fails during this comparison.
                InventorRasterSpecificConfiguration obj = (InventorRasterSpecificConfiguration)pr.PublishingSettingConfig.BaseSpecificConfig;

                // && binds tighter than ||, so this reads as (model and config wants drawing) or
                // (drawing and config wants model). Either mismatch rejects the request without
                // checking the conditions.
                if (CheckEntityIsInventorModel(pr.PublishingEntityItem) &&
                    obj.SourceDocumentType == RasterSourceDocumentTypes.Drawing ||
                    CheckEntityIsInventorDrawing(pr.PublishingEntityItem) &&
                    obj.SourceDocumentType == RasterSourceDocumentTypes.Model)
                {
                    retval = false;
                }
                else
                {
                    retval = IsEntityPublishableByPublishingConditions(pr.SourceEntityItem, pr.PublishingEntityItem,
                        pr.PublishingSettingConfig);
                }
            }
            else
            {
                retval = IsEntityPublishableByPublishingConditions(pr.SourceEntityItem, pr.PublishingEntityItem,
                    pr.PublishingSettingConfig);
            }

            return retval;
        }

        /// <summary>
        /// Both the request's source entity and the published entity must meet the configuration's
        /// conditions. Example: an item source and its drawing file have different iteration ids,
        /// so both are checked; a file published as itself has equal ids and is checked once.
        /// </summary>
        public bool IsEntityPublishableByPublishingConditions(EntityItem sourceEntityItem, EntityItem publishingEntityItem,
            PublishingModuleConfiguration pmc)
        {
            VPCCore.VPLogger.Log(Resources.EntityPublishableCheck, TraceLevel.Verbose);
            bool retval = false;

            bool isSourceEntityPublishable = true;
            // The names are swapped relative to their content: this variable holds the source
            // entity check, and the other holds the published entity check.
            bool isPublishingEntityPublishable = VPCCore.PublishingConditionServices.IsEntityPublishable(sourceEntityItem, pmc);

            // The second entity is only checked when it is a different iteration; when both are
            // the same iteration, one check covers both. A null publishingEntityItem differs here
            // and is passed on to the condition check.
            if (sourceEntityItem.VdfEntity.EntityIterationId != publishingEntityItem?.VdfEntity.EntityIterationId)
            {
                isSourceEntityPublishable = VPCCore.PublishingConditionServices.IsEntityPublishable(publishingEntityItem, pmc);
            }
            
            if (isPublishingEntityPublishable && isSourceEntityPublishable)
            {
                VPCCore.VPLogger.Log(Resources.EntityPublishableCheckWasSuccessful, TraceLevel.Verbose);
                retval = true;
            }
           
            return retval;
        }

        /// <summary>
        /// Decides from the file type alone whether a module can process the entity. Only a
        /// positive result is logged here, because the helpers log negative ones. NA and unknown
        /// modules give false with no log entry.
        /// </summary>
        public bool IsEntityPublishableByModule(PublishModuleTypes pm, EntityItem sourceEntity)
        {
            bool retval = false;
            switch (pm)
            {
                case PublishModuleTypes.AutoCadDwg:
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.AutoCadRaster:
                    retval = CheckEntityIsAutoCadDrawing(sourceEntity);
                    break;
                case PublishModuleTypes.InventorDrawingToAutoCad:
                case PublishModuleTypes.InventorPdf:
                    retval = CheckEntityIsInventorDrawing(sourceEntity);
                    break;
                case PublishModuleTypes.InventorRaster:
                    retval = CheckEntityIsInventorDocumentForRaster(sourceEntity);
                    break;
                case PublishModuleTypes.InventorDxf:
                case PublishModuleTypes.InventorGeo:
                    retval = CheckEntityIsInventorSheetMetalPart(sourceEntity);
                    break;
                case PublishModuleTypes.InventorSat:
                case PublishModuleTypes.InventorStep:
                case PublishModuleTypes.InventorStl:
                case PublishModuleTypes.InventorJt:
                case PublishModuleTypes.Inventor3dPdf:
                    retval = CheckEntityIsInventorModel(sourceEntity);
                    break;
                case PublishModuleTypes.InventorBom:
                    retval = CheckEntityIsInventorAssembly(sourceEntity);
                    break;
                case PublishModuleTypes.OfficePdf:
                    retval = CheckEntityIsOfficeDocument(sourceEntity);
                    break;
                case PublishModuleTypes.Eplan:
                    retval = CheckEntityIsEplanDocument(sourceEntity);
                    break;
                case PublishModuleTypes.CopyNativeFiles:
                case PublishModuleTypes.PublishingThumbnail:
                    // Copying native files and thumbnails applies to any file type.
                    retval = true;
                    break;
                case PublishModuleTypes.UpdateVisualization:
                case PublishModuleTypes.PublishingVisualization:
                    // Both visualization modules need a file type that the file service reports as
                    // supporting a DWF visualization attachment.
                    retval = CheckEntityIsDocumentSupportDwf(sourceEntity);
                    break;
                case PublishModuleTypes.NA:
                    break;
                default:
                    break;
            }

            if (retval)
            {
                VPCCore.VPLogger.Log(string.Format(Resources.EntityIsPublishableByPublishingModule, sourceEntity.Name, pm.GetDescription()), TraceLevel.Verbose);
            }
            return retval;
        }

        /// <summary>
        /// A fixed membership test on the module type with no configuration lookup. Only
        /// InventorDrawingToAutoCad and InventorRaster count as multi-sheet.
        /// </summary>
        public bool IsMultiSheetPublishingModule(PublishModuleTypes publishModuleType)
        {
            return publishModuleType == PublishModuleTypes.InventorDrawingToAutoCad
                || publishModuleType == PublishModuleTypes.InventorRaster;
        }

        /// <summary>
        /// Covers the three AutoCAD modules and all eleven Inventor modules. OfficePdf, Eplan,
        /// CopyNativeFiles and the visualization and thumbnail modules return false.
        /// </summary>
        public bool IsModuleAllowedApplicationProcesses(PublishModuleTypes publishModuleType)
        {
            return publishModuleType == PublishModuleTypes.AutoCadDwg
                || publishModuleType == PublishModuleTypes.AutoCadPdf
                || publishModuleType == PublishModuleTypes.AutoCadRaster
                || publishModuleType == PublishModuleTypes.InventorDrawingToAutoCad
                || publishModuleType == PublishModuleTypes.InventorDxf
                || publishModuleType == PublishModuleTypes.InventorPdf
                || publishModuleType == PublishModuleTypes.InventorRaster
                || publishModuleType == PublishModuleTypes.InventorSat
                || publishModuleType == PublishModuleTypes.InventorStep
                || publishModuleType == PublishModuleTypes.InventorGeo
                || publishModuleType == PublishModuleTypes.InventorStl
                || publishModuleType == PublishModuleTypes.InventorJt
                || publishModuleType == PublishModuleTypes.InventorBom
                || publishModuleType == PublishModuleTypes.Inventor3dPdf;
        }

        /// <summary>
        /// The same set as IsModuleAllowedApplicationProcesses without the three AutoCAD modules.
        /// InventorDrawingToAutoCad counts as an Inventor module.
        /// </summary>
        public bool IsInventorModule(PublishModuleTypes publishModuleType)
        {
            return publishModuleType == PublishModuleTypes.InventorDrawingToAutoCad
                || publishModuleType == PublishModuleTypes.InventorDxf
                || publishModuleType == PublishModuleTypes.InventorPdf
                || publishModuleType == PublishModuleTypes.InventorRaster
                || publishModuleType == PublishModuleTypes.InventorSat
                || publishModuleType == PublishModuleTypes.InventorStep
                || publishModuleType == PublishModuleTypes.InventorGeo
                || publishModuleType == PublishModuleTypes.InventorStl
                || publishModuleType == PublishModuleTypes.InventorJt
                || publishModuleType == PublishModuleTypes.InventorBom
                || publishModuleType == PublishModuleTypes.Inventor3dPdf;
        }

        /// <summary>
        /// Looks only at the module type, so InventorRaster configured with its PDF method does not
        /// count as a PDF publication here.
        /// </summary>
        public bool IsPdfPublicationModule(PublishModuleTypes publishModuleType)
        {
            switch (publishModuleType)
            {
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.InventorPdf:
                case PublishModuleTypes.Inventor3dPdf:
                case PublishModuleTypes.OfficePdf:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Throws when the core or its configuration is null, putting the specific reason inside a
        /// wrapping message; it returns silently otherwise.
        /// </summary>
        public void BaseConfigurationTests()
        {
            try
            {
                // The core is checked first because reading Config through a null core would throw
                // a NullReferenceException instead of the intended message.
                if (VPCCore == null)
                {
                    throw new Exception(Resources.TheVaultPublisherConfigurationCoreObjectIsNull);
                }

                if (VPCCore.Config == null)
                {
                    throw new Exception(Resources.TheVaultPublisherConfigurationSettingsObjectIsNull);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.BaseConfigurationTestError, 
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// True when the entity holds at least one request. The single-entity paths use it to drop
        /// entities that ended up empty.
        /// </summary>
        private bool CheckAnyPublishingRequest(PublishingEntity pe)
        {
            return pe.PublishingRequests.Any();
        }

        /// <summary>
        /// This and the other Check helpers below share one shape: ask the file service about the
        /// Vault entity, log a verbose reason when the answer is no, and return the answer.
        /// </summary>
        private bool CheckEntityIsAutoCadDrawing(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsAutoCadDrawing(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotAutoCadDrawing, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// False for an empty list, so a module without any filtered configuration is skipped the
        /// same way as one whose configurations are all disabled.
        /// </summary>
        private bool CheckAnyEnabledConfiguration(List<PublishingModuleConfiguration> configs)
        {
            return configs.Any(a => a.Enable);
        }

        private bool CheckEntityIsInventorDrawing(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsInventorDrawing(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotInventorDrawing, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        private bool CheckEntityIsInventorSheetMetalPart(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsInventorSheetMetalPart(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotInventorSheetMetalPart, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// A model here is an Inventor part or assembly. The part query is only made when the
        /// entity is not an assembly.
        /// </summary>
        private bool CheckEntityIsInventorModel(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsInventorAssembly(sourceEntity.VdfEntity) &&
                !VPCCore.FileServices.IsInventorPart(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotInventorModel, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Uses the not-a-model message for any non-assembly, so a part rejected for BOM publishing
        /// logs the same text as a drawing.
        /// </summary>
        private bool CheckEntityIsInventorAssembly(EntityItem sourceEntity)
        {
            if (!VPCCore.FileServices.IsInventorAssembly(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotInventorModel, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts a part, an assembly or a drawing. Which of these is actually wanted is decided
        /// later in IsEntityPublishable, by comparing with the raster source document type.
        /// </summary>
        private bool CheckEntityIsInventorDocumentForRaster(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsInventorAssembly(sourceEntity.VdfEntity) &&
                !VPCCore.FileServices.IsInventorPart(sourceEntity.VdfEntity) &&
                !VPCCore.FileServices.IsInventorDrawing(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotInventorModelOrInventorDrawing, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        private bool CheckEntityIsOfficeDocument(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsMsOfficeDocument(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotMicrosoftOfficeDocument, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        private bool CheckEntityIsDocumentSupportDwf(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsDocumentSupportedDwf(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.DocumentDoesNotSupportTheDwfVisualizationAttachment, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        private bool CheckEntityIsEplanDocument(EntityItem sourceEntity)
        {
            bool retval = true;
            if (!VPCCore.FileServices.IsEplanDocument(sourceEntity.VdfEntity))
            {
                string message = string.Format(Resources.IsNotEplanDocument, sourceEntity.Name);
                VPCCore.VPLogger.Log(message, TraceLevel.Verbose);
                retval = false;
            }
            return retval;
        }

        /// <summary>
        /// Decides whether one target already exists: out-of-vault targets by path on disk,
        /// into-vault targets by a store lookup chosen by the source's class, with the iteration
        /// check when the behaviour flag asks for it. publishedFileEntity stays null for
        /// out-of-vault targets.
        /// </summary>
        private bool FindPublishedFileByStandardPublishingModules(PublishingRequest pr, PublishFile pf,
            bool doNotPublishIfPublishedFileAlreadyExists, out EntityItem publishedFileEntity)
        {
            bool retval = false;
            publishedFileEntity = null;

            try
            {
                VPCCore.VPLogger.Log(string.Format(Resources.CheckIfExistAPublishedFileForEntity, pr.PublishingEntityItem), TraceLevel.Verbose);

                // The direction is read from the target file itself here. The pack-and-go split
                // reads it from the request's configuration instead.
                switch (pf.TargetType)
                {
                    case PublishingTargetTypes.PublishingOutFromVault:
                        retval = System.IO.File.Exists(pf.FullFileName);
                        if (retval)
                        {
                            VPCCore.VPLogger.Log(string.Format(Resources.PublishedFileWasFoundInLocalPath, pf.FullFileName), TraceLevel.Verbose);
                        }
                        break;
                    case PublishingTargetTypes.PublishingIntoVault:
                        // The store lookup depends on whether the source is a file or an item;
                        // other classes throw.
                        publishedFileEntity = GetPublishedEntityItemByEntityClassId(pr, pf.FullFileName);
                        // With the flag off, any found entity counts as published. With it on, the
                        // found entity must also record the source's current iteration, or meet
                        // the attachment fallback in
                        // CheckIsPublishedFileExistForLastSourceFileVersion.
                        retval = doNotPublishIfPublishedFileAlreadyExists
                            ? CheckIsPublishedFileExistForLastSourceFileVersion(pf.SourceEntity, publishedFileEntity)
                            : publishedFileEntity != null;

                        if (retval && publishedFileEntity is not null)
                        {
                            VPCCore.VPLogger.Log(string.Format(Resources.PublishedFileWasFoundInVault, publishedFileEntity.EntityInfo), TraceLevel.Verbose);
                        }
                        break;
                    case PublishingTargetTypes.NA:
                    default:
                        throw new ArgumentOutOfRangeException(string.Format(Resources.TheDirectionTypeIsNotSupported, pf.TargetType));
                }

                return retval;
            }
            catch (Exception ex)
            {
                // Only the message is rethrown; the original exception type and stack trace are
                // lost.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Reports whether a published file was made from the source's current iteration. It
        /// compares the iteration id written into the published file's comment with the source's
        /// iteration id, and falls back to the previous history entry when the newer one records an
        /// attachment change made by this application.
        /// </summary>
        public bool CheckIsPublishedFileExistForLastSourceFileVersion(EntityItem sourceEntity, EntityItem publishedEntity)
        {
            bool retval = false;

            // Without a published file, nothing is up to date, so the result is false.
            if (publishedEntity == null) return retval;
            var pubHistory = VPCCore.FileServices.GetFileHistory(publishedEntity);

            // Example for the fallback below: the published comment records iteration 1234 and the
            // source's current iteration is 1240. The check passes if sourceHistory[1] has
            // iteration 1234 and the comment of sourceHistory[0] contains the attachments text
            // with the application name.
            var sourceHistory = VPCCore.FileServices.GetFileHistory(sourceEntity);
            // The iteration id is parsed from the published file's comment, which is expected to
            // hold a comma-separated part like "Iteration ID: [1234]". A comment without such a
            // part gives -1, which matches no real iteration, so only the fallback below can then
            // succeed.
            long pubFileId = GetFileIdByCommentString(publishedEntity.Comment);
            // A mismatch, including the -1 from a comment with no marker, leads to the history
            // fallback.
            if (sourceEntity.VdfEntity.EntityIterationId.Equals(pubFileId))
            {
                retval = true;
            }
            else
            {
                // Check, if the item of publishing delivered visualization, which contains reference to sourceEntity
                if (sourceHistory.Count >= 2 && (sourceHistory[1].VdfEntity.EntityIterationId.Equals(pubFileId)
                    && sourceHistory[0].Comment.Contains("Attachments modified by '" + PublisherConfigurationCore.AppNameStatic)))
                {
                    retval = true;
                }
            }

            return retval;                
        }

        /// <summary>
        /// Example: "Published, Iteration ID: [1234], by job" splits into three parts, and the
        /// second part holds the marker and yields 1234. When several parts contain the marker,
        /// only the first is used.
        /// </summary>
        private long GetFileIdByCommentString(string commnet)
        {
            long retVal = -1;
            // A null, empty or whitespace comment returns -1 without any parsing.
            if (string.IsNullOrWhiteSpace(commnet)) return retVal;

            // Empty segments are dropped, so ",," or a trailing comma in the comment does not
            // produce blank parts.
            var parts = commnet.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (parts != null && parts.Length > 0)
            {
                // FindIndex returns -1 when no part holds the marker, and retVal then stays -1.
                var fileIdPartIndex = parts.ToList().FindIndex(i => i.Contains("Iteration ID:"));
                if (fileIdPartIndex > -1)
                {
                    // Given "Iteration ID: [1234]", splitting on ':' takes "[1234]", and trimming
                    // the brackets leaves 1234. long.Parse throws if the rest is not a plain
                    // number, and indexing [1] throws if nothing follows the colon.
                    retVal = long.Parse(parts[fileIdPartIndex]
                        .Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries)[1].Trim().TrimStart('[').TrimEnd(']'));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Picks the store lookup by the request's source class: the file service for file sources
        /// and the item service for item sources. Any other class throws, so into-vault targets are
        /// only supported for files and items.
        /// </summary>
        private EntityItem GetPublishedEntityItemByEntityClassId(PublishingRequest pr, string pfFullFileName)
        {
            EntityItem retval = null;
            switch (pr.SourceEntityItem.EntityClassId)
            {
                case EntityClassIds.File:
                    retval = VPCCore.FileServices.GetPublishedEntityItemByConfig(pr, pfFullFileName);
                    break;
                case EntityClassIds.Item:
                    retval = VPCCore.ItemServices.GetEntityItemByFullFileName(pr, pfFullFileName);
                    break;
                case EntityClassIds.NA:
                case EntityClassIds.Batch:
                case EntityClassIds.SolutionChange:
                case EntityClassIds.Request:
                case EntityClassIds.Folder:
                case EntityClassIds.ProjectChange:
                case EntityClassIds.ChangeOrder:
                case EntityClassIds.ChangeRequest:
                case EntityClassIds.CustomEntity:
                default:
                    throw new ArgumentOutOfRangeException(string.Format(Resources.TheEntityTypeIsNotSupported
                        , pr.SourceEntityItem));
            }
            return retval;
        }

        /// <summary>
        /// Changes the given entities in place and returns the same list. Each entity keeps only
        /// the requests whose target name does not come from a job parameter. Entities are not
        /// removed, so some may end up with no requests at all.
        /// </summary>
        public List<PublishingEntity> ExcludeNoncompliantPublications(List<PublishingEntity> publishingEntities, bool outOfContextCommand = true)
        {
            try
            {
                foreach (var publishingEntity in publishingEntities)
                {
                    // Requests whose target name comes from a job parameter are dropped, since
                    // their name cannot be known without a job.
                    var prs = publishingEntity.PublishingRequests.Where(w => !w.PublishingSettingConfig.TargetPublicationConfig.UseParameterTargetFileName);
                    //for UploadJobProcessor.
                    if(publishingEntity.JobType == PublishingJobTypes.UpdateVisualization & outOfContextCommand)
                    {
                        // When outOfContextCommand is true, which is the default, an entity whose
                        // job type is UpdateVisualization keeps no requests. The & evaluates both
                        // operands, which gives the same result as && for these two bools.
                        prs = new List<PublishingRequest>();
                    }
                    // Replaces the request list with a new materialized list; the deferred query
                    // must be evaluated before reassignment.
                    publishingEntity.PublishingRequests = prs.ToList();
                }

                return publishingEntities;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("{0}/{1}: {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Applies the same rule to a single configuration: it returns the configuration itself, or
        /// null when its target name comes from a job parameter.
        /// </summary>
        public PublishingModuleConfiguration ExcludeNoncompliantPublications(
            PublishingModuleConfiguration publishingModuleConfiguration)
        {
            try
            {
                // Returns null for a job-parameter-named configuration; callers must treat null as
                // excluded.
                if (publishingModuleConfiguration.TargetPublicationConfig.UseParameterTargetFileName)
                {
                    return null;
                }

                return publishingModuleConfiguration;
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("{0}/{1}: {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Files show their extension; other entity classes show their class description.
        /// </summary>
        public string GetToolTipExtension(EntityItem ei)
        {
            if (ei.EntityClassId != EntityClassIds.File)
            {
                return ei.EntityClassId.GetDescription();
            }

            // Reads the extension from ei.ToString(), so the result depends on that string ending
            // with the file name, for example ".ipt" for "part.ipt".
            return Path.GetExtension(ei.ToString());
        }

        /// <summary>
        /// Reads the optional config-names job parameter and splits it with
        /// Common.SeparateStringToList. The builders in this class take the resulting names as
        /// publisherConfigNames to filter configurations.
        /// </summary>
        public List<string> GetPublisherConfigNamesByJobParams(IJob job)
        {
            var retval = new List<string>();
            if (job.Params.Keys.Contains(PublishersKeyWords.ConfigNames))
            {
                // The config names parameter is optional; when it is absent, an empty list is
                // returned.
                retval = Common.SeparateStringToList(job.Params[PublishersKeyWords.ConfigNames]);
            }

            return retval;
        }

        /// <summary>
        /// Writes a job-supplied target name into the targets of each request whose configuration
        /// asks for one. Only elements of the list change, so the caller sees the update through
        /// the same objects. A missing or empty parameter throws at the first such request, and
        /// changes already made to earlier requests stay in place.
        /// </summary>
        public void PublishingRequestsByJobParameters(ref List<PublishingEntity> publishingEntities, IJob job)
        {
            try
            {
                foreach (var pe in publishingEntities)
                {
                    foreach (var pr in pe.PublishingRequests)
                    {
                        if (pr.PublishingSettingConfig.TargetPublicationConfig.UseParameterTargetFileName)
                        {
                            VPCCore.VPLogger.Log(
                                $"The '{pr.PublishingSettingConfig.DisplayName}' configuration requires renaming the published file according to the '{PublishersKeyWords.TargetFileName}' job parameter.",
                                TraceLevel.Verbose);
                            // The same job parameter value is used for every such request in every
                            // entity.
                            if (job.Params.TryGetValue(PublishersKeyWords.TargetFileName, out string fullFileName))
                            {
                                // The parameter must be present and non-empty; both absence and
                                // emptiness abort the whole operation with an exception.
                                if (string.IsNullOrEmpty(fullFileName))
                                {
                                    throw new Exception(
                                        $"The '{PublishersKeyWords.TargetFileName}' job parameter is empty.");
                                }

                                foreach (var pf in pr.TargetPublishingFiles)
                                {
                                    // Every target file of the request gets the same full name, so
                                    // a request with several target files (e.g. multi-sheet
                                    // output) collapses them onto one path.
                                    pf.FullFileName = fullFileName;
                                    VPCCore.VPLogger.Log($"The full file name has changed to '{fullFileName}'.",
                                        TraceLevel.Verbose);
                                }
                            }
                            else
                            {
                                throw new Exception($"The '{PublishersKeyWords.TargetFileName}' job parameter is missing.");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(
                    string.Format("{0}/{1}: {2}", GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// The same flag set as the CopyNativeFiles and visualization cases. The pack-and-go item
        /// path passes it as the single link filter when it fetches the associations of all items
        /// in one call.
        /// </summary>
        private ItemFileLnkTypOpt GetBaseItemFileTypOpts
        {
            get
            {
                return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary 
                       | ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard
                       | ItemFileLnkTypOpt.eItemFileLnkTypOpt_None;
            }
        }

        /// <summary>
        /// Builds entities for many files at once. Configurations are filtered by name, base
        /// entities are made per file and module, and property values and folders are fetched in
        /// batches. Requests are then built per entity from those prefetched values. Rejected
        /// requests are dropped without an Info result, unlike the single-entity path.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByFileVdfEntityForPackAndGo(List<EntityItem> sourceEntities, List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();

            // Only the first entity type configuration for the class is used; with no enabled
            // configs, nothing is published.
            var configs = FilterConfigurationsByNames(EntityClassIds.File,
                GetEnabledConfigurationsByEntityClassId(EntityClassIds.File), publisherConfigNames);
            if (!configs.Any()) return retval;

            // Creates one entity per file and distinct valid module. Later, every configuration of
            // that module is turned into a request for the entity, not only the first one.
            var publishingEntities = GetBasePublishingEntitiesForFile(sourceEntities, configs);
            // The iteration ids go into a set, so a file listed twice is queried only once.
            var entityIterationIds = GetIterationIdsByEntityItems(sourceEntities);
            var propertyIds = GetFilePropertyIdsByConfigNamings(configs);
            // Only the file properties named in the naming settings are fetched, in one call for
            // all files.
            var propInsts = GetFilesPropInsts(propertyIds, entityIterationIds, EntityClassIds.File);
            // The folders come back keyed by file iteration id, which is how the loop below reads
            // them.
            var folders = VPCCore.FolderServices.GetFoldersByFileEntities(sourceEntities);

            foreach (var pe in publishingEntities)
            {
                // Throws if the folder service returned no folder for this file iteration.
                var folder = folders[pe.SourceEntity.VdfEntity.EntityIterationId];
                GetPublishingRequestsByPublishingModuleForPackAndGo(pe, pe.SourceEntity, configs, folder, propInsts, null)
                    .ForEach(pr =>
                {
                    if (!pr.IsEntityPublishableByPublishingConditions) return;
                    pe.PublishingRequests.Add(pr);
                });
                // Publishing entities are added even when they end up with no requests, unlike the
                // single-entity path, which keeps only entities with at least one request.
                retval.Add(pe);
            }

            return retval;
        }

        /// <summary>
        /// Keeps only configurations that the first entity type configuration for the class also
        /// returns for their module when filtered by publisherConfigNames. Membership uses
        /// List.Contains, so it depends on how the configuration objects compare for equality.
        /// </summary>
        private List<PublishingModuleConfiguration> FilterConfigurationsByNames(EntityClassIds entityClassId,
            List<PublishingModuleConfiguration> configs, List<string> publisherConfigNames)
        {
            var entityConfig = VPCCore.Config.EntityTypesConfigs.FirstOrDefault(c => c.EntityClassId.Equals(entityClassId));
            // With no entity type configuration for the class, configs pass through unchanged.
            // They are empty in that case anyway, because GetEnabledConfigurationsByEntityClassId
            // uses the same lookup.
            if (entityConfig == null) return configs;
            var allowed = configs.Select(c => c.PublishModuleType).Distinct()
                .SelectMany(m => entityConfig.GetBaseEntityConfigsByPublishingModule(VPCCore, m, publisherConfigNames))
                .ToList();
            return configs.Where(c => allowed.Contains(c)).ToList();
        }

        /// <summary>
        /// Null inputs give an empty list. Example: a drawing with enabled InventorPdf and
        /// CopyNativeFiles configurations gets two entities, one per module, each with the drawing
        /// as SourceEntity.
        /// </summary>
        private List<PublishingEntity> GetBasePublishingEntitiesForFile(List<EntityItem> sourceEntities,
                    List<PublishingModuleConfiguration> configs)
        {
            var retval = new List<PublishingEntity>();
            if (sourceEntities == null || configs == null) return retval;

            foreach (var sourceEntity in sourceEntities)
            {
                var validConfigs = GetValidFileConfigs(configs, sourceEntity);

                retval.AddRange(validConfigs.Select(config => new PublishingEntity
                {
                    Config = VPCCore.Config,
                    SourceEntity = sourceEntity,
                    PublishModuleType = config.PublishModuleType
                }));
            }

            return retval;
        }

        /// <summary>
        /// Creates one entity per associated file and valid module, with the owning item as
        /// SourceEntity. An item with two files valid for the same module therefore gets two
        /// entities for that module. In the caller, each entity receives requests from every file
        /// of its item.
        /// </summary>
        private List<PublishingEntity> GetBasePublishingEntitiesForItem(List<EntityItem> sourceEntities, List<EntityItem> associatedEntities,
            List<PublishingModuleConfiguration> configs)
        {
            var publishingEntities = new List<PublishingEntity>();
            if (sourceEntities == null || associatedEntities == null || configs == null) return publishingEntities;

            foreach (var associatedEntity in associatedEntities)
            {
                var validConfigs = GetValidItemConfigs(configs, associatedEntity);
                // The source item is found by the association's owning iteration. If no item
                // matches, SourceEntity is null and later code that dereferences it would fail.
                var sourceEntity = sourceEntities.FirstOrDefault(ei => ei.IterationId.Equals(associatedEntity.SourceVdfEntity.EntityIterationId));

                publishingEntities.AddRange(validConfigs.Select(config => new PublishingEntity
                {
                    Config = VPCCore.Config,
                    SourceEntity = sourceEntity,
                    PublishModuleType = config.PublishModuleType
                }));
            }

            return publishingEntities;
        }

        /// <summary>
        /// Drops NA and UpdateVisualization, keeps modules the file fits, and then keeps the first
        /// configuration per module in list order.
        /// </summary>
        private List<PublishingModuleConfiguration> GetValidFileConfigs(List<PublishingModuleConfiguration> configs, EntityItem sourceEntity)
        {
            if (configs == null) return new List<PublishingModuleConfiguration>();
            return configs
                .Where(config => (config.PublishModuleType != PublishModuleTypes.NA
                                  && config.PublishModuleType != PublishModuleTypes.UpdateVisualization)
                    && IsEntityPublishableByModule(config.PublishModuleType, sourceEntity)
                )
                .GroupBy(config => config.PublishModuleType)
                .Select(group => group.First()).ToList();
        }

        /// <summary>
        /// The same filter as GetValidFileConfigs, applied to one associated file of an item.
        /// </summary>
        private List<PublishingModuleConfiguration> GetValidItemConfigs(List<PublishingModuleConfiguration> configs, EntityItem sourceEntity)
        {
            if (configs == null) return new List<PublishingModuleConfiguration>();
            return configs
                .Where(config => (config.PublishModuleType != PublishModuleTypes.NA 
                    && config.PublishModuleType != PublishModuleTypes.UpdateVisualization)
                    && IsEntityPublishableByModule(config.PublishModuleType, sourceEntity)
                )
                .GroupBy(config => config.PublishModuleType)
                .Select(group => group.First()).ToList();
        }

        /// <summary>
        /// A null input gives an empty set, and repeated iteration ids are stored once.
        /// </summary>
        private HashSet<long> GetIterationIdsByEntityItems(List<EntityItem> sourceEntities)
        {
            var retval = new HashSet<long>();
            sourceEntities?.ForEach(e => retval.Add(e.IterationId));
            return retval;
        }

        /// <summary>
        /// Only the first entity type configuration for the class is consulted, and only its
        /// enabled configurations are returned.
        /// </summary>
        private List<PublishingModuleConfiguration> GetEnabledConfigurationsByEntityClassId(EntityClassIds entityClassId)
        {
            var entityConfig = VPCCore.Config.EntityTypesConfigs.FirstOrDefault(c => c.EntityClassId.Equals(entityClassId));
            if (entityConfig == null) return new List<PublishingModuleConfiguration>();

            return entityConfig.GetEnabledBaseEntityConfigs();
        }

        /// <summary>
        /// The set removes ids that several configurations share. Configurations with null naming
        /// settings or a null id list are skipped.
        /// </summary>
        private List<long> GetFilePropertyIdsByConfigNamings(List<PublishingModuleConfiguration> configs)
        {
            var proertyIds = new HashSet<long>();
            configs?.ForEach(pmc =>
            {
                pmc.PublishingFileNameSettings?.FilePropertyIds?.ForEach(i => proertyIds.Add(i));
            });

            return proertyIds.ToList();
        }

        /// <summary>
        /// The item-property counterpart of GetFilePropertyIdsByConfigNamings, with the same
        /// duplicate and null handling.
        /// </summary>
        private List<long> GetItemPropertyIdsByConfigNamings(List<PublishingModuleConfiguration> configs)
        {
            var proertyIds = new HashSet<long>();
            configs?.ForEach(pmc =>
            {
                pmc.PublishingFileNameSettings?.ItemPropertyIds?.ForEach(i => proertyIds.Add(i));
            });

            return proertyIds.ToList();
        }

        private List<PropInst> GetFilesPropInsts(List<long> propertyIds, HashSet<long> entityIterationIds, EntityClassIds entityClassId)
        {
            // With no properties or no entities there is nothing to query; this skips a web
            // service call that would pass empty arrays.
            if (propertyIds == null || entityIterationIds == null ||
                !propertyIds.Any() || !entityIterationIds.Any())
                return new List<PropInst>();

            // A single batched property call for all iterations and properties, instead of one
            // call per entity during naming.
            var propInsts = VPCCore.Connection.WebServiceManager.PropertyService.GetProperties(
                entityClassId.ToVaultEntityClassId(),
                entityIterationIds.ToArray(),
                propertyIds.ToArray()
            );

            // A null reply becomes an empty list, so callers can hand the result on without
            // checking it.
            return propInsts?.ToList() ?? new List<PropInst>();
        }

        /// <summary>
        /// Pack-and-go front end for requests. It applies the same EPLAN project expansion as
        /// GetPublishingRequestsByPublishingModule and passes the prefetched folder and property
        /// values through.
        /// </summary>
        private List<PublishingRequest> GetPublishingRequestsByPublishingModuleForPackAndGo(PublishingEntity pe, EntityItem ei,
            List<PublishingModuleConfiguration> configs, EntityItem folder,
            List<PropInst> filePropInsts, List<PropInst> itemPropInsts)
        {
            List<PublishingRequest> requests = new List<PublishingRequest>();

            // An EPLAN .zw1 project is not published itself. Instead, its related .zip and .pdf
            // file entities each become publishing sources.
            if (pe.PublishModuleType == PublishModuleTypes.Eplan && 
                ei.SourceVdfEntity.EntityClass.Id == EntityClassIds.File.ToVaultEntityClassId() && 
                Path.GetExtension(ei.Name).Equals(EplanPublishingFiles.Zw1.GetFileExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                // As in the single-entity path, ZIP-based requests are collected before PDF-based
                // ones, and the separator comes from the first EPLAN-specific configuration or a
                // default.
                var cmpEntities = VPCCore.FileServices.GetEplanFileEntitySourceEntityAndExtension(ei, EplanPublishingFiles.Zip.GetFileExtension(),
                    (configs.Select(c => c.BaseSpecificConfig).OfType<EplanSpecificConfiguration>().FirstOrDefault() ?? new EplanSpecificConfiguration()).Separator);
                foreach (var cmpEnt in cmpEntities)
                {
                    requests.AddRange(GetPublishingRequestsForPackAndGo(pe, cmpEnt, configs, folder, filePropInsts, itemPropInsts));
                }

                var epdfEntities = VPCCore.FileServices.GetEplanFileEntitySourceEntityAndExtension(ei, EplanPublishingFiles.Pdf.GetFileExtension(),
                    (configs.Select(c => c.BaseSpecificConfig).OfType<EplanSpecificConfiguration>().FirstOrDefault() ?? new EplanSpecificConfiguration()).Separator);
                foreach (var epdfEnt in epdfEntities)
                {
                    requests.AddRange(GetPublishingRequestsForPackAndGo(pe, epdfEnt, configs, folder, filePropInsts, itemPropInsts));
                }
            }
            else
            {
                requests = GetPublishingRequestsForPackAndGo(pe, ei, configs, folder, filePropInsts, itemPropInsts);
            }

            return requests;
        }

        /// <summary>
        /// The pack-and-go counterpart of GetPublishingRequests. It also checks module fit per
        /// configuration and passes the prefetched folder and property values to naming. It sets no
        /// SourceFullFileName, performs no target lookups and builds no temporary names.
        /// </summary>
        private List<PublishingRequest> GetPublishingRequestsForPackAndGo(PublishingEntity pe, EntityItem ei,
            List<PublishingModuleConfiguration> configs, EntityItem folder,
            List<PropInst> filePropInsts, List<PropInst> itemPropInsts)
        {
            var retval = new List<PublishingRequest>();
            try
            {
                // Unlike GetPublishingRequests, nothing dereferences ei before this null check, so
                // a null ei returns an empty list here.
                if (pe == null || ei == null)
                {
                    return retval;
                }
                // The pack-and-go config list spans all modules, so it is filtered down to this
                // entity's module; the non-pack-and-go path receives an already module-filtered
                // list.
                foreach (var pmc in configs.Where(c => c.PublishModuleType.Equals(pe.PublishModuleType)))
                {
                    if (!pmc.Enable) continue;
                    if (pe.PublishModuleType == PublishModuleTypes.Eplan &&
                        ei.ItemFileLink != ((EplanSpecificConfiguration)pmc.BaseSpecificConfig).FileLinkToItem)
                        continue;

                    // Module fit is checked again per file here, because EPLAN expansion and item
                    // association can hand in a file other than the one the entity was built for.
                    if (!IsEntityPublishableByModule(pmc.PublishModuleType, ei)) continue;

                    var pr = new PublishingRequest
                    {
                        SourceEntityItem = pe.SourceEntity,
                        PublishingSettingConfig = pmc
                    };

                    if (pe.PublishModuleType == PublishModuleTypes.PublishingVisualization)
                    {
                        pr.PublishingEntityItem = VPCCore.FileServices.GetVisualization(ei);
                        string extension = GetRightExtension(pmc, pr);
                        ((PublishingVisualizationConfiguration)pr.PublishingSettingConfig).SetVisualizationExtensions = extension;
                    }
                    else
                    {
                        pr.PublishingEntityItem = ei;
                    }

                    pr.IsEntityPublishableByPublishingConditions = IsEntityPublishable(pr, ei);
                    if (pr.IsEntityPublishableByPublishingConditions)
                    {
                        // No lookup for an existing published file happens here; the status is set
                        // afterwards in bulk by the caller (UpdatePublishedFilesStatus /
                        // UpdateIntoVaultPublishedFilesStatus), and no temporary file names are
                        // produced.
                        var publishingFullFileNames = VPCCore.NamingBuilder.GetPublishingFullFileNames(pr.PublishingSettingConfig, ei, pe.SourceEntity,
                            pr.PublishingEntityItem, folder, filePropInsts, itemPropInsts);

                        // Each target records which configuration produced it, as in the
                        // single-entity path.
                        publishingFullFileNames.ForEach(pf => 
                        {
                            pf.PublishingSettingConfig = pr.PublishingSettingConfig;
                        });

                        pr.TargetPublishingFiles.AddRange(publishingFullFileNames.ToArray());
                        retval.Add(pr);
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(
                    Resources.UnableToRetrieveFilesForPublicationFromEntity,
                    GetType().Name, MethodBase.GetCurrentMethod().Name,
                    pe?.SourceEntity?.EntityClassId.GetDescription(), ex.Message));
            }
        }

        /// <summary>
        /// Resolves items in batch. Files associated with all items are fetched at once, narrowed
        /// by link type and file type, and sorted by name. Item and file property values and
        /// folders are fetched in single calls, and then requests are built per entity.
        /// </summary>
        private List<PublishingEntity> GetPublishingEntitiesByItemVdfEntityForPackAndGo(
                List<EntityItem> sourceEntities, List<string> publisherConfigNames)
        {
            var retval = new List<PublishingEntity>();

            // Item configs drive both the item property lookup (by item iteration) and the file
            // property lookup (by associated file iteration).
            var configs = FilterConfigurationsByNames(EntityClassIds.Item,
                GetEnabledConfigurationsByEntityClassId(EntityClassIds.Item), publisherConfigNames);
            if (!configs.Any()) return retval;

            // Links and attachments for all items come from one pair of service calls, using the
            // base link-type set.
            var associatedEntities = GetAssociatedFilesByPublishModules(sourceEntities, configs);
            // Sorting by name sets the order in which requests are built per item, and so the
            // order of the publishing results.
            var sortedByNameEntityItems = GetAssociatedFilesByPublishableConfigs(associatedEntities, configs).OrderBy(f => f.Name).ToList();
            // Entities are created in the sorted file order, so entities and their requests follow
            // file names.
            var publishingEntities = GetBasePublishingEntitiesForItem(sourceEntities, sortedByNameEntityItems, configs);

            var sourceEntityIterationIds = GetIterationIdsByEntityItems(sourceEntities);
            var itemPropertyIds = GetItemPropertyIdsByConfigNamings(configs);
            // Item property values are fetched by the items' iteration ids with the Item class id.
            var itemPropInsts = GetFilesPropInsts(itemPropertyIds, sourceEntityIterationIds, EntityClassIds.Item);

            var filterdEntityItemIterationIds = GetIterationIdsByEntityItems(sortedByNameEntityItems);
            var filePropertyIds = GetFilePropertyIdsByConfigNamings(configs);
            // File property values are fetched only for the files that passed the link and
            // file-type filters.
            var filePropInsts = GetFilesPropInsts(filePropertyIds, filterdEntityItemIterationIds, EntityClassIds.File);

            // Folders are looked up only for the filtered files, and those are the files the loop
            // below reads by iteration id.
            var folders = VPCCore.FolderServices.GetFoldersByFileEntities(sortedByNameEntityItems);

            foreach (var pe in publishingEntities)
            {
                // Files are matched to their item by the owning item iteration id recorded on the
                // association, not by item id.
                foreach (var associatedFile in sortedByNameEntityItems.Where(f => f.SourceVdfEntity.EntityIterationId.Equals(pe.SourceEntity.IterationId)))
                {
                    // The indexer throws KeyNotFoundException if the folder lookup has no entry
                    // for a file; the lookup is built from exactly this list, so every file is
                    // expected to be present.
                    var folder = folders[associatedFile.IterationId];
                    GetPublishingRequestsByPublishingModuleForPackAndGo(pe, associatedFile, configs, folder, filePropInsts, itemPropInsts)
                        .ForEach(pr =>
                        {
                            if (!pr.IsEntityPublishableByPublishingConditions) return;

                            pe.PublishingRequests.Add(pr);
                        });
                }
                // As in the file path, an entity is kept even when it ends up with no requests.
                retval.Add(pe);
            }

            return retval;
        }

        /// <summary>
        /// Keeps each associated file that at least one configuration accepts, by link type and by
        /// file type together, with duplicates defined as in the check below.
        /// </summary>
        private List<EntityItem> GetAssociatedFilesByPublishableConfigs(List<EntityItem> files, List<PublishingModuleConfiguration> configs)
        {
            var associatedFiles = new List<EntityItem>();

            foreach (var file in files)
            {
                foreach (var config in configs)
                {
                    if (IsEntityHasCorrectItemFileLinkByConfig(config.PublishModuleType, file)
                        && IsEntityPublishableByModule(config.PublishModuleType, file))
                    {
                        // Duplicates are recognized by the same iteration, the same item-file link
                        // and the same owning item iteration. The same file linked to two items,
                        // or linked twice with different link types, is kept once per combination.
                        // The first config that accepts the file adds it.
                        if (!associatedFiles.Exists(f => {
                            if (f.IterationId.Equals(file.IterationId))
                            {
                                if (f.ItemFileLink.Equals(file.ItemFileLink))
                                {
                                    return f.SourceVdfEntity.EntityIterationId.Equals(file.SourceVdfEntity.EntityIterationId);
                                }
                            }
                            return false;
                        }))
                        {
                            associatedFiles.Add(file);
                        }
                    }
                }
            }

            return associatedFiles;
        }

        private bool IsEntityHasCorrectItemFileLinkByConfig(PublishModuleTypes publishModuleType, EntityItem sourceEntity)
        {
            // A subset test: the file's own link type, as a flag, must be wholly contained in the
            // flags allowed for the module. For example, a PrimarySub link passes for AutoCadPdf
            // (Primary|PrimarySub) but fails for InventorPdf (Hard only).
            return (GetItemFileLinkTypOption(publishModuleType) & sourceEntity.ItemFileLink.ToItemFileLnkTypOpt())
                == sourceEntity.ItemFileLink.ToItemFileLnkTypOpt();
        }

        /// <summary>
        /// Keeps files that fit at least one configuration's module by file type, ignoring link
        /// type, and removes duplicates by iteration id alone through the result of HashSet.Add.
        /// </summary>
        private List<EntityItem> GetAssociatedFilesByPublishableConfigs2(List<EntityItem> files, List<PublishingModuleConfiguration> publishableConfigs)
        {
            var uniqueIds = new HashSet<long>();
            var associatedFiles = new List<EntityItem>();

            foreach (var file in files)
            {
                if (publishableConfigs.Exists(config => IsEntityPublishableByModule(config.PublishModuleType, file))
                    && uniqueIds.Add(file.IterationId))
                {
                    associatedFiles.Add(file);
                }
            }
            return associatedFiles;
        }

        /// <summary>
        /// Получение всех ассоциированных файлов по конфигам
        /// </summary>
        /// <param name="sourceEntities"></param>
        /// <param name="configs"></param>
        /// <returns></returns>
        public List<EntityItem> GetAssociatedFilesByPublishModules(List<EntityItem> sourceEntities, List<PublishingModuleConfiguration> configs)
        {
            // In the returned list, the link results come first and the attachments follow.
            var associatedFiles = new List<EntityItem>();

            // All base link types are fetched once for all items; each module's narrower link
            // types are then applied per file in GetAssociatedFilesByPublishableConfigs.
            ItemFileLnkTypOpt typeOpt = GetBaseItemFileTypOpts;
            // A single call covers the associations of all source items, instead of one call per
            // item and module as in GetAssociatedFilesByPublishModule.
            associatedFiles.AddRange(VPCCore.ItemServices.GetItemFileAssociations(sourceEntities, typeOpt));
            associatedFiles.AddRange(VPCCore.ItemServices.GetItemAttachments(sourceEntities));

            return associatedFiles;
        }

        /// <summary>
        /// Allowed link types per module for the pack-and-go subset test. The flag sets match the
        /// per-module cases of GetAssociatedFilesByPublishModule. Inventor3dPdf has no case here,
        /// so a configuration for it reaches the default.
        /// </summary>
        private ItemFileLnkTypOpt GetItemFileLinkTypOption(PublishModuleTypes publishModuleType)
        {
            switch (publishModuleType)
            {
                case PublishModuleTypes.AutoCadDwg:
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.AutoCadRaster:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary
                                 | ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                case PublishModuleTypes.InventorDrawingToAutoCad:
                case PublishModuleTypes.InventorPdf:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard;
                case PublishModuleTypes.InventorRaster:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard 
                                 | ItemFileLnkTypOpt.eItemFileLnkTypOpt_ReferenceAll;
                case PublishModuleTypes.InventorDxf:
                case PublishModuleTypes.InventorSat:
                case PublishModuleTypes.InventorStep:
                case PublishModuleTypes.InventorGeo:
                case PublishModuleTypes.InventorStl:
                case PublishModuleTypes.InventorJt:
                case PublishModuleTypes.InventorBom:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard 
                                 | ItemFileLnkTypOpt.eItemFileLnkTypOpt_Reference;
                case PublishModuleTypes.OfficePdf:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary
                                 | ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                case PublishModuleTypes.Eplan:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary
                                 | ItemFileLnkTypOpt.eItemFileLnkTypOpt_PrimarySub;
                case PublishModuleTypes.CopyNativeFiles:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary |
                           ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard |
                           ItemFileLnkTypOpt.eItemFileLnkTypOpt_None;
                case PublishModuleTypes.UpdateVisualization:
                case PublishModuleTypes.PublishingVisualization:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary |
                           ItemFileLnkTypOpt.eItemFileLnkTypOpt_Hard |
                           ItemFileLnkTypOpt.eItemFileLnkTypOpt_None;
                case PublishModuleTypes.PublishingThumbnail:
                    return ItemFileLnkTypOpt.eItemFileLnkTypOpt_Primary;
                case PublishModuleTypes.NA:
                default:
                    // Every module used for item configurations must have a case here; a new
                    // module type without one throws.
                    throw new ArgumentException();
            }
        }
    }

}
