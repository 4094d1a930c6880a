/*
 * Builds and holds the data behind a pack-and-go dialog for a set of source entities. The
 * constructor stores the configuration core, the entities and their class, then
 * InitializeComponents loads local configuration, tries to create a publishing module for each
 * module type, wraps those with settings into controls, and turns the source entities into
 * PackAndGoEntity items limited by per-class association levels. The dialog control gets this
 * instance and calls back into it to reload entities, list configurations, list file names or
 * build job requests for the checked entities. Initialization errors are only shown in a message
 * box, so later properties can stay null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.PackAndGo.ConfigControls;
using Ixsato.PackAndGo.Properties;
using Ixsato.VaultPublisherConfiguration.Forms;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.PackAndGo
{
    public class PackAndGoCore
    {
        public PackAndGoCore(PublisherConfigurationCore vpcCore, List<EntityItem> sourceEntities, EntityClassIds sourceEntityClassId)
        {
            VPCCore = vpcCore;
            SourceEntities = sourceEntities;
            SourceEntityClassId = sourceEntityClassId;
            // InitializeComponents must run after the three assignments above, since every step in
            // it reads VPCCore, SourceEntities or SourceEntityClassId.
            InitializeComponents();
        }

        /// <summary>
        /// The order is required: local config is loaded before its level configs are read, and
        /// modules are built before controls because GetPublishingModuleControls reads
        /// PublishingModules. The first exception ends the sequence; for example if
        /// GetPublishingModules throws, PublishingModuleControls and PackAndGoEntities stay null.
        /// </summary>
        private void InitializeComponents()
        {
            try
            {
                Result = new Results(VPCCore, "");
                VPCCore.VPLocalConfig.Load();
                CentralPackAndGoConfig = new PackAndGoConfiguration();
                // This assigns the list reference, so the central config and the local config
                // share one list object and a change made through either is seen by both,
                // including by ReloadPackAndGoEntities.
                CentralPackAndGoConfig.EntitiesAssociationsLevelsConfigs = VPCCore.VPLocalConfig.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs;
                // A null entity list becomes empty so the foreach in GetPackAndGoEntities runs
                // zero times and yields an empty result instead of throwing.
                if (SourceEntities == null)
                {
                    SourceEntities = new List<EntityItem>();
                }
                PublishingModules = GetPublishingModules();
                PublishingModuleControls = GetPublishingModuleControls();
                PackAndGoEntities = GetPackAndGoEntities(SourceEntities, VPCCore.VPLocalConfig.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs);
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.PackAndGoCoreInitializationError, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message), "");
            }
        }
        /// <summary>
        /// Only modules with at least one setting get a control; if PublishingModules is null the
        /// null-conditional call is skipped and an empty list is returned.
        /// </summary>
        private List<PublishingModuleControl> GetPublishingModuleControls()
        {
            try
            {
                List<PublishingModuleControl> retval = new List<PublishingModuleControl>();
                PublishingModules?.ForEach(pm =>
                {
                    if (pm.PublishingModuleSettings.Any())
                    {
                        retval.Add(new PublishingModuleControl(pm));
                    }
                });
                return retval;
            }
            catch (Exception ex)
            {
                // The rethrown exception carries the type name, the method name and the original
                // message in its text.
                throw new Exception(string.Format(Resources.ErrorGettingPackAndGoPublishingModules, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
        /// <summary>
        /// Returns every module that could be created, including ones with no settings, and
        /// preselects targets on the modules that have settings.
        /// </summary>
        private List<PublishingModule> GetPublishingModules()
        {
            try
            {
                List<PublishingModule> retval = new List<PublishingModule>();

                // 1 - Gets all Publish Module Types
                foreach (PublishModuleTypes pmType in Enum.GetValues(typeof(PublishModuleTypes)).Cast<PublishModuleTypes>().Distinct())
                {
                    // A failure while creating one type's module is caught here, so that type is
                    // left out and the loop goes on with the remaining types.
                    try
                    {
                        // Unknown and NbPtRules never get a module.
                        if (pmType.Equals(PublishModuleTypes.Unknown)
                            || pmType.Equals(PublishModuleTypes.NbPtRules))
                        {
                        continue;
                        }
                        retval.Add(new PublishingModule(VPCCore, SourceEntityClassId, pmType));
                    }
                    catch (Exception ex)
                    {
                        string error = string.Format(Resources.GetPackAndGoPublishingModuleErrorForEntity, pmType.GetDescription(), SourceEntityClassId.GetDescription(), ex.Message);
                    }
                }

                // 2 - Only considered the Publish Module Types that are used in the Process
                List<PublishingModule> validModules = retval.Where(m => m.PublishingModuleSettings.Count > 0).ToList();
                // A target is preselected only when exactly one setting of that kind exists; with
                // two Printed settings, for example, the count is 2 and neither is enabled.
                foreach (PublishingModule validModule in validModules)
                {
                    // 2.1 - Check if Publishing Module has a PublishingModuleSettings that corresponds to 'Printed Drawing'
                    int countPrintedDrawing = validModule.PublishingModuleSettings.Count(pms => pms.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.Printed);
                    if (countPrintedDrawing == 1)
                    {
                        validModule.PublishingModuleSettings.First(c => c.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.Printed).EnableForPublishing = true;
                    }

                    // 2.2 - Check if Publishing Module has a PublishingModuleSettings that corresponds to 'Original File'
                    int countOriginalFile = validModule.PublishingModuleSettings.Count(pms => pms.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.Eng_DRW_2D_ORIGINAL);

                    if (countOriginalFile == 1)
                    {
                        validModule.PublishingModuleSettings.First(c => c.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.Eng_DRW_2D_ORIGINAL).EnableForPublishing = true;
                    }
                }
                // The unfiltered list is returned; modules without settings are dropped later, in
                // GetPublishingModuleControls.
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingPackAndGoPublishingModules, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Shows the pack-and-go control in a modal form and returns OK only when the form closes
        /// with OK; otherwise, and after an error, it returns None.
        /// </summary>
        public DialogResult ShowPackAndGoDialog()
        {
            DialogResult retval = DialogResult.None;
            try
            {
                PackAndGoControl pubCtrl = new PackAndGoControl(this);
                // The using block disposes the form once ShowDialog returns.
                using (StandardForm dlg = new StandardForm(VPCCore, pubCtrl, false))
                {
                    dlg.FormTitle = string.IsNullOrWhiteSpace(pubCtrl.DisplayName) ? "PackAndGo" : pubCtrl.DisplayName;
                    dlg.FormIcon = new Icon(IconManager.PackAndGoIconLightUI, new Size(16, 16));

                    // OK starts disabled and Cancel is relabelled Exit, so closing normally goes
                    // through Exit.
                    dlg.ButtonOkEnable = false;
                    dlg.ButtonCancelText = Resources.Exit;
                    dlg.ButtonCancelToolTipText = Resources.ExitOfPackAndGo;

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        retval = DialogResult.OK;
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.ShowErrorMessageBox(string.Format(Resources.ErrorDisplayPackAndGoDialog, ex.Message), "");
            }
            return retval;
        }
        /// <summary>
        /// For each source entity, the service returns the published entities reachable within that
        /// class's association level. Each publishing request is merged by the EntityIterationId of
        /// its source item: two requests for the same iteration give one entity holding both
        /// requests' target files. An entity with nothing published becomes a general entity, added
        /// once per iteration.
        /// </summary>
        internal List<PackAndGoEntity> GetPackAndGoEntities(List<EntityItem> sourceEntities, List<EntityAssociationsLevelsConfig> associationsLevels = null, PackAndGoEntityTypes packAndGoEntityType = PackAndGoEntityTypes.PublishedAssociations)
        {
            try
            {
                List<PackAndGoEntity> retval = new List<PackAndGoEntity>();
                foreach (EntityItem sourceEntity in sourceEntities)
                {
                    EntityAssociationsLevelsConfig associationsLevel = null;
                    if (associationsLevels != null)
                    {
                        // A class without a level config gets null: the entity alone, without
                        // associations.
                        associationsLevel = associationsLevels.FirstOrDefault(l => l.EntitClassId == sourceEntity.EntityClassId);
                    }
                    List<PublishingEntity> publishedPublishingEntities = VPCCore.PublishingEntityServices.GetPublishingIdsByVdfEntityAndAssociationsLevelConfig(sourceEntity, associationsLevel, null);
                    // The null-conditional comparison is false for a null list as well as an empty
                    // one, so both cases take the else branch.
                    if (publishedPublishingEntities?.Count > 0)
                    {
                        publishedPublishingEntities.ForEach(pe =>
                        {
                            pe.PublishingRequests.ForEach(pr =>
                            {
                                int ixFound = retval.FindIndex(p => p.SourceEntity.VdfEntity.EntityIterationId.Equals(pr.SourceEntityItem.VdfEntity.EntityIterationId));
                                if (ixFound == -1)
                                {
                                    // SourcePublishedFiles holds the request's own
                                    // TargetPublishingFiles list object, so the AddRange in the
                                    // else branch appends to that same list.
                                    PackAndGoEntity pag = new PackAndGoEntity(pr.SourceEntityItem)
                                    {
                                        SourcePublishedFiles = pr.TargetPublishingFiles,
                                        PublishingEntity = pr.PublishingEntityItem,
                                        PackAndGoEntityType = packAndGoEntityType
                                    };
                                    retval.Add(pag);
                                }
                                else
                                {
                                    retval[ixFound].SourcePublishedFiles.AddRange(pr.TargetPublishingFiles);
                                }
                            });
                        });
                    }
                    else
                    {
                        // Skipped when an earlier request or source entity already produced an
                        // entry for this iteration.
                        if (!retval.Exists(pag => pag.SourceEntity.VdfEntity.EntityIterationId.Equals(sourceEntity.VdfEntity.EntityIterationId)))
                        {
                            retval.Add(GetPackAndGoEntityForGeneralEntity(sourceEntity));
                        }
                    }
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorGettingPackAndGoPublishingEntities, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }

        /// <summary>
        /// Clear empties the old list object itself, so any other holder of that list sees it
        /// empty, before the list is rebuilt from the shared level configs.
        /// </summary>
        internal void ReloadPackAndGoEntities()
        {
            PackAndGoEntities.Clear();
            PackAndGoEntities = GetPackAndGoEntities(SourceEntities, VPCCore.VPLocalConfig.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs);
        }
        /// <summary>
        /// The built-in default, with Id -1 and SilentMode, is always first, followed by the
        /// enabled configurations from the central config.
        /// </summary>
        internal List<PackAndGoConfiguration> GetPackAndGoConfigurations()
        {
            try
            {
                List<PackAndGoConfiguration> retval = new List<PackAndGoConfiguration>();

                // Default Configuration
                retval.Add(new PackAndGoConfiguration() { Enable = true, DisplayName = "Default settings", Id = -1, ConfigurationType = ConfigurationTypes.SilentMode });
                // If VPCCore, Config or PackAndGoConfigs is null, AddRange receives null and
                // throws ArgumentNullException, which the catch rethrows unchanged.
                retval.AddRange(VPCCore?.Config?.PackAndGoConfigs?.Where(p => p.Enable));
                return retval;
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// An unpublished entity becomes its own publishing entity of type FoundedAssociations;
        /// only a file gets a PublishFile for its Vault path, and other classes get an empty
        /// found-files list.
        /// </summary>
        private PackAndGoEntity GetPackAndGoEntityForGeneralEntity(EntityItem sourceEntity)
        {
            try
            {
                PackAndGoEntity retval = new PackAndGoEntity(sourceEntity);

                retval.PublishingEntity = sourceEntity;
                retval.PackAndGoEntityType = PackAndGoEntityTypes.FoundedAssociations;

                if (sourceEntity.EntityClassId == EntityClassIds.Files)
                {
                    PublishFile publishingFile = GetPackAndGoPublishingFile(sourceEntity);
                    retval.FoundedPublishingFiles.Add(publishingFile);
                }
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.CanNotCreatePackAndGoEntityObjectForVaultEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, sourceEntity.Name, ex.Message));
            }
        }
        internal string ModuleName
        {
            get { return "PackAndGo"; }
        }
        internal PublisherConfigurationCore VPCCore { get; }
        private List<PublishingModule> PublishingModules { get; set; }
        internal List<PublishingModuleControl> PublishingModuleControls { get; private set; }
        internal List<EntityItem> SourceEntities { get; set; }
        internal EntityClassIds SourceEntityClassId { get; }
        /// <summary>
        /// Replaced by a new list on each reload, so callers should read the property again
        /// afterwards instead of keeping the old list.
        /// </summary>
        internal List<PackAndGoEntity> PackAndGoEntities { get; set; }
        internal PackAndGoConfiguration CentralPackAndGoConfig { get; set; }
        internal Results Result { get; set; }
        /// <summary>
        /// Joins source names with carriage returns, skipping any name already contained in the
        /// string built so far. For "a.ipt" then "b.ipt" it builds "\ra.ipt\rb.ipt", and Trim
        /// removes the leading "\r". Because the check is a substring match, "A.dwg" after "AA.dwg"
        /// is skipped.
        /// </summary>
        internal string GetAssociationsFileNamesForpublishing(PackAndGoEntity pe)
        {
            string retval = string.Empty;

            pe?.SourcePublishedFiles?.ForEach(pf =>
            {
                if (!retval.Contains(pf.SourceEntity?.Name))
                {
                    retval += $"\r{pf.SourceEntity?.Name}";
                }
            });

            return retval.Trim();
        }
        /// <summary>
        /// Only checked entities are used, and only their found files not yet published, with one
        /// request per such file. Files made by GetPackAndGoPublishingFile start with
        /// IsFilePublished true, so they produce no request unless the flag is cleared.
        /// </summary>
        internal List<PackAndGoJobRequest> GetPublishingJobItems(List<PackAndGoEntity> packAndGoEntities)
        {
            List<PackAndGoJobRequest> retval = new List<PackAndGoJobRequest>();
            List<PublisherJobItem> publisherJobItems = new List<PublisherJobItem>();
            packAndGoEntities?.ForEach(pagEntity =>
            {
                if (pagEntity.Checked)
                {
                    if (pagEntity?.FoundedPublishingFiles?.Count > 0)
                    {

                        PackAndGoJobRequest item = null;

                        pagEntity.FoundedPublishingFiles.ForEach(pf =>
                        {
                            if (!pf.IsFilePublished)
                            {
                                item = GetPackAndGoJobRequest(pagEntity.SourceEntity, pf.PublishModuleType);
                                // GetPackAndGoJobRequest returns a new object on every call, so a
                                // request is added even when no job item matched and its
                                // PublisherJob is null.
                                if (item != null)
                                {
                                    retval.Add(item);
                                }
                            }
                        });
                    }
                }
            });
            return retval;
        }
        /// <summary>
        /// Fetches the job items for this single entity and keeps the last one whose module type
        /// matches; if none match, PublisherJob stays null.
        /// </summary>
        private PackAndGoJobRequest GetPackAndGoJobRequest(EntityItem sourceEntity, PublishModuleTypes publishModuleType)
        {
            PackAndGoJobRequest retval = new PackAndGoJobRequest();
            VPCCore.JobServices.GetPublishingJobItems(new List<EntityItem> { sourceEntity }, null)?.ForEach(ji =>
            {
                if (ji.PublishEntity.PublishModuleType == publishModuleType)
                {
                    retval.PublisherJob = ji;
                }
            });
            return retval;
        }
        /// <summary>
        /// Path.Combine joins the folder's full name and the file name with a backslash, which is
        /// then turned into a forward slash: "$/Designs" and "part.ipt" give "$/Designs/part.ipt".
        /// The file is marked Printed, Unknown module type and already published.
        /// </summary>
        internal PublishFile GetPackAndGoPublishingFile(EntityItem sourceEntity)
        {
            return new PublishFile(System.IO.Path.Combine(((Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.Folder)VPCCore.FolderServices.GetFolderEntityItemByFileEntity(sourceEntity.VdfEntity).VdfEntity).FullName, sourceEntity.Name).Replace("\\", "/"), PublishingTargetTypes.Printed, PublishModuleTypes.Unknown)
            {
                IsFilePublished = true,
                SourceEntity = sourceEntity,
                PublishedFile = sourceEntity
            };
        }
    }
}
