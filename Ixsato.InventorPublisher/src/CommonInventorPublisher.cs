/*
 * Holds the core and a lazily made Inventor application connection, and offers helpers that a
 * publisher's Publishing override can chain together. The helpers cover document type tests, open
 * options, and document and drawing-sheet updates. ExecutePublishingByTranslator, for every
 * temporary target file, runs the enabled iLogic scripts and then saves a copy through a
 * translator add-in. The core's UpdatedTempPublishingFullFileNames list is shared state and is
 * emptied whenever a publisher is constructed. CleanTempFiles and CleanTempFile remove files
 * afterwards and ignore ones that are already gone.
 */
using Ixsato.InventorPublisher.Interfaces;
using Ixsato.InventorPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using Inventor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Ixsato.InventorPublisher
{
    public class CommonInventorPublisher : IInventorPublisher
    {
        /// <summary>
        /// Cached application returned by InvApp; it stays null until the first read, and a failed
        /// connection leaves it null so the next read tries again.
        /// </summary>
        private Inventor.Application lvInvApp;

        /// <summary>
        /// The core creates UpdatedTempPublishingFullFileNames in its own constructor, and it is
        /// cleared here so each new publisher starts with none. Entries left by an earlier
        /// publisher on the same core are lost at this point.
        /// </summary>
        internal CommonInventorPublisher(InventorPublisherCore inventorPublisherCore)
        {
            InvPublisherCore = inventorPublisherCore;
            ResultMessage = string.Empty;
            InvPublisherCore.UpdatedTempPublishingFullFileNames.Clear();
        }

        #region Methods

        /// <summary>
        /// Passes useExistingInstance false, so InventorApplicationServer starts a new Inventor
        /// instance rather than attaching to a running one; SilentOperation is then turned on so
        /// Inventor suppresses its dialogs.
        /// </summary>
        internal Inventor.Application GetInventorApplication()
        {
            Inventor.Application retval = null;

            try
            {
                retval = new InventorApplicationServer(false).GetInventor;
                // A missing or not-ready application is treated as a failure; this throw lands in
                // the catch below, so its message ends up nested inside the
                // ConnectionToInventorFailed text along with the class and method names.
                if (retval == null || (retval != null && retval.Ready == false))
                {
                    throw new Exception(Resources.ConnectionToInventorFailedApplicationNotFoundOrIsNotReady);
                }

                retval.SilentOperation = true;

                return retval;
            }
            catch (Exception ae)
            {
                throw new Exception(
                    string.Format(Resources.ConnectionToInventorFailed,
                    GetType().Name, MethodBase.GetCurrentMethod().Name, ae.Message));
            }
        }

        /// <summary>
        /// Using publishing request
        /// </summary>
        public virtual void Publishing()
        {
        }


        #region CleanupTempFile

        /// <summary>
        /// Deletes the listed files in order and does nothing for a null list; the first deletion
        /// that fails throws, leaving the later files in place.
        /// </summary>
        internal void CleanTempFiles(List<string> fileNames)
        {
            if (fileNames == null)
            {
                return;
            }

            foreach (string fn in fileNames)
            {
                CleanTempFile(fn);
            }
        }

        /// <summary>
        /// A null name or a file that does not exist is ignored; an I/O or access error from the
        /// delete is rethrown with the file name in the message.
        /// </summary>
        internal void CleanTempFile(string fileName)
        {
            if (fileName == null)
            {
                return;
            }

            try
            {
                if (FileExistCheck(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
            }
            catch (Exception ae)
            {
                throw new Exception(
                    string.Format(Resources.CouldNotDeleteTheFile,
                    fileName, ae.Message));
            }
        }
        #endregion CleanupTempFile

        #region CommonInventorPublishingFunctions

        /// <summary>
        /// Check the existence of the file
        /// </summary>
        internal bool FileExistCheck(string fileName)
        {
            return System.IO.File.Exists(fileName);
        }

        /// <summary>
        /// Get custom application process from Inventor publish configuration
        /// </summary>
        internal List<string> GetInventorApplicationProcesses(PublishingRequest pr)
        {
            // Collects the paths of the enabled custom applications in configuration order, and
            // disabled ones are only logged at Verbose level. If none are enabled the list is
            // empty. A null anywhere along the settings chain throws, and the error is rethrown
            // with class and method names.
            List<string> retval = new List<string>();

            try
            {
                pr.PublishingSettingConfig.CustomProcessesSettings.ApplicationProcess.CustomApplications.
                    ForEach(ca =>
                    {
                        if (ca.Enable)
                        {
                            retval.Add(ca.ApplicationPath);
                        }
                        else
                        {
                            InvPublisherCore.VPCoreLogger.Log(
                                string.Format(Resources.CustomApplicationIsDisable, ca.ApplicationPath),
                                TraceLevel.Verbose);
                        }
                    });

                return retval;
            }
            catch (Exception ae)
            {
                throw new Exception(
                    string.Format(Resources.ErrorGettingCustomApplicationProcesses,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ae.Message));
            }
        }
        #endregion CommonInventorPublishingFunctions

        #region Tests

        /// <summary>
        /// Test detect document to insist Inventor model document.
        /// </summary>
        /// <param name="document">The test file.</param>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="NotSupportedException"/>
        internal void IsDocumentInventorModel(
            Document document)
        {
            // Passes silently for assembly and part documents; any other type, such as a drawing,
            // throws NotSupportedException naming the document, and null throws
            // ArgumentNullException.
            var isInventorModel = false;

            if (document == null)
            {
                throw new ArgumentNullException(
                    string.Format(Resources.DocumentForTestIsNULL,
                    "Inventor model"));
            }

            if (document is AssemblyDocument ||
                document is PartDocument)
            {
                isInventorModel = true;
            }

            if (!isInventorModel)
            {
                throw new NotSupportedException(
                        string.Format(Resources.TheDocumentIsNotInventorModel,
                        document.DisplayName));
            }
        }

        /// <summary>
        /// Test detect document to insist Inventor Drawing document.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="NotSupportedException"/>
        internal void IsDocumentInventorDrawing(
            Document document)
        {
            // Only a DrawingDocument passes; null throws ArgumentNullException and any other
            // document type throws NotSupportedException.
            if (document == null)
            {
                throw new ArgumentNullException(string.Format(Resources.DocumentForTestIsNULL, Resources.InventorDrawing));
            }

            if (!(document is DrawingDocument))
            {
                throw new NotSupportedException(
                        string.Format(Resources.TheDocumentIsNotInventorDrawing,
                        document.DisplayName));
            }
        }

        /// <summary>
        /// Test detect document to insist Inventor sheet metal Part document.
        /// </summary>
        /// <exception cref="ArgumentNullException"/>
        /// <exception cref="Exception"/>
        /// <exception cref="NotSupportedException"/>
        internal void IsDocumentSheetMetalPart(
            Document document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(string.Format(Resources.DocumentForTestIsNULL, Resources.InventorSheetMetalPart));
            }

            PartDocument part_doc = document as PartDocument;
            // The test runs in two stages: a non-part throws NotSupportedException, while a part
            // without a sheet metal definition throws a plain Exception. A caller that catches
            // only NotSupportedException therefore sees the second case as an ordinary error.
            if (!(document is PartDocument))
            {
                throw new NotSupportedException(
                        string.Format(Resources.TheDocumentIsNotInventorPart,
                        document.DisplayName));
            }

            // part_doc is non-null here because the check above has already rejected every
            // document that is not a PartDocument.
            if (!(part_doc.ComponentDefinition is SheetMetalComponentDefinition))
            {
                throw new Exception(
                        string.Format(Resources.TheDocumentIsNotInventorSheetMetalPart,
                        document.DisplayName));
            }
        }
        #endregion Tests

        /// <summary>
        /// Publish by addIn.SaveCopyAs() methode, use tempPublishFileName from publishRequest
        /// </summary>
        internal void ExecutePublishingByTranslator(
            TranslatorAddIn addIn,
            PublishingRequest publishingRequest,
            Document document,
            TranslationContext context,
            NameValueMap exportOptions,
            DataMedium dataMedium,
            NameValueMap ruleArgs)
        {
            // Runs once per temporary target file, and only dataMedium.FileName changes between
            // passes. With two target names the scripts run twice and SaveCopyAs is called twice
            // on the same document, context and options, writing two files.
            publishingRequest.TempPublishingFullFileNames.ForEach(tffn =>
            {
                FolderLibrary.LocalFolderAvailable(tffn, true);
                dataMedium.FileName = tffn;

                // The scripts run before every save, so whatever they change in the document is
                // present in each copy that follows.
                RunILogicRules(publishingRequest, document, ruleArgs);

                this.InvPublisherCore.VPCCore.VPLogger.Log(
                    string.Format(Resources.PublishingFileBy,
                            addIn.DisplayName),
                    TraceLevel.Verbose);

                addIn.SaveCopyAs(document, context, exportOptions, dataMedium);
            });
        }

        internal void RunILogicRules(
            PublishingRequest publishingRequest,
            Document document,
            NameValueMap ruleArgs)
        {
            // The enabled custom application paths are used here as external iLogic rule files,
            // run in configuration order.
            var rulfiles = GetInventorApplicationProcesses(publishingRequest);

            foreach (string rf in rulfiles)
            {
                // A script is skipped without notice when no rule arguments are given (the server
                // variants) or its file is missing. Reading InvApp can connect to the application on
                // first use, so it is read last.
                if (ruleArgs != null && System.IO.File.Exists(rf) && InvApp != null)
                {
                    InvPublisherCore.VPCCore.VPLogger.Log(string.Format(Resources.RuniLogicScript, rf), TraceLevel.Verbose);

                    // A new wrapper is made for each script, and each one looks up the iLogic
                    // add-in again.
                    iLogicExtensions iLogicObj = new iLogicExtensions(InvApp);
                    iLogicObj.RunExternalRuleWithArguments(document, rf, ruleArgs);
                }
            }
        }

        internal void UpdateDrawingSheets(
            UpdateInventorDocumentTypes updateInventorDocumentType,
            InventorDrawingPublishRanges publishingRange,
            DrawingDocument drawing)
        {
            // Sheets are updated only when the configuration asks for a document-only update and
            // the drawing has at least one sheet.
            if (updateInventorDocumentType == UpdateInventorDocumentTypes.DocumentOnly &&
                drawing.Sheets.Count > 0)
            {
                switch (publishingRange)
                {
                    case InventorDrawingPublishRanges.All:
                    case InventorDrawingPublishRanges.AllSeparated:
                        // All and AllSeparated update every sheet, each one activated first and
                        // logged at Verbose level.
                        foreach (Sheet sh in drawing.Sheets)
                        {
                            InvPublisherCore.VPCCore.VPLogger.Log(
                                string.Format(Resources.UpdatingDrawingSheet, sh.Name),
                                TraceLevel.Verbose);
                            sh.Activate();
                            sh.Update();
                        }
                        // Inventor collections are 1-based, so this reactivates the first sheet;
                        // the drawing ends on sheet 1 whatever sheet was active before the loop.
                        drawing.Sheets[1].Activate();
                        break;

                    case InventorDrawingPublishRanges.ActiveSheet:
                        // Only the sheet already active is updated; the other sheets are left as
                        // they are.
                        drawing.ActiveSheet.Update();
                        break;

                    default:
                        //All other cases do nothing!
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing if either argument is null or the update type is anything other than
        /// DocumentOnly; otherwise the whole document is updated through Update2, passing true.
        /// </summary>
        internal void UpdateDocumentBySpecificSettings(Document document, BaseInventorSpecificConfiguration specificConfiguration)
        {
            if (document == null || specificConfiguration == null)
            {
                return;
            }

            if (specificConfiguration.UpdateInventorDocumentType == UpdateInventorDocumentTypes.DocumentOnly)
            {
                InvPublisherCore.VPCCore.VPLogger.Log(
                    string.Format(Resources.UpdatingInventorsDocument, document.DisplayName),
                    TraceLevel.Verbose);
                document.Update2(true);
            }
        }

        #region OpenOptions
        /// <summary>
        /// Adds SkipAllUnresolvedFiles so Inventor skips references it cannot resolve while opening
        /// a model; a null map is left unchanged, though the log line is still written.
        /// </summary>
        internal void SetModelOpenOptions(ref NameValueMap openOptions, BaseInventorSpecificConfiguration specificConfiguration)
        {
            InvPublisherCore.VPCCore.VPLogger.Log(
                Resources.SetModelOpenOptions,
                TraceLevel.Verbose);

            if (openOptions == null)
            {
                return;
            }

            openOptions.Add("SkipAllUnresolvedFiles", true);
        }

        /// <summary>
        /// Adds the same unresolved-files option as the model case, plus DeferUpdates taken from
        /// the configuration; a null map is left unchanged after the log line.
        /// </summary>
        internal void SetDrawingOpenOptions(ref NameValueMap openOptions, BaseInventorSpecificConfiguration specificConfiguration)
        {
            InvPublisherCore.VPCCore.VPLogger.Log(
                 Resources.SetDrawingOpenOptions,
                 TraceLevel.Verbose);

            if (openOptions == null)
            {
                return;
            }

            openOptions.Add("SkipAllUnresolvedFiles", true);
            openOptions.Add("DeferUpdates", GetDeferUpdateValueBySpecificConfiguration(specificConfiguration));
        }

        private bool GetDeferUpdateValueBySpecificConfiguration(BaseInventorSpecificConfiguration specificConfiguration)
        {
            // Example: DesignFileOnly gives true, so the drawing opens with updates deferred;
            // DocumentOnly or a null configuration gives false.
            return (specificConfiguration != null && specificConfiguration.UpdateInventorDocumentType == UpdateInventorDocumentTypes.DesignFileOnly);
        }
        #endregion OpenOptions
        #endregion Methods

        #region Properties

        internal InventorPublisherCore InvPublisherCore { get; private set; }

        /// <summary>
        /// Returns the core's server object only when it is an Inventor InventorServer; a null
        /// core, a null object or any other type gives null.
        /// </summary>
        internal InventorServer InvServer
        {
            get
            {
                InventorServer retval = null;
                dynamic invServer = InvPublisherCore?.InventorServerObject;
                if (invServer is Inventor.InventorServer t)
                {
                    retval = t;
                }
                return retval;
            }
        }

        /// <summary>
        /// The first read connects through GetInventorApplication and caches the result; later
        /// reads reuse it without checking that it is still alive.
        /// </summary>
        internal Inventor.Application InvApp
        {
            get
            {
                if (lvInvApp == null)
                {
                    lvInvApp = GetInventorApplication();
                }

                return lvInvApp;
            }
        }

        internal DesignProject TmpProjectFile { get; set; }

        internal DesignProject PublishingProjectFile { get; set; }

        internal string ResultMessage { get; set; }

        #endregion Properties
    }
}
