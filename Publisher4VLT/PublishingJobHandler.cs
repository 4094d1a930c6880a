/*
 * Execute handles one job at a time and makes a new core for it, so nothing is carried over
 * between jobs. From the job's parameters it finds the source entity and the publishing entities
 * configured for it whose job type equals this job's type. It then runs Publish and then Store for
 * each publishing request. Publish fills the source and temporary file names that Store reads, so
 * the two must run in that order. A failed request is logged and collected, the remaining requests
 * still run, and the job fails at the end with all the messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Connectivity.JobProcessor.Extensibility;
using PublishersKeyWords = Ixsato.ADC.Common4VLT.VaultPublisher.PublishersKeyWords;
using Ixsato.AutoCadPublisher;
using Ixsato.InventorPublisher;
using Ixsato.OfficePublisher;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using Ixsato.Watermarks;

namespace Ixsato.Publisher4VLT
{
    /// <summary>
    /// The Job Processor's handler of the publishing jobs: it builds the job's publishing requests
    /// from its parameters, runs each through its module's publisher (AutoCAD, Inventor with the
    /// Inventor server the Job Processor hands in, Office), stamps the watermarks on PDF results and
    /// stores the results out of the vault or into it, as the request's configuration says.
    /// </summary>
    public class PublishingJobHandler : IJobHandler
    {
        /// <summary>
        /// CanProcess accepts only these fifteen types, so a job of any other type, for example
        /// InventorRasterJobOld or NA, is declined.
        /// </summary>
        private static readonly PublishingJobTypes[] JobTypes =
        {
            PublishingJobTypes.AutoCadDwgPublishJob, PublishingJobTypes.AutoCadPdfPublishJob, PublishingJobTypes.AutoCadRasterPublishJob,
            PublishingJobTypes.InventorDrawingToAutoCadPublishPublishJob, PublishingJobTypes.InventorDxfPublishJob, PublishingJobTypes.InventorPdfPublishJob,
            PublishingJobTypes.InventorRasterJob, PublishingJobTypes.InventorSatPublishJob, PublishingJobTypes.InventorStepPublishJob,
            PublishingJobTypes.InventorGeoPublishJob, PublishingJobTypes.InventorStlPublishJob, PublishingJobTypes.InventorJtPublishJob,
            PublishingJobTypes.InventorBomPublishJob, PublishingJobTypes.Inventor3dPdfPublishJob, PublishingJobTypes.OfficePdfPublishJob,
        };

        /// <summary>
        /// The string is first turned into the enum by ToJobTypeEnum, so how names are matched is
        /// decided there, not here.
        /// </summary>
        public bool CanProcess(string jobType) => JobTypes.Contains(jobType.ToJobTypeEnum());

        /// <summary>
        /// Startup and shutdown do nothing, because all state is created inside Execute.
        /// </summary>
        public void OnJobProcessorStartup(IJobProcessorServices context)
        {
        }

        public void OnJobProcessorShutdown(IJobProcessorServices context)
        {
        }

        public JobOutcome Execute(IJobProcessorServices context, IJob job)
        {
            // Each job gets a core built from the Job Processor's connection to the vault.
            var vpcCore = new PublisherConfigurationCore(context.Connection, InitializationApplications.JobProcessor);
            var library = vpcCore.PublishingEntityServices;
            // The job's parameters are copied into a dictionary for the library's lookups by
            // parameter name.
            var jobParams = new Dictionary<string, string>(job.Params);

            // The entity class is read and then checked before the entity itself is looked up with
            // it.
            EntityClassIds entityClassId = library.GetEntityClassIdByParamName(jobParams, PublishersKeyWords.EntityClassId);
            library.CheckEntityClassId(jobParams, PublishersKeyWords.EntityClassId, entityClassId);
            // Without an entity the job fails here, before anything is downloaded or published.
            EntityItem sourceEntity = library.GetEntityItemByJobParams(jobParams, PublishersKeyWords.EntityId, entityClassId)
                                      ?? throw new ArgumentException($"The job has no '{PublishersKeyWords.EntityId}' parameter.");

            // A null result becomes an empty list, and the case-insensitive filter keeps only the
            // entities of this job's type, so other modules configured for the same entity are
            // left to their own jobs.
            var publishingEntities = (library.GetPublishingEntitiesByVdfEntity(sourceEntity, null, library.GetPublisherConfigNamesByJobParams(job)) ?? new List<PublishingEntity>())
                                     .Where(pe => pe.JobType.JobTypeToString().Equals(job.JobType, StringComparison.OrdinalIgnoreCase)).ToList();
            // Passed by ref, so the library may replace the list with the requests built from the
            // job's parameters.
            library.PublishingRequestsByJobParameters(ref publishingEntities, job);

            var errors = new List<string>();
            foreach (var pe in publishingEntities)
            {
                // The job is set on each entity before any of its requests are published.
                pe.Job = job;
                foreach (var pr in pe.PublishingRequests)
                {
                    // The try block covers one request: if Publish throws, Store is skipped for
                    // that request only and the loop goes on.
                    try
                    {
                        Publish(vpcCore, pe, pr, context.InventorObject);
                        Store(vpcCore, pr);
                        vpcCore.VPLogger.Log($"{pr}: published {string.Join(", ", pr.TargetPublishingFiles)}.", System.Diagnostics.TraceLevel.Info);
                    }
                    catch (Exception ex)
                    {
                        vpcCore.VPLogger.Log(ex.Message, System.Diagnostics.TraceLevel.Error);
                        errors.Add($"{pr}: {ex.Message}");
                    }
                }
            }
            // Requests that already succeeded stay stored; the thrown message lists each failed
            // request on its own line, so the job does not report Success.
            if (errors.Any())
            {
                throw new Exception(string.Join(Environment.NewLine, errors));
            }
            return JobOutcome.Success;
        }

        /// <summary>
        /// Downloads the file with its children, lets the module's publisher write one temporary
        /// file per target, and stamps the watermarks on PDF results.
        /// </summary>
        private static void Publish(PublisherConfigurationCore vpcCore, PublishingEntity pe, PublishingRequest pr, object inventorServer)
        {
            // The source file is downloaded with its associated files, and the configuration
            // decides whether release-biased versions are taken.
            vpcCore.FileServices.DownloadAllAssociationFiles(pr.PublishingEntityItem, pr.PublishingSettingConfig.AssociatedDocumentsReleaseBiased);
            // Assumes the download placed the source file in the root temp folder under its vault
            // name.
            pr.SourceFullFileName = Path.Combine(FolderLibrary.GetRootTempFolder, pr.PublishingEntityItem.VdfEntity.EntityName);
            // Each target gets a temp path in the publishing temp folder with the target's file
            // name, so two targets with the same file name share one temp path.
            pr.TempPublishingFullFileNames = pr.TargetPublishingFiles.Select(pf => Path.Combine(FolderLibrary.GetPublishingTempFolder, Path.GetFileName(pf.FullFileName))).ToList();

            // The three AutoCAD modules share the AutoCAD core, OfficePdf goes to the PDF
            // publisher, and every other module type goes to Inventor with the server object the
            // Job Processor handed in.
            switch (pe.PublishModuleType)
            {
                case PublishModuleTypes.AutoCadDwg:
                case PublishModuleTypes.AutoCadPdf:
                case PublishModuleTypes.AutoCadRaster:
                    new AutoCadPublisherCore(vpcCore, pe, vpcCore.VPLogger).Publishing(pr);
                    break;
                case PublishModuleTypes.OfficePdf:
                    var officeConfig = pr.PublishingSettingConfig.BaseSpecificConfig as OfficePdfSpecificConfiguration;
                    // OnlyActiveSheets is false when the specific configuration is missing or is
                    // not an Office PDF configuration.
                    new PdfPublisher().Publishing(new PdfOptions(pr.SourceFullFileName, pr.TempPublishingFullFileNames, officeConfig?.OnlyActiveSheets ?? false));
                    break;
                default:
                    var inventor = new InventorPublisherCore(vpcCore, pe, vpcCore.VPLogger, inventorServer);
                    inventor.Publishing(pr);
                    if (inventor.IsTempPublishingFullFileNameUpdated)
                    {
                        // The publisher named its files itself (e.g. one per sheet): each goes beside the first target.
                        var first = pr.TargetPublishingFiles.First();
                        // Distinct drops repeated names, and the publisher's names replace the
                        // temp names planned from the targets.
                        pr.TempPublishingFullFileNames = inventor.UpdatedTempPublishingFullFileNames.Distinct().ToList();
                        // Each clone keeps the first target's type and settings; with first target
                        // C:\Out\A.pdf and temp files A_1.pdf and A_2.pdf, the targets become
                        // C:\Out\A_1.pdf and C:\Out\A_2.pdf.
                        pr.TargetPublishingFiles = pr.TempPublishingFullFileNames.Select(t =>
                        {
                            var pf = (PublishFile)first.Clone();
                            pf.FullFileName = Path.Combine(Path.GetDirectoryName(first.FullFileName), Path.GetFileName(t));
                            return pf;
                        }).ToList();
                    }
                    break;
            }

            // Watermarks are stamped only for PDF modules with at least one enabled watermark
            // configuration; a null anywhere along the chain counts as none.
            if (vpcCore.PublishingEntityServices.IsPdfPublicationModule(pe.PublishModuleType)
                && pr.PublishingSettingConfig.CustomProcessesSettings?.Watermarks?.WatermarkConfigurations?.Any(w => w.Enable) == true)
            {
                new WatermarkBuilder(vpcCore).CreateWatermark(pr);
            }
        }

        /// <summary>Moves the temporary files to their targets: a folder out of the vault, or the vault with the attachments and synchronisation configured.</summary>
        private static void Store(PublisherConfigurationCore vpcCore, PublishingRequest pr)
        {
            for (int i = 0; i < pr.TargetPublishingFiles.Count; i++)
            {
                var pf = pr.TargetPublishingFiles[i];
                // When there are fewer temp files than targets, the later targets take the last
                // temp file: 3 targets and 1 temp file all use index 0. With no temp files the
                // index is -1, and the lookup throws.
                string temp = pr.TempPublishingFullFileNames[Math.Min(i, pr.TempPublishingFullFileNames.Count - 1)];
                if (pf.TargetType == PublishingTargetTypes.PublishingIntoVault)
                {
                    var intoVault = pr.PublishingSettingConfig.PublishingIntoVaultConfig;
                    // The vault folder is checked according to the configured target path type
                    // before the upload.
                    vpcCore.FileServices.CheckingForVaultFolderExistenceByConfig(intoVault.PublishToVaultTargetPathType, pf.FullFileName);
                    // The uploaded vault file is kept on the target for the synchronisation and
                    // attachment steps that follow.
                    pf.PublishedFile = vpcCore.FileServices.UploadFileEntity(pr.PublishingEntityItem, temp, pf.FullFileName, Path.GetFileName(pf.FullFileName),
                                                                             intoVault.PublishToVaultFileAttachmentsType, intoVault.EnableCopyProperties);
                    // Synchronising is done only when the configuration chooses category,
                    // lifecycle and revision synchronisation and also enables lifecycle-revision
                    // synchronising.
                    if (intoVault.SynchronizationOrSetItemPermitionType == SynchronizationOrSetItemPermitionTypes.SynchronizationByCategoryLifecycleRevision
                        && intoVault.SynchronizePublishedFiles?.EnableSynchronizeLifecycleRevisions == true)
                    {
                        pf.PublishedFile = vpcCore.BehaviourServices.SynchronizePublishedFile(pf, pr.SourceEntityItem, pr.PublishingEntityItem);
                    }
                }
                else
                {
                    // A target outside the vault is just a copy of the temp file to its full path.
                    vpcCore.FileServices.CopyFileToTargetDirectory(temp, pf.FullFileName);
                }
                // Set per target, so if a later target throws, the earlier ones remain marked as
                // published.
                pf.IsFilePublished = true;
            }

            // Attachments are set once, after all uploads, and only when there is a vault
            // configuration and at least one vault target.
            var config = pr.PublishingSettingConfig.PublishingIntoVaultConfig;
            if (config == null || !pr.TargetPublishingFiles.Any(pf => pf.TargetType == PublishingTargetTypes.PublishingIntoVault))
            {
                return;
            }
            // Attachment types not listed here set no file attachment.
            switch (config.PublishToVaultFileAttachmentsType)
            {
                case PublishToVaultFilesAttachmentsTypes.StandardAttachment:
                case PublishToVaultFilesAttachmentsTypes.HiddenAttachment:
                    vpcCore.FileServices.SetFilesAsStandardFileAttachment(pr.PublishingEntityItem, pr.TargetPublishingFiles);
                    break;
                case PublishToVaultFilesAttachmentsTypes.CheckInAsFileVisualAttachment:
                case PublishToVaultFilesAttachmentsTypes.CheckInAsHiddenFileVisualAttachment:
                    vpcCore.FileServices.SetVisualizationattachments(pr);
                    break;
            }
            // Item attachments are set only for an item source whose configuration does not say
            // DoNotAttached; the out value is discarded.
            if (pr.SourceEntityItem.EntityClassId == EntityClassIds.Item && config.PublishToVaultItemAttachmentsType != PublishToVaultItemAttachmentsTypes.DoNotAttached)
            {
                vpcCore.ItemServices.SetFilesAsItemAttachment(pr, pr.SourceEntityItem, out _);
            }
        }
    }
}
