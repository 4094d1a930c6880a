/*
 * Publishes a drawing to PDF by running AutoCAD's console engine from generated script files
 * instead of driving a live application. Publishing loops over the request's temporary target
 * names. For each one it writes an AutoCAD script with SavePublishingScript, which gets its
 * command from GetPublishingCommand, and writes a batch script beside the source drawing. It then
 * runs the console through base-class helpers and passes the result to SendPdfToTrgetDirectories.
 * The script and batch names are fixed per source directory, so every iteration overwrites the
 * same two files.
 */
using Ixsato.AutoCadPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Ixsato.AutoCadPublisher.Pdf
{
    internal class PdfAcCoreConsolePublisher : CommonAutoCadPublisher
    {
        #region public constructors 

        public PdfAcCoreConsolePublisher(AutoCadPublisherCore autoCadPublisherCore,
                                        PublishingRequest publishingRequest,
                                        AutoCadPdfSpecificConfiguration autoCadPdfSpecificConfiguration)
                                        : base(autoCadPublisherCore)
        {
            // The request supplies the source drawing and the temporary PDF names, and the
            // configuration supplies the install path, publish range and page bounds. Publishing
            // and the script writer dereference both objects without checks, so neither may be
            // null.
            PublishingRequest = publishingRequest;
            SpecificConfiguration = autoCadPdfSpecificConfiguration;
        }

        #endregion public constructors 

        #region public methods

        public override void Publishing()
        {
            try
            {
                PublishingRequest.TempPublishingFullFileNames.ForEach(tempFullFileName =>
                {
                    // PDF Publishing
                    PublishingScriptFileName = Path.Combine(Path.GetDirectoryName(PublishingRequest.SourceFullFileName), Path.ChangeExtension("TempScript", ".scr"));
                    BatchScriptFileName = Path.Combine(Path.GetDirectoryName(PublishingRequest.SourceFullFileName), Path.ChangeExtension("TempBatchScript", ".cmd"));
                    SavePublishingScript();
                    // The script is written before the install path is checked, so a missing
                    // install still leaves a script file behind; the failure is then raised with
                    // the configured path in its message.
                    if(Directory.Exists(SpecificConfiguration.AutoCadInstallPath))
                    {
                        SaveBatchScript(PublishingRequest.SourceFullFileName, SpecificConfiguration.AutoCadInstallPath);
                        // A false result from the console run becomes an exception naming this
                        // type, the method and the current temporary file. That exception ends the
                        // loop, so later temporary names are not processed.
                        if (!PublishAcadFileByAutoCadCoreConsole(PublishingRequest.SourceFullFileName))
                            throw new Exception(string.Format(Resources.CommonAutoCadPublisher_PublishAcadFileByAutoCadCoreConsole_ErrorPublishinPdfUsingAutoCadCoreConsole,
                                                              GetType().Name, nameof(Publishing), tempFullFileName));

                        SendPdfToTrgetDirectories(PublishingRequest.SourceFullFileName, tempFullFileName);
                    }
                    else
                    {
                        throw new Exception(string.Format(Resources.AutoCADIsNotInstalled, SpecificConfiguration.AutoCadInstallPath));
                    }
                });
            }
            catch(Exception ex)
            {
                // Any failure, including one raised in the loop body, is rethrown as a plain
                // Exception that carries only the message text, without the original type or
                // stack.
                throw new Exception(ex.Message);
            }
        }

        #endregion public methods

        #region internal methods

        internal void SavePublishingScript()
        {
            var bPriview = false;
            try
            {
                if(File.Exists(PublishingScriptFileName))
                    File.Delete(PublishingScriptFileName);

                // The script is written as UTF-16 with a byte-order mark. Lines beginning with a
                // semicolon are comments in AutoCAD scripts and act only as labels for the prompts
                // that follow.
                var publishingScript = new StreamWriter(PublishingScriptFileName, false, Encoding.Unicode);

                // Command: answers to dialogs
                publishingScript.WriteLine(";Command:");
                // FILEDIA 0 makes commands prompt on the command line instead of opening file
                // dialogs. SECURELOAD 0 lets NETLOAD load the assembly without a location prompt.
                // Both are needed because no user is present to answer a dialog.
                publishingScript.WriteLine("FILEDIA");
                publishingScript.WriteLine("0");
                publishingScript.WriteLine(";Command:");
                publishingScript.WriteLine("SECURELOAD");
                publishingScript.WriteLine("0");
                publishingScript.WriteLine(";Command:");
                publishingScript.WriteLine("NETLOAD");
                publishingScript.WriteLine(";Assmbly file name:");
                // The assembly path is quoted so that a path containing spaces is read as a single
                // answer to NETLOAD.
                publishingScript.WriteLine(string.Format("\"{0}\"", AutoCadCommandsExtensionDll));
                publishingScript.WriteLine(";Command:");

                publishingScript.WriteLine(GetPublishingCommand());
                // Only the separate-layout range gets page bounds, written as the from page and
                // then the to page on separate lines, for example 2 and then 5.
                if(SpecificConfiguration.PublishRange == AutoCadPublishRanges.PublishSeparateLayout)
                {
                    publishingScript.WriteLine(SpecificConfiguration.PublishFromPage.ToString());
                    publishingScript.WriteLine(SpecificConfiguration.PublishToPage.ToString());
                }
                if(bPriview)
                    publishingScript.WriteLine("N");
                publishingScript.WriteLine(";Command:");
                // The QUIT command is answered with Y, which ends the console session once
                // publishing is done.
                publishingScript.WriteLine("QUIT");
                if (bPriview)
                    publishingScript.WriteLine("N");
                else
                    publishingScript.WriteLine("Y");
                publishingScript.Close();
            }
            catch(Exception ex)
            {
                throw new Exception(string.Format(Resources.PdfAcCoreConsolePublisher_SavePublishingScript_ErrorCreatingScriptForAutoCadCoreConsole,
                                                  GetType().Name,
                                                  MethodBase.GetCurrentMethod().Name,
                                                  ex.Message));
            }
        }

        /// <summary>
        /// Maps the configured range to the command name written into the script.
        /// PublishUsingPageSetup, and any value not listed, keeps the empty string, so the script
        /// then has a blank line where the command would be.
        /// </summary>
        private string GetPublishingCommand()
        {
            var publishCommand = string.Empty;

            switch(SpecificConfiguration.PublishRange)
            {
                case AutoCadPublishRanges.PublishModelSpace:
                    publishCommand = "PUBLISHMODEL2PDF";
                    break;
                case AutoCadPublishRanges.PublishAllLayouts:
                    publishCommand = "PUBLISHLAYOUTS2PDF";
                    break;
                case AutoCadPublishRanges.Publish:
                    publishCommand = "PUBLISH2PDF";
                    break;
                case AutoCadPublishRanges.PublishSeparateLayout:
                    publishCommand = "PUBLISHSEPARATELAYOUTS2PDF";
                    break;
                case AutoCadPublishRanges.PublishUsingPageSetup:
                    break;
            }
            return publishCommand;
        }

        #endregion internal methods

        #region internal properties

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

        #endregion internal properties
    }
}
