/*
 * Converts the source drawing into each requested output by driving a running AutoCAD document
 * through COM interop. Publishing runs the inherited steps in order: open the file, set start
 * parameters, load a .NET library and run a script, pausing after each. It then sends one SAVEAS
 * command per output through CreateDwg and restores end parameters. The finally block calls
 * CloseFile, so the drawing is closed whether the steps succeed or throw.
 */
using System;
using System.Reflection;
using System.Runtime.Versioning;
using System.Security;
using Ixsato.AutoCadPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Services;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;

namespace Ixsato.AutoCadPublisher.Dwg
{
    internal class DwgAutoCadPublisher : CommonAutoCadPublisher
    {
        internal PublishingRequest PublishingRequest { get; set; }
        internal AutoCadDwgSpecificConfiguration SpecificConfiguration { get; set; }

        public DwgAutoCadPublisher(AutoCadPublisherCore autoCadPublisherCore,
            PublishingRequest publishingRequest,
            AutoCadDwgSpecificConfiguration autoCadDwgSpecificConfiguration) :base(autoCadPublisherCore)
        {
            PublishingRequest = publishingRequest;
            SpecificConfiguration = autoCadDwgSpecificConfiguration;
        }

        public override void Publishing()
        {
            try
            {
                // The processes are gathered before the drawing is opened and are handed to
                // RunAutoCadScript later on.
                var acadProcesses = GetAutoCadApplicationProcesses(PublishingRequest);
                OpenFile(PublishingRequest.SourceFullFileName);
                // Opening gets the full TimeOut, and every later step waits a tenth of it; for
                // example, a TimeOut of 600 gives pauses of 60.
                Waiting(TimeOut);
                SetStartParameters();
                Waiting(TimeOut / 10);
                LoadNetLibrary();
                Waiting(TimeOut / 10);
                RunAutoCadScript(acadProcesses);
                Waiting(TimeOut / 10);
                // All outputs are saved in turn from the same open drawing, with a pause after
                // each SAVEAS.
                PublishingRequest.TempPublishingFullFileNames.ForEach(targetFullFileName =>
                {
                    FolderLibrary.LocalFolderAvailable(targetFullFileName, true);
                    CreateDwg(targetFullFileName);
                    Waiting(TimeOut / 10);
                });
                SetEndParameters();
                Waiting(TimeOut / 10);
            }
            catch (Exception ex)
            {
                // reraise
                throw new Exception(ex.Message);
            }
            finally
            {
                CloseFile();
            }
        }

        private void CreateDwg(string targetFullFileName)
        {
            var acadCmd = string.Empty;
            try
            {
                // The trailing space acts as Enter, so the command-line command runs before SAVEAS
                // is sent.
                AcadDoc.SendCommand("_commandline ");

                if (SpecificConfiguration.TargetAutoCadDwgVersion.ToString().StartsWith("DXF"))
                {
                    // Command for dxf 
                    // SAVEAS AutoCAD 2010 DXF 16 [solid history ohne schrume]
                    // SAVEAS AutoCAD 2010 DXF 16 y
                    acadCmd = "._SAVEAS";
                    // Each underscore-separated part becomes a space-separated answer followed by
                    // 16; a name of the form DXF_X gives ._SAVEAS DXF X 16, then a newline, the
                    // quoted path and a newline.
                    var splitted = SpecificConfiguration.TargetAutoCadDwgVersion.ToString().Split('_');
                    foreach (var s in splitted)
                    {
                        acadCmd += " " + s;
                    }

                    acadCmd += " 16\n";
                    acadCmd += "\"" + targetFullFileName + "\"";
                    acadCmd += "\n";
                }
                else
                {
                    // Every "ac" is stripped from the enum name, so ac2018 would send ._SAVEAS
                    // 2018 "path", and the newline ends the command.
                    acadCmd = "._SAVEAS " + SpecificConfiguration.TargetAutoCadDwgVersion.ToString().Replace("ac", "") +
                              " \"" + targetFullFileName + "\"\n";
                }

                AcadDoc.SendCommand(acadCmd);
            }
            catch (Exception ex)
            {
                // The message is built first, then the drawing is closed before the wrapped
                // exception is thrown.
                var exMessage = string.Format(Resources.DwgAutoCadPublisher_CreateDwg_ErrorWhilePublishingDwgFile,
                    GetType().Name,
                    MethodBase.GetCurrentMethod().Name,
                    ex.Message);
                CloseFile();
                throw new Exception(exMessage);
            }
        }
    }
}
