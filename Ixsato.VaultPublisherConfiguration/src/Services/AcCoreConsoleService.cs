/*
 * Runs the AutoCAD console (accoreconsole.exe) against one drawing to list its layouts and their
 * paper formats. GetLayoutNames drives the sequence. It derives three sibling paths named
 * ExportLayout with the .scr, .cmd and .txt extensions in the drawing's folder, writes the AutoCAD
 * script and a batch file that starts the console with that script, and runs the batch
 * synchronously. It then parses the text file into LayoutNames and LayoutFormats, filtered by the
 * configured publish range, and CountOfSheets reports how many layouts were kept. Each step
 * rewraps any exception with AdminMaster.GetExceptionMessage and the current method, so a failure
 * deep in the chain arrives wrapped once per level.
 */
namespace Ixsato.VaultPublisherConfiguration.Services
{
    using Ixsato.ADC.Common4VLT;
    using Ixsato.VaultPublisherConfiguration.CentralConfig;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    public class AcCoreConsoleService
    {
        private const string EXPORTLAOUTNAME = "ExportLayout";

        /// <summary>
        /// The paths start empty and are set only by GetLayoutNames; the lists start empty, so
        /// CountOfSheets is 0 before any run.
        /// </summary>
        public AcCoreConsoleService(AutoCadPdfSpecificConfiguration baseSpecificConfiguration)
        {
            SpecificConfiguration = baseSpecificConfiguration;
            ScriptFullFileName = string.Empty;
            BatchFullFileName = string.Empty;
            LayoutNames = new List<DrawingSheetName>();
            LayoutFormats = new List<string>();
        }

        /// <summary>
        /// Does the same work as GetLayoutNames; the result is then read from CountOfSheets and
        /// LayoutNames.
        /// </summary>
        internal void GetCountOfSheets(string sourceFullFileName)
        {
            try
            {
                GetLayoutNames(sourceFullFileName);
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        /// <summary>
        /// Starts the batch file with the drawing path in quotes as its single argument, which the
        /// batch sees as %1, and blocks until the console exits.
        /// </summary>
        private void ProcessingViaAcCoreConsole(string sourceFullFileName)
        {
            try
            {
                using (var process = new Process())
                {
                    ProcessStartInfo processInfo = new ProcessStartInfo
                    {
                        FileName = BatchFullFileName,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        Arguments = "\"" + sourceFullFileName + "\""
                    };
                    process.StartInfo = processInfo;

                    // synchronous method
                    process.Start();
                    // The output is read to the end and discarded before waiting, so a full
                    // redirected pipe cannot stall the child process while this thread waits for
                    // it to exit.
                    process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        /// <summary>
        /// Writes the AutoCAD script and overwrites any earlier one; each command name is followed
        /// by its answers on the next lines.
        /// </summary>
        private void SaveScript()
        {
            try
            {
                Assembly info = Assembly.GetAssembly(typeof(AcCoreConsoleService));

                using (StreamWriter outputFile = new StreamWriter(ScriptFullFileName, false))
                {
                    outputFile.WriteLine(";Command:");
                    // FILEDIA 0 makes commands prompt on the command line instead of opening file
                    // dialogs, which a script cannot answer.
                    outputFile.WriteLine("FILEDIA");
                    outputFile.WriteLine("0");

                    // SECURELOAD is saved into a LISP variable and set to 0 so NETLOAD can load
                    // the assembly; it is restored from that variable before QUIT.
                    outputFile.WriteLine("(setq oldSecureLoad (getvar \"SECURELOAD\"))");
                    outputFile.WriteLine(";Command:");
                    outputFile.WriteLine("SECURELOAD");
                    outputFile.WriteLine("0");

                    outputFile.WriteLine(";Command:");
                    outputFile.WriteLine("NETLOAD");
                    outputFile.WriteLine(";Assmbly file name:");
                    // The extension assembly is expected in the same folder as this assembly.
                    outputFile.WriteLine("\"" + Path.Combine(Path.GetDirectoryName(info.Location),
                                                             "Ixsato.AutoCadCommandsExtension.dll") + "\"");
                    // The custom command receives the script's folder, which is where
                    // ReadLayoutNames later expects ExportLayout.txt.
                    outputFile.WriteLine("ExportLayouts");
                    outputFile.WriteLine("\"" + Path.GetDirectoryName(ScriptFullFileName) + "\"");

                    // An empty script line acts as Enter.
                    outputFile.WriteLine("");
                    outputFile.WriteLine("(setvar \"SECURELOAD\" oldSecureLoad)");
                    outputFile.WriteLine(";Command:");
                    outputFile.WriteLine("QUIT");

                    outputFile.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        /// <summary>
        /// Writes a two-line batch file. cd /D changes the drive as well as the folder, so
        /// accoreconsole.exe is found in the install path even when that path is on another drive;
        /// /i takes the drawing from %1 and /s runs the script written by SaveScript.
        /// </summary>
        public void SaveBatchScript()
        {
            try
            {
                using (StreamWriter outputFile = new StreamWriter(BatchFullFileName))
                {
                    outputFile.WriteLine("cd /D \"" + SpecificConfiguration.AutoCadInstallPath + "\"");
                    outputFile.WriteLine("accoreconsole.exe /i %1 /s \"" + ScriptFullFileName + "\"");

                    outputFile.Close();
                }
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        /// <summary>
        /// Parses ExportLayout.txt, one layout per line, with the name and the paper format
        /// separated by a tab; the line index becomes the sheet number passed to DrawingSheetName.
        /// A line without a tab fails on the second column, and that error is rethrown wrapped.
        /// </summary>
        private void ReadLayoutNames()
        {
            try
            {
                if (LayoutNames == null)
                {
                    LayoutNames = new List<DrawingSheetName>();
                }
                string[] textLines = File.ReadAllLines(LayoutFullFileName);
                for (int i = 0; i < textLines.Length; i++)
                {
                    if (SpecificConfiguration.PublishRange == AutoCadPublishRanges.Layouts)
                    {
                        if (i == 0)
                        {
                            //pass over the Model-Tab
                            continue;
                        }
                    }
                    else if (SpecificConfiguration.PublishRange == AutoCadPublishRanges.CustomLayoutSelection)
                    {
                        if ((i < SpecificConfiguration.PublishFromPage) || (i > SpecificConfiguration.PublishToPage))
                        {
                            continue;
                        }
                    }

                    // two columns: layout-name and paper format
                    string[] oneLayout = textLines[i].Split('\t');
                    // Names and formats are added in the same step, so index n of LayoutFormats
                    // belongs to index n of LayoutNames.
                    LayoutNames.Add(new DrawingSheetName(oneLayout[0], i));
                    LayoutFormats.Add(oneLayout[1]);
                }
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        /// <summary>
        /// The order matters: the script and the batch must exist before the console runs, and the
        /// text file is read only after the process has exited.
        /// </summary>
        internal void GetLayoutNames(string sourceFullFileName)
        {
            try
            {
                ScriptFullFileName = Path.Combine(Path.GetDirectoryName(sourceFullFileName), "ExportLayout.scr");
                BatchFullFileName = Path.ChangeExtension(ScriptFullFileName, "cmd");
                LayoutFullFileName = Path.ChangeExtension(ScriptFullFileName, "txt");
                // Removing the previous list first means that a run which writes no list fails in
                // ReadAllLines instead of reading stale layouts; File.Delete does nothing when the
                // file is absent.
                File.Delete(LayoutFullFileName);

                SaveScript();
                SaveBatchScript();

                ProcessingViaAcCoreConsole(sourceFullFileName);

                ReadLayoutNames();
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        private AutoCadPdfSpecificConfiguration SpecificConfiguration { get; set; }
        private string ScriptFullFileName { get; set; }
        private string BatchFullFileName { get; set; }
        private string LayoutFullFileName { get; set; }

        /// <summary>
        /// Gives the number of layouts kept by the last parse, or 0 when LayoutNames has been set
        /// to null.
        /// </summary>
        public int CountOfSheets
        {
            get
            {
                if (LayoutNames != null)
                {
                    return LayoutNames.Count;
                }
                return 0;
            }
        }

        public List<DrawingSheetName> LayoutNames { get; set; }

        public List<string> LayoutFormats { get; set; }
    }
}
