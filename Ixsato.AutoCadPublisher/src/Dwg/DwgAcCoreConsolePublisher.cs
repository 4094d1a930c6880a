/*
 * Converts the request's source drawing into each requested output file by running AutoCAD's
 * console through a generated command script and a batch script. For every temp output name,
 * Publishing first writes the command script with SavePublishingScript and then the batch script
 * through the inherited SaveBatchScript. It then runs the console and turns a false result into an
 * exception. The two inherited script-path properties are reassigned on every pass to the same
 * names in the source drawing's folder, so each output overwrites the previous pair of scripts.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security;
using System.Text;
using Ixsato.AutoCadPublisher.Properties;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.AutoCadPublisher.Dwg;

internal class DwgAcCoreConsolePublisher : CommonAutoCadPublisher
{
    internal PublishingRequest PublishingRequest { get; set; }
    /// <summary>
    /// Supplies the install folder that is checked before each run and the target version that
    /// SavePublishingScript writes into the SAVEAS answers.
    /// </summary>
    internal AutoCadDwgSpecificConfiguration SpecificConfiguration { get; set; }

    public DwgAcCoreConsolePublisher(AutoCadPublisherCore autoCadPublisherCore,
        PublishingRequest publishingRequest,
        AutoCadDwgSpecificConfiguration autoCadDwgSpecificConfiguration) : base(autoCadPublisherCore)
    {
        PublishingRequest = publishingRequest;
        SpecificConfiguration = autoCadDwgSpecificConfiguration;
    }

    public override void Publishing()
    {
        // Any failure, including the not-installed and failed-run cases, reaches the caller as a
        // plain Exception that carries only the original message.
        try
        {
            PublishingRequest.TempPublishingFullFileNames
                .ForEach(tempFullFileName =>
                {
                    // The names are fixed, so Path.ChangeExtension only appends the extension:
                    // every output reuses TempScript.scr and TempBatchScript.cmd beside the source
                    // drawing.
                    PublishingScriptFileName = Path.Combine(Path.GetDirectoryName(PublishingRequest.SourceFullFileName),
                        Path.ChangeExtension("TempScript", ".scr"));
                    BatchScriptFileName = Path.Combine(Path.GetDirectoryName(PublishingRequest.SourceFullFileName),
                        Path.ChangeExtension("TempBatchScript", ".cmd"));
                    // The command script is written before the install check, so it exists on disk
                    // even when the else branch throws.
                    SavePublishingScript(tempFullFileName);
                    if (Directory.Exists(SpecificConfiguration.AutoCadInstallPath))
                    {
                        // The output name is not passed here; it reaches the console run only
                        // through the command script written above.
                        SaveBatchScript(PublishingRequest.SourceFullFileName,
                            SpecificConfiguration.AutoCadInstallPath);
                        FolderLibrary.LocalFolderAvailable(tempFullFileName, true);
                        // A false result throws out of ForEach, so the remaining output names are
                        // not attempted.
                        if (!PublishAcadFileByAutoCadCoreConsole(PublishingRequest.SourceFullFileName))
                            throw new Exception(string.Format(Resources.CommonAutoCadPublisher_PublishAcadFileByAutoCadCoreConsole_ErrorPublishinPdfUsingAutoCadCoreConsole,
                                GetType().Name, nameof(Publishing), tempFullFileName));
                    }
                    else
                    {
                        // A missing install folder fails the request at the first output, before
                        // any console run.
                        throw new Exception(string.Format(Resources.AutoCADIsNotInstalled,
                            SpecificConfiguration.AutoCadInstallPath));
                    }
                });
        }
        catch (Exception ex)
        {
            // reraise
            throw new Exception(ex.Message);
        }
    }

    /// <summary>
    /// Writes one command or answer per line: it turns off file dialogs and SECURELOAD, answers
    /// SAVEAS with the configured format and fileName, and then quits.
    /// </summary>
    internal void SavePublishingScript(string fileName)
    {
        try
        {
            if (File.Exists(PublishingScriptFileName))
            {
                File.Delete(PublishingScriptFileName);
            }

            // Passing false truncates any existing file instead of appending, and Encoding.Unicode
            // writes UTF-16 with a byte-order mark.
            var file = new StreamWriter(PublishingScriptFileName, false, Encoding.Unicode);
            // disable the filedialog
            file.WriteLine(";Command:");
            file.WriteLine("FILEDIA");
            file.WriteLine("0");
            file.WriteLine(";Command:");
            // Setting SECURELOAD to 0 keeps the console from stopping at a load-security prompt
            // during the unattended run.
            file.WriteLine("SECURELOAD");
            file.WriteLine("0");
            file.WriteLine(";Command:");
            file.WriteLine("._SAVEAS");

            // Each underscore-separated part of a DXF enum name becomes its own answer line; for
            // example, a name of the form DXF_X_Y writes the three lines DXF, X and Y.
            if (SpecificConfiguration.TargetAutoCadDwgVersion.ToString().StartsWith("DXF"))
            {
                // Command for dxf 
                var splitted = SpecificConfiguration.TargetAutoCadDwgVersion.ToString().Split('_');
                foreach (var s in splitted)
                {
                    file.WriteLine(s);
                }

                // The blank line answers the next prompt with Enter before the file name follows.
                file.WriteLine();
            }
            else
            {
                // Every "ac" in the enum name is removed, so a name such as ac2018 would be
                // answered as 2018.
                file.WriteLine(SpecificConfiguration.TargetAutoCadDwgVersion.ToString().Replace("ac", ""));
            }

            // The quotes keep a path that contains spaces as a single answer.
            file.WriteLine("\"" + fileName + "\"");
            file.WriteLine(";Command:");
            file.WriteLine("._QUIT");
            // Closing flushes the writer, so the script is complete on disk before the console
            // reads it.
            file.Close();
        }
        catch (Exception ex)
        {
            // The failure is reported with the class and method names in front of the original
            // message.
            throw new Exception(string.Format(Resources
                .DwgAcCoreConsolePublisher_SavePublishingScript_ErrorCreatingScriptForAutoCadCoreConsole,
                GetType().Name,
                MethodBase.GetCurrentMethod().Name,
                ex.Message));
        }
    }
}
