/*
 * Publishes to PDF by driving an open AutoCAD document through base-class helpers and
 * AcadDoc.SendCommand, with fixed pauses between steps. Publishing opens the source drawing and
 * then prepares the session: start parameters, the .NET library, the style sheet and a script. It
 * then calls CreatePdf once per temporary target name and passes each result to
 * SendPdfToTrgetDirectories. A finally block closes the document whether publishing succeeds or
 * fails.
 */
using Ixsato.AutoCadPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Reflection;

namespace Ixsato.AutoCadPublisher.Pdf
{
    internal class PdfAutoCadPublisher : CommonAutoCadPublisher
    {
        #region public constructors 

        public PdfAutoCadPublisher(AutoCadPublisherCore autoCadPublisherCore,
                                 PublishingRequest publishingRequest,
                                 AutoCadPdfSpecificConfiguration autoCadPdfSpecificConfiguration)
                                 : base(autoCadPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = autoCadPdfSpecificConfiguration;
        }

        #endregion public constructors 

        #region public methods

        public override void Publishing()
        {
            try
            {
                // The process list is captured before the file is opened and is later passed to
                // RunAutoCadScript.
                var autoCadApplicationProcesses = GetAutoCadApplicationProcesses(PublishingRequest);
                OpenFile(PublishingRequest.SourceFullFileName);
                // The pauses are the only synchronization between steps. A full TimeOut follows
                // the open and each PDF command, and a tenth of it follows each setup step; a
                // TimeOut of 30000, for example, gives 3000 per short pause. A step that runs
                // longer than its pause lets the next command arrive early.
                Waiting(TimeOut);
                SetStartParameters();
                Waiting(TimeOut / 10);
                LoadNetLibrary();
                Waiting(TimeOut / 10);
                SetStyleSheet(SpecificConfiguration.StyleSheetName);
                Waiting(TimeOut / 10);
                RunAutoCadScript(autoCadApplicationProcesses);
                Waiting(TimeOut / 10);
                // CreatePdf is sent for every temporary name with the same configuration, so each
                // iteration repeats the same publish command. The first exception ends the loop.
                PublishingRequest.TempPublishingFullFileNames.ForEach(targetFullFileName =>
                {
                    CreatePdf();
                    Waiting(TimeOut);
                    SendPdfToTrgetDirectories(PublishingRequest.SourceFullFileName, targetFullFileName);
                });
                SetEndParameters();
                Waiting(TimeOut / 10);
            }
            catch(Exception ex)
            {
                // Only the message text survives this rethrow, and the finally block still runs
                // CloseFile.
                throw new Exception(ex.Message);
            }
            finally
            {
                CloseFile();
            }
        }

        #endregion public methods

        #region  private methods

        /// <summary>
        /// Builds the command text for the configured range and sends it after
        /// ASSIGNPAGESETUP2LAYOUT. The trailing space or newline on each command acts as Enter,
        /// which SendCommand needs before the command runs. With pages 2 and 5 the separate-layout
        /// text is "PUBLISHSEPARATELAYOUTS2PDF 2 5\n", and PublishUsingPageSetup sends an empty
        /// string.
        /// </summary>
        private void CreatePdf()
        {
            var createPdfCommand = string.Empty;
            try
            {
                switch(SpecificConfiguration.PublishRange)
                {
                    case AutoCadPublishRanges.PublishModelSpace:
                        createPdfCommand = "PUBLISHMODEL2PDF ";
                        break;
                    case AutoCadPublishRanges.PublishAllLayouts:
                        createPdfCommand = "PUBLISHLAYOUTS2PDF ";
                        break;
                    case AutoCadPublishRanges.PublishSeparateLayout:
                        createPdfCommand = string.Format("PUBLISHSEPARATELAYOUTS2PDF {0} {1}\n",
                                                        SpecificConfiguration.PublishFromPage.ToString(),
                                                        SpecificConfiguration.PublishToPage.ToString());
                        break;
                    case AutoCadPublishRanges.Publish:
                        createPdfCommand = "PUBLISH2PDF ";
                        break;
                    case AutoCadPublishRanges.PublishUsingPageSetup:
                        break;
                }
                AcadDoc.SendCommand("ASSIGNPAGESETUP2LAYOUT ");
                AcadDoc.SendCommand(createPdfCommand);
            }
            catch(Exception ex)
            {
                var errorMessage = string.Format(Resources.PdfAutoCadPublisher_CreatePdf_ErrorWhilePublishingPdfFile,
                                                 GetType().Name,
                                                 MethodBase.GetCurrentMethod().Name,
                                                 ex.Message);
                // The document is closed here before the exception leaves, and the finally block
                // in Publishing also calls CloseFile.
                CloseFile();
                throw new Exception(errorMessage);
            }
        }

        #endregion  private methods

        #region  private properties

        internal PublishingRequest PublishingRequest
        {
            get;
            set;
        }
        internal AutoCadPdfSpecificConfiguration SpecificConfiguration
        {
            get;
            set;
        }

        #endregion  private properties
    }
}
