/*
 * Turns Vault entities into job-queue entries for publishing, custom follow-up processing and DWF
 * visualization. For publishing, CreatePublishingJobs calls GetPublishingJobItems, which builds
 * items per entity from the publishing entities that PublishingEntityServices returns. Each
 * PublisherJobItem carries a type, a description, a priority and a list of JobParams, and
 * CreateJob sends it to the Vault JobService. Custom jobs come from each request's post-process
 * settings, and visualization jobs are chosen by file extension. The ResultMessage property holds
 * the user-facing summary: CreatePublishingJobs and CreateVisualizationsJob reset it, while
 * CreateCustomJobs and GetVisulizationJobType append to it.
 */
using Ixsato.ADC.Common4VLT.VaultPublisher;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Loc = Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.IO;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    /// <summary>
    /// Stateful service: besides the core passed to the constructor, it keeps ResultMessage, so
    /// results of consecutive calls on one instance can mix unless a resetting method runs in
    /// between.
    /// </summary>
    public class JobServices : BaseService
    {
        /// <summary>
        /// The core goes to BaseService; every member below reaches the connection, configuration,
        /// logger and publishing-entity services through VPCCore.
        /// </summary>
        public JobServices(PublisherConfigurationCore vpcCore) : base(vpcCore){ }

        /// <summary>
        /// Creates publishing jobs.
        /// </summary>
        /// <param name="eis">IEnumerable Entity Items</param>
        public void CreatePublishingJobs(List<EntityItem> eis)
        {
            ResultMessage = string.Empty;
            // Passing null for the config names makes GetPublishingJobsByEntityItem skip the extra
            // target, config-name and published-id parameters, so these jobs carry only the four
            // base parameters.
            var publishingJobItems = GetPublishingJobItems(eis, null);

            // CreateJob throws on failure and nothing here catches it, so one failed job stops the
            // loop; jobs already queued stay queued and ResultMessage keeps their lines.
            publishingJobItems.ForEach((ji) =>
            {
                CreateJob(ji);
                ResultMessage += string.Format(Loc.Resources.EntityJobWasSuccessfulAdded, ji.PublishEntity.SourceEntity, ji.JobType);
            });

            // Reached with an empty message when no entity produced a job item, so the user gets
            // an explanation instead of a blank result.
            if (string.IsNullOrWhiteSpace(ResultMessage))
            {
                ResultMessage = Loc.Resources.ItWasNotPossibleToAddAJobByConfigurationForSelectedEntities;
            }
        }

        /// <summary>
        /// Gets the publishing job items.
        /// </summary>
        /// <param name="eis">>IEnumerable Entity Items</param>
        /// <param name="publisherConfigNames">PublisherConfigNames to be included in PublishingJob</param>
        public List<PublisherJobItem> GetPublishingJobItems(List<EntityItem> eis, List<string> publisherConfigNames)
        {
            // Items are concatenated in entity order; an empty input list returns an empty list.
            List<PublisherJobItem> retval = new List<PublisherJobItem>();

            eis.ForEach((ei) =>
            {
                retval.AddRange(GetPublishingJobsByEntityItem(ei, publisherConfigNames));
            });

            return retval;
        }

        /// <summary>
        /// Gets the publishing jobs versus an entity item
        /// </summary>
        /// <param name="ei">Entity item</param>
        /// <param name="publisherConfigNames">PublisherConfigNames to be included in PublishingJob</param>
        /// <returns>List of job item</returns>
        private List<PublisherJobItem> GetPublishingJobsByEntityItem(EntityItem ei, List<string> publisherConfigNames)
        {
            List<PublisherJobItem> retval = new List<PublisherJobItem>();
            // Returns every publishing entity that configuration links to this entity, narrowed to
            // the given config names when they are supplied.
            var publishingEntities = VPCCore.PublishingEntityServices.GetPublishingEntitiesByVdfEntity(ei, null, publisherConfigNames);

            if (publishingEntities != null && publishingEntities.Any())
            {
                // Only runs when something was found; the filter may shrink the list further
                // before any job is built.
                publishingEntities = VPCCore.PublishingEntityServices.ExcludeNoncompliantPublications(publishingEntities, false);

                publishingEntities.ForEach((pe) =>
                {
                    if (!pe.Equals(PublishingJobTypes.NA))
                    {
                        // A publishing entity without requests produces no job, so an entity with
                        // nothing to publish adds no item and no message.
                        if (pe.PublishingRequests != null && pe.PublishingRequests.Count > 0)
                        {
                            // Description is built as "<job type>: <CLASS> '<entity>'.
                            // <RequestedBy> <user>", with the entity class description upper-cased
                            // and the connected user's name at the end.
                            var pji = new PublisherJobItem
                            {
                                JobType = pe.JobType.JobTypeToString(),                                
                                Description = string.Format("{0}: {1} '{2}'. {3} {4}", pe.JobType.JobTypeToString(), Extensions.GetDescription(ei.EntityClassId).ToUpper(), ei, Loc.Resources.RequestedBy, VPCCore.Connection.UserName),
                                Priority = GetPriorityByPublishingJobType(pe.JobType),
                                PublishEntity = pe
                            };

                            // Every publishing job gets these four parameters in this order:
                            // source entity class id, source iteration id, then the publishing
                            // entity's iteration id and class id taken from the first request.
                            pji.JobParams.Add(GetEntityClassIdJobParam(pe.SourceEntity.VdfEntity, PublishersKeyWords.EntityClassId));
                            pji.JobParams.Add(GetEntityIdJobParam(pe.SourceEntity.VdfEntity, PublishersKeyWords.EntityId));
                            pji.JobParams.Add(GetPublishingEntityIdJobParam(pe));
                            pji.JobParams.Add(GetPublishingEntityClassIdJobParam(pe));

                            // The extra parameters are added only when the caller named specific
                            // configurations; the names, ids and icon flags are built by walking
                            // requests and target files in the same order, so their '|'-separated
                            // entries line up position by position.
                            if (publisherConfigNames != null && publisherConfigNames.Any())
                            {
                                pji.JobParams.Add(GetTargetsFileNamesJobParam(pe, PublishersKeyWords.PromisedFullFileNames));
                                pji.JobParams.Add(GetConfigNamesJobParam(pe));
                                pji.JobParams.Add(GetPublishedIdsJobParam(pe));

                                // Thumbnail jobs also need the per-file icon fallback flag, and
                                // only in the configuration-named branch.
                                if (pe.PublishModuleType == PublishModuleTypes.PublishingThumbnail)
                                {
                                    pji.JobParams.Add(GetUseIconWhenThumbVoidJoParam(pe));
                                }
                            }

                            retval.Add(pji);
                        }
                    }
                });
            }

            return retval;
        }

        /// <summary>
        /// Gets the publishing job type by publishing module.
        /// </summary>
        /// <param name="publishModule">Publish module</param>
        /// <returns>Publishing jobs type</returns>    
        internal PublishingJobTypes GetPublishingJobTypeByPublishingModule(PublishModuleTypes publishModule)
        {
            // Starts at NA, so NA and any module value without a case below map to NA.
            PublishingJobTypes retval = PublishingJobTypes.NA;

            switch (publishModule)
            {
                case PublishModuleTypes.AutoCadDwg:
                    retval = PublishingJobTypes.AutoCadDwgPublishJob;
                    break;
                case PublishModuleTypes.AutoCadPdf:
                    retval = PublishingJobTypes.AutoCadPdfPublishJob;
                    break;
                case PublishModuleTypes.AutoCadRaster:
                    retval = PublishingJobTypes.AutoCadRasterPublishJob;
                    break;
                case PublishModuleTypes.InventorDrawingToAutoCad:
                    retval = PublishingJobTypes.InventorDrawingToAutoCadPublishPublishJob;
                    break;
                case PublishModuleTypes.InventorDxf:
                    retval = PublishingJobTypes.InventorDxfPublishJob;
                    break;
                case PublishModuleTypes.InventorPdf:
                    retval = PublishingJobTypes.InventorPdfPublishJob;
                    break;
                case PublishModuleTypes.InventorRaster:
                    retval = PublishingJobTypes.InventorRasterJob;
                    break;
                case PublishModuleTypes.InventorSat:
                    retval = PublishingJobTypes.InventorSatPublishJob;
                    break;
                case PublishModuleTypes.InventorStep:
                    retval = PublishingJobTypes.InventorStepPublishJob;
                    break;
                case PublishModuleTypes.InventorGeo:
                    retval = PublishingJobTypes.InventorGeoPublishJob;
                    break;
                case PublishModuleTypes.InventorStl:
                    retval = PublishingJobTypes.InventorStlPublishJob;
                    break;
                case PublishModuleTypes.InventorJt:
                    retval = PublishingJobTypes.InventorJtPublishJob;
                    break;
                case PublishModuleTypes.InventorBom:
                    retval = PublishingJobTypes.InventorBomPublishJob;
                    break;
                case PublishModuleTypes.Inventor3dPdf:
                    retval = PublishingJobTypes.Inventor3dPdfPublishJob;
                    break;
                case PublishModuleTypes.OfficePdf:
                    retval = PublishingJobTypes.OfficePdfPublishJob;
                    break;
                case PublishModuleTypes.Eplan:
                    retval = PublishingJobTypes.PublishEplanJob;
                    break;
                case PublishModuleTypes.CopyNativeFiles:
                    retval = PublishingJobTypes.CopyNativeFilesJob;
                    break;
                case PublishModuleTypes.UpdateVisualization:
                    retval = PublishingJobTypes.UpdateVisualization;
                    break;
                case PublishModuleTypes.PublishingThumbnail:
                    retval = PublishingJobTypes.PublishThumbnailJob;
                    break;
                case PublishModuleTypes.PublishingVisualization:
                    retval = PublishingJobTypes.PublishVisualizationJob;
                    break;
                case PublishModuleTypes.NA:
                default:
                    break;
            }

            return retval;
        }

        private int GetPriorityByPublishingJobType(PublishingJobTypes jobType)
        {
            // Fallback priority used when the job type string is blank or no configured job
            // matches it.
            int retval = 9;
            var type = jobType.JobTypeToString();

            if (string.IsNullOrWhiteSpace(type))
            {
                return retval;
            }

            // Case-insensitive match on the type string; if the configuration lists the same type
            // twice, Find takes the first entry's priority. Example: type "X" absent from
            // PublishersJobsConfig.Jobs keeps 9.
            var job = VPCCore.Config.PublishersJobsConfig.Jobs.Find((j) => j.JobType.Equals(type, StringComparison.OrdinalIgnoreCase));

            if (job != null)
            {
                retval = job.Priority;
            }

            return retval;
        }

        /// <summary>
        /// Gets the eventual ADSK.CAD.EntityClassId.FixedDocument[DWF](used by thumbnail module) job param
        /// </summary>
        /// <param name="vdfEntity">Vault entity iteration</param>
        /// <returns>JobParam</returns>
        public JobParam GetEntityClassIdJobParam(IEntity vdfEntity, string jobParamName)
        {
            // Any exception, such as a null entity, is rethrown as a new Exception with a
            // localized text naming this class, this method and the parameter; only the original
            // message travels on, not the exception itself.
            try
            {
                JobParam retval = new JobParam();
                // The value is the entity class id string of the given entity, under whatever
                // parameter name the caller chooses.
                retval = new JobParam()
                {
                    Name = jobParamName,
                    Val = vdfEntity.EntityClass.Id
                };
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, jobParamName, ex.Message));
            }
        }

        /// <summary>
        /// Gets the eventual FileIterationId or FolderId job param
        /// </summary>
        /// <param name="vdfEntity">Vault entity iteration</param>
        /// <returns>JobParam</returns>
        public JobParam GetEntityIdJobParam(IEntity vdfEntity, string jobParamName)
        {
            try
            {
                JobParam retval = new JobParam();
                // Uses the iteration id, which identifies one specific version of the entity
                // rather than the entity as a whole.
                retval = new JobParam()
                {
                    Name = jobParamName,
                    Val = vdfEntity.EntityIterationId.ToString()
                };
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, jobParamName, ex.Message));
            }
        }
               
        /// <summary>
        /// Gets the PublishEntityId job param (most of the publishing modules use this parameter)
        /// </summary>
        /// <param name="pe">Publising Entity</param>
        /// <returns>JobParam</returns>
        public JobParam GetPublishingEntityIdJobParam(PublishingEntity pe)
        {
            try
            {
                JobParam retval = new JobParam();
                // Takes the first request's publishing entity; when the request list is null or
                // that request has no publishing entity item, the value is "-1".
                long publishingEntityId = pe.PublishingRequests != null && pe.PublishingRequests.First().PublishingEntityItem != null? pe.PublishingRequests.First().PublishingEntityItem.VdfEntity.EntityIterationId : -1;
                retval = new JobParam()
                {
                    Name = PublishersKeyWords.PublishingEntityId,
                    Val = publishingEntityId.ToString()
                };
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, PublishersKeyWords.PublishingEntityId, ex.Message));
            }
        }

        /// <summary>
        /// Gets the PublishEntityClassId job param (most of the publishing modules use this parameter)
        /// </summary>
        /// <returns>JobParam</returns>
        public JobParam GetPublishingEntityClassIdJobParam(PublishingEntity pe)
        {
            try
            {
                JobParam retval = new JobParam();
                // Same source as the id parameter; the fallback is the NA member's name, "NA",
                // when there is no request list or no publishing entity item on the first request.
                string publishingEntityClassId = pe.PublishingRequests == null || pe.PublishingRequests.First().PublishingEntityItem == null ? EntityClassIds.NA.ToString() : pe.PublishingRequests?.First().PublishingEntityItem.VdfEntity.EntityClass.Id;

                retval = new JobParam()
                {
                    Name = PublishersKeyWords.PublishingEntityClassId,
                    Val = publishingEntityClassId
                };
                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, PublishersKeyWords.PublishingEntityClassId, ex.Message));
            }
        }

        /// <summary>
        /// Gets the publishing configurations names jobparam by selected publishing request
        /// </summary>
        /// <param name="pe">Publishing Entity</param>
        /// <returns>Job params</returns>
        public JobParam GetConfigNamesJobParam(PublishingEntity pe)
        {
            try
            {
                List<string> configNames = new List<string>();

                // A null entity or null request list yields an empty list, so the parameter is
                // still added, with no names in it.
                pe?.PublishingRequests?.ForEach((pr) =>
                {
                    // One display name per request, in request order, joined below with the '|'
                    // separator.
                    configNames.Add(pr.PublishingSettingConfig.DisplayName);
                });

                string concatenated = Common.ListToSeparatedString(configNames, "|");

                JobParam retval;

                retval = new JobParam
                {
                    Name = PublishersKeyWords.ConfigNames,
                    Val = concatenated
                };

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, PublishersKeyWords.ConfigNames, ex.Message));
            }
        }

        /// <summary>
        /// Gets the targets file names (PublishedFullFileNames/PromisedFullFileNames) jobparam by selected publishing request
        /// </summary>
        /// <param name="pe">Publishing Entity</param>
        /// <returns>Job params</returns>
        public JobParam GetTargetsFileNamesJobParam(PublishingEntity pe, string jobParamName)
        {
            try
            {
                List<string> targetsFileNames = new List<string>();

                // Flattens every target file of every request in order; requests with a null
                // target list contribute nothing.
                pe?.PublishingRequests?.ForEach(pr =>
                {
                    pr.TargetPublishingFiles?.ForEach((pf) =>
                    {
                        targetsFileNames.Add(pf.FullFileName);
                    });
                });

                string concatenated = Common.ListToSeparatedString(targetsFileNames, "|");

                JobParam jobParam;
                jobParam = new JobParam
                {
                    Name = jobParamName,
                    Val = concatenated
                };

                return jobParam;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, jobParamName, ex.Message));
            }
        }

        /// <summary>
        /// Gets the target Published ids
        /// </summary>
        /// <param name="pe">Publishing Entity</param>
        /// <returns>Job params</returns>
        public JobParam GetPublishedIdsJobParam(PublishingEntity pe)
        {
            try
            {
                List<string> publishedFileIds = new List<string>();

                // Walks requests and target files in the same order as
                // GetTargetsFileNamesJobParam, adding exactly one entry per file so both lists
                // stay aligned.
                pe?.PublishingRequests?.ForEach((pr) =>
                {
                    pr.TargetPublishingFiles?.ForEach(pf =>
                    {
                        // Files not yet published, or without a published file object, get "-1".
                        // Example: targets a.pdf (published, iteration 57) and b.dxf (not
                        // published) give the entries "57" and "-1", in that order.
                        long id = pf.IsFilePublished && pf.PublishedFile != null ? pf.PublishedFile.VdfEntity.EntityIterationId : -1;
                        publishedFileIds.Add(id.ToString());
                    });
                });

                string concatenated = Common.ListToSeparatedString(publishedFileIds, "|");

                JobParam retval;

                retval = new JobParam
                {
                    Name = PublishersKeyWords.PublishedEntityIds,
                    Val = concatenated
                };

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, PublishersKeyWords.PublishedEntityIds, ex.Message));
            }
        }

        /// <summary>
        /// Gets the UseIconWhenThumbVoidJoParam jobparam by selected publishing request
        /// </summary>
        /// <param name="pe">Publishing entity</param>
        /// <returns>Job params</returns>
        private JobParam GetUseIconWhenThumbVoidJoParam(PublishingEntity pe)
        {
            try
            {
                List<string> writeIconWhenThumbnailNotAvailableValues = new List<string>();

                pe?.PublishingRequests?.ForEach((pr) =>
                {
                    // The check is made once per target file, so each target file of a
                    // thumbnail-configured request adds one flag and the list lines up with the
                    // file names; requests with another specific configuration add none.
                    pr.TargetPublishingFiles?.ForEach(pf =>
                    {
                        if (pr.PublishingSettingConfig.BaseSpecificConfig is ThumbnailSpecificConfiguration thumbConfig)
                        {
                            writeIconWhenThumbnailNotAvailableValues.Add(thumbConfig.WriteIconWhenThumbnailNotAvailable.ToString());
                        }
                    });
                });

                string concatenated = Common.ListToSeparatedString(writeIconWhenThumbnailNotAvailableValues, "|");

                JobParam retval = new JobParam
                {
                    Name = Ixsato.ADC.Common4VLT.VaultPublisher.PublishersKeyWords.UseIconWhenThumbVoid,
                    Val = concatenated
                };

                return retval;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorObtainJobParameter, this.GetType().Name, MethodBase.GetCurrentMethod().Name, Ixsato.ADC.Common4VLT.VaultPublisher.PublishersKeyWords.UseIconWhenThumbVoid, ex.Message));
            }
        }

        /// <summary>
        /// UPdates the job param on publishingEntity item (prior to create the job by ProcessManager)
        /// </summary>
        /// <param name="publishingEntity">Publushing Entity</param>
        public void UpdateJobParameter(ref PublishingEntity publishingEntity, JobParam jobParam)
        {
            try
            {
                // Updates the value of an existing parameter name in place and adds the name
                // otherwise, so calling it twice with the same name leaves one entry holding the
                // latest value.
                if (publishingEntity.Job.Params.Keys.Contains(jobParam.Name))
                {
                    publishingEntity.Job.Params[jobParam.Name] = jobParam.Val;
                }
                else
                {
                    publishingEntity.Job.Params.Add(jobParam.Name, jobParam.Val);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Loc.Resources.ErrorUpdatingJobParameters, this.GetType().Name, MethodBase.GetCurrentMethod().Name, jobParam?.Name ?? string.Empty, ex.Message));
            }
        }

        /// <summary>
        /// Creates the custom jobs from selected PublishingEntity
        /// </summary>
        /// <param name="pe">Publishing entity</param>
        public void CreateCustomJobs(PublishingEntity pe)
        {
            List<PublisherJobItem> tmp = new List<PublisherJobItem>();

            // A null publishing entity queues nothing and leaves ResultMessage untouched.
            if (pe == null) return;

            pe.PublishingRequests?.ForEach((pr) =>
            {
                // Every request contributes all of its post-process custom jobs; disabled ones are
                // skipped below.
                pr.PublishingSettingConfig.CustomProcessesSettings.PostProcess.CustomJobs.ForEach((tj) =>
                {
                    if (tj.Enable)
                    {
                        // JobType is the custom job's name trimmed of spaces, and its priority
                        // comes from the custom job setting, not from the publishers jobs
                        // configuration.
                        var pji = new PublisherJobItem()
                        {
                            Description = string.Format("{0}: {1} '{2}'. {3} {4}", tj.Name, pe.SourceEntity.EntityClassId.GetDescription().ToUpper(), pe.SourceEntity, Loc.Resources.JobWasCreatedIn, PublisherConfigurationCore.AppNameStatic),
                            JobParams = GetCustomJobParams(tj, pr),
                            JobType = tj.Name.Trim(),
                            Priority = tj.Priority,
                            PublishEntity = pe
                        };

                        // Candidates are compared by GetHashCode, so one whose hash code matches
                        // an item already collected is not queued again; what counts as equal
                        // depends on PublisherJobItem's hash implementation.
                        if (!tmp.Exists((j) => j.GetHashCode() == pji.GetHashCode()))
                        {
                            tmp.Add(pji);
                        }
                    }
                });
            });

            // Appends to ResultMessage without clearing it, so a caller that ran
            // CreatePublishingJobs first gets both summaries; a failing CreateJob throws and stops
            // the remaining custom jobs.
            tmp.ForEach((ji) =>
            {
                CreateJob(ji);
                ResultMessage += string.Format(Loc.Resources.EntityJobWasSuccessfulAdded, ji.PublishEntity.SourceEntity, ji.JobType);
            });
        }

        /// <summary>
        /// Gets the custom job params base on custom job and publishing request
        /// </summary>
        /// <param name="tj">Custom job item</param>
        /// <param name="pr">Publishing request</param>
        /// <returns>JobParam[]</returns>
        private List<JobParam> GetCustomJobParams(TrainJobItem tj, PublishingRequest pr)
        {
            List<JobParam> retval = new List<JobParam>();

            // Every internal parameter is emitted, even when no rule below fills it, in which case
            // it is sent with an empty value.
            PublishersKeyWords.GetCustomJobInternalParameters().ForEach((tp) =>
            {
                JobParam jp = new JobParam() { Name = tp.Name.Trim(), Val = string.Empty };

                // The "Source" and plain entity parameters start with the same values; the plain
                // EntityId can later be redirected to a published file, while SourceEntityId
                // always keeps the source.
                if (tp.Name.Equals(PublishersKeyWords.SourceEntityClassId)) { jp.Val = pr.SourceEntityItem.EntityClassId.ToVaultEntityClassId(); }
                if (tp.Name.Equals(PublishersKeyWords.EntityClassId)) { jp.Val = pr.SourceEntityItem.EntityClassId.ToVaultEntityClassId(); }
                if (tp.Name.Equals(PublishersKeyWords.SourceEntityId)) { jp.Val = pr.SourceEntityItem.VdfEntity.EntityIterationId.ToString(); }
                if (tp.Name.Equals(PublishersKeyWords.EntityId)) { jp.Val = pr.SourceEntityItem.VdfEntity.EntityIterationId.ToString(); }


                if (tp.Name.Equals(PublishersKeyWords.PublishingEntityClassId)) { jp.Val = pr.PublishingEntityItem.EntityClassId.ToVaultEntityClassId(); }
                if (tp.Name.Equals(PublishersKeyWords.PublishingEntityId)) { jp.Val = pr.PublishingEntityItem.VdfEntity.EntityIterationId.ToString(); }

                if (tp.Name.Equals(PublishersKeyWords.PublishedFullFileNames))
                {
                    pr.TargetPublishingFiles?.ForEach((pf) =>
                    {
                        // Builds a '|'-separated list and trims the trailing separator. Example:
                        // a.pdf and b.pdf give "a.pdf|b.pdf|", which becomes "a.pdf|b.pdf".
                        jp.Val += string.Format("{0}|", pf.FullFileName);
                    });
                    jp.Val = jp.Val.TrimEnd('|');
                }

                // Published class and ids are only known when output goes into Vault; with other
                // target types these parameters stay empty.
                if (pr.PublishingSettingConfig.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.PublishingIntoVault)
                {
                    if (tp.Name.Equals(PublishersKeyWords.PublishedEntityClassId)) { jp.Val = "FILE"; }

                    if (tp.Name.Equals(PublishersKeyWords.PublishedEntityIds))
                    {
                        pr.PublishedFiles?.ForEach((pf) =>
                        {
                            // Appends to the empty starting value, one iteration id per published
                            // file, then trims the last '|' just like the file names.
                            jp.Val += string.Format("{0}|", pf.PublishedFile.VdfEntity.EntityIterationId);
                        });
                        jp.Val = jp.Val.TrimEnd('|');
                    }

                    // With ContinueWithTargetEntity the follow-up job acts on the first published
                    // file instead of the source: EntityId and PublishingEntityId are replaced
                    // only when at least one published file exists.
                    if (tj.ContinueWithTargetEntity)
                    {
                        // With no published files both ids keep their source values.
                        if ((tp.Name.Equals(PublishersKeyWords.EntityId) || tp.Name.Equals(PublishersKeyWords.PublishingEntityId)) && pr.PublishedFiles?.Count > 0)
                        {
                            jp.Val = pr.PublishedFiles.First().PublishedFile.VdfEntity.EntityIterationId.ToString();
                        }
                    }
                }
                retval.Add(jp);
            });

            // User-defined parameters of the custom job are appended after the internal ones.
            retval.AddRange(tj.Parameters.ToAwsJobParams());

            return retval;
        }

        /// <summary>
        /// Create visulitzation jobs (iam, ipt, idw and dwg) for a selected entity item and pubish entity from them
        /// </summary>
        /// <param name="pe">Publishing entity</param>
        /// <param name="ei">Entity item</param>
        /// <param name="jobItems">Job items</param>    
        public void CreateVisualizationsJob(PublishingEntity pe, EntityItem ei, List<PublisherJobItem> jobItems)
        {
            // Cleared so that unsupported-extension notes from GetVisulizationJobType describe
            // only this call.
            ResultMessage = string.Empty;

            var visualizationJobItems = GetVisualizationsJobItem(pe, ei, jobItems);

            visualizationJobItems.ForEach((ji) =>
            {
                // Unlike the publishing and custom paths, a failure here is logged at Verbose
                // level and the loop goes on with the next item.
                try
                {
                    CreateJob(ji);
                    VPCCore.VPLogger.Log(string.Format(Loc.Resources.EntityVisualizationJobWasSuccessfulAdded, ji.PublishEntity.SourceEntity, ji.JobType), TraceLevel.Verbose);
                }
                catch (Exception ex)
                {
                    VPCCore.VPLogger.Log(ex.Message, TraceLevel.Verbose);
                }
            });
        }

        /// <summary>
        /// Gets the visualizations job item for a selected entity item and to be published entity
        /// </summary>
        private List<PublisherJobItem> GetVisualizationsJobItem(PublishingEntity pe, EntityItem ei, List<PublisherJobItem> jobItems)
        {
            List<PublisherJobItem> retval = new List<PublisherJobItem>();

            // Yields no job unless the publishing module accepts this entity; at most one item is
            // returned.
            if (VPCCore.PublishingEntityServices.IsEntityPublishableByModule(pe.PublishModuleType, ei))
            {
                var pji = new PublisherJobItem();
                pji.JobType = GetVisulizationJobType(ei);

                // An empty type means the extension is unsupported, and GetVisulizationJobType has
                // already noted it in ResultMessage.
                if (!string.IsNullOrEmpty(pji.JobType))
                {
                    pji.Description = $"DWF Create: {ei}";
                    pji.Priority = GetPriorityByVisualizationJobType(pji.JobType, jobItems);
                    pji.PublishEntity = pe;

                    // Class id and entity id come from the publishing entity's source, while
                    // FileVersionId comes from the entity item passed in, so the two may point at
                    // different entities.
                    pji.JobParams.Add(GetEntityClassIdJobParam(pe.SourceEntity.VdfEntity, PublishersKeyWords.EntityClassId));
                    pji.JobParams.Add(GetEntityIdJobParam(pe.SourceEntity.VdfEntity, PublishersKeyWords.EntityId));
                    pji.JobParams.Add(GetVisualizationJobParam(ei.VdfEntity));

                    retval.Add(pji);
                }
            }

            return retval;
        }

        private int GetPriorityByVisualizationJobType(string jobType, List<PublisherJobItem> jobItems)
        {
            // Fallback priority used when no job item of the same type is found in the list.
            int retval = 130;

            if (jobItems.Any())
            {
                // Reuses the priority of an existing item whose type name matches ignoring case.
                // Example: a list holding an "IptToDwf"-type item of priority 20 gives 20, while
                // an empty list gives 130.
                var job = jobItems.Find((j) => j.JobType.Equals(jobType, StringComparison.OrdinalIgnoreCase));
                if (job != null)
                {
                    retval = job.Priority;
                }
            }

            return retval;
        }


        /// <summary>
        /// Gets the visulitzation job type, processing only iam, ipt, idw, dwg, ipn, rvt, rfa and rte files type
        /// </summary>
        private string GetVisulizationJobType(EntityItem ei)
        {
            string retval = string.Empty;

            // Lower-casing the name first makes the match case-insensitive. Example: "Part.IPT"
            // becomes ".ipt" and selects the IptToDwf job.
            switch (Path.GetExtension(ei.VdfEntity.EntityName.ToLower()))
            {
                case ".iam":
                    retval = PublisherJobNames.IamToDwf;
                    break;
                case ".ipt":
                    retval = PublisherJobNames.IptToDwf;
                    break;
                case ".idw":
                    retval = PublisherJobNames.IdwToDwf;
                    break;
                case ".dwg":
                    retval = PublisherJobNames.DwgToDwf;
                    break;
                case ".ipn":
                    retval = PublisherJobNames.IpnToDwf;
                    break;
                case ".rvt":
                    retval = PublisherJobNames.RvtToDwf;
                    break;
                case ".rfa":
                    retval = PublisherJobNames.RfaToDwf;
                    break;
                case ".rte":
                    retval = PublisherJobNames.RteToDwf;
                    break;
                default:
                    // Unsupported extensions return an empty string and add a note to
                    // ResultMessage instead of throwing.
                    ResultMessage += string.Format(Loc.Resources.NotSupportedDwfDwfx_VisualizationFileForEntity, ei.VdfEntity.EntityName);
                    break;
            }
            return retval;
        }

        /// <summary>
        /// Gets the visualization job parameter.
        /// </summary>
        /// <param name="vdfEntity">Entity</param>
        /// <returns>Job param</returns>
        private JobParam GetVisualizationJobParam(IEntity vdfEntity)
        {
            // The file's iteration id is sent as FileVersionId, so the job targets exactly this
            // version.
            JobParam retval = new JobParam();

            retval = new JobParam()
            {
                Name = PublishersKeyWords.FileVersionId,
                Val = vdfEntity.EntityIterationId.ToString()
            };
            return retval;
        }

        /// <summary>
        /// Creates the job.
        /// </summary>
        /// <param name="ji">The job item.</param>
        public void CreateJob(PublisherJobItem ji)
        {
            try
            {
                // The parameter list is converted to an array on every call; the item is not
                // changed.
                VPCCore.Connection.WebServiceManager.JobService.AddJob(ji.JobType, ji.Description, ji.JobParams.ToArray(), ji.Priority);
            }
            catch (Exception ex)
            {
                // Reads the Vault server error code from the exception to choose a clearer
                // message.
                string errorCode = Autodesk.DataManagement.Client.Framework.Library.ExceptionParser.GetErrorCode(ex);
                string exMessage;

                switch (errorCode)
                {
                    // Code "237" gives the localized message saying the job is already in the
                    // queue, with the job description in it.
                    case "237":
                        exMessage = string.Format(Loc.Resources.JobIsAlreadyInTheQueueCheckProcessingStatus, ji.Description);
                        break;
                    // Code "240" gives the literal text "JobQueueDisabled", not a localized
                    // resource.
                    case "240":
                        exMessage = "JobQueueDisabled";
                        break;
                    default:
                        exMessage = string.Format(Loc.Resources.CreateJobError, this.GetType().Name, MethodBase.GetCurrentMethod().Name, ji.Description, ex.Message);
                        break;
                }

                // Always rethrows, so callers decide whether one failure stops a batch: only
                // CreateVisualizationsJob catches it.
                throw new Exception(exMessage);
            }
        }

        /// <summary>
        /// Accumulated, user-facing summary of added jobs and skipped entities; see the methods
        /// above for when it is reset and when it is appended to.
        /// </summary>
        public string ResultMessage { get; set; }
    }
}
