/*
 * Runs AutoCAD's console executable as a child process, either to list a drawing's layouts or to
 * publish PDFs. Each call starts a new process with the drawing passed by /i, a ScriptsProvider
 * script passed by /s and the en-US locale passed by /l. It then sends keystrokes or a file path
 * through redirected standard input. GetLayouts reads the whole output and parses it with
 * GetLayoutsFromConsoleOutput, while PublishPdf collects output through events and judges success
 * by the exit code. Timeout bounds each wait, and PathHelper shortens non-ASCII paths before they
 * reach the command line.
 */
using Ixsato.VaultPublisherConfiguration;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

namespace Ixsato.AutoCadPublisher.Pdf.TrueViewCoreConsole
{

    public class AcCoreConsoleTools
    {
        /// <summary>
        /// The executable's existence is checked only here; later calls launch it without checking
        /// again.
        /// </summary>
        public AcCoreConsoleTools(string acCoreConsoleExe)
        {
            if (!File.Exists(acCoreConsoleExe))
                throw new FileNotFoundException("AcCoreConsole.exe not found", acCoreConsoleExe);

            AcCoreConsoleExe = acCoreConsoleExe;
        }

        /// <summary>
        /// The value is in milliseconds and is passed to Process.WaitForExit, and it applies
        /// separately to each process run.
        /// </summary>
        public int Timeout { get; set; } = 60000; // default 60 Sec

        public string AcCoreConsoleExe { get; set; }

        /// <summary>
        /// When Logger is null, LogInternal drops every message.
        /// </summary>
        public Logger Logger { get; set; }

        /// <summary>
        /// Both script paths are read from ScriptsProvider on every access.
        /// </summary>
        private string GetLayoutsScript { get { return ScriptsProvider.GetLayoutsScript; } }
        private string PublishScript { get { return ScriptsProvider.PublishScript; } }

        public string[] GetLayouts(string dwgFile)
        {
            LogDebug("Start");
            using (var acCoreConsole = new Process())
            {
                // Output is decoded as UTF-16 and then parsed line by line, so this encoding must
                // match what the console writes or the layout names come out garbled.
                acCoreConsole.StartInfo.StandardOutputEncoding = Encoding.Unicode;
                acCoreConsole.StartInfo.FileName = AcCoreConsoleExe;
                acCoreConsole.StartInfo.Arguments = $"/i \"{dwgFile}\" /s \"{GetLayoutsScript}\" /l en-US";
                acCoreConsole.StartInfo.UseShellExecute = false;
                acCoreConsole.StartInfo.RedirectStandardOutput = true;
                acCoreConsole.StartInfo.RedirectStandardInput = true; // <<< WICHTIG
                acCoreConsole.Start();
                // An Escape character is sent right after start, before any output is read.
                PressEscape(acCoreConsole.StandardInput);
                var output = acCoreConsole.StandardOutput.ReadToEndAsync();
                var finished = acCoreConsole.WaitForExit(Timeout);
                string console = "";
               
                // On timeout the process is killed and the output string stays empty, so the
                // method returns an empty array rather than throwing.
                if (finished)
                {
                    LogDebug("AcCoreConsole process finished.");

                    // Output is read while the process runs, so a full pipe buffer cannot stall it.
                    console = output.Result;

                    LogDebug("Console output:\r\n" + console);
                }
                else
                {
                    LogError("AcCoreConsole process timeout elapsed.");
                    acCoreConsole.Kill();
                }
                Console.WriteLine(console);
                var layouts = GetLayoutsFromConsoleOutput(console);

                LogDebug("Successful");
                
                return layouts.ToArray();
            }
        }

        /// <param name="dwgFile">short file path recommended</param>
        /// <param name="dsdFile">short file path recommended</param>
        public bool PublishPdf(string dwgFile, string dsdFile)
        {
            LogDebug("PublishPdf start");

            // Both the drawing path and the script path go through GetSafePath, which returns
            // ASCII paths unchanged.
            string safeDwg = PathHelper.GetSafePath(dwgFile);
            string safeScript = PathHelper.GetSafePath(PublishScript);

            LogDebug($"dwgFile: {dwgFile} => {safeDwg}");
            LogDebug($"PublishScript: {PublishScript} => {safeScript}");

            var psi = new ProcessStartInfo
            {
                FileName = AcCoreConsoleExe,
                Arguments = $"/i \"{safeDwg}\" /s \"{safeScript}\" /l en-US",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                StandardOutputEncoding = Encoding.Unicode,
                StandardErrorEncoding = Encoding.Unicode,
                WorkingDirectory = Path.GetDirectoryName(AcCoreConsoleExe)
            };
            Process acCoreConsole = new Process();
            acCoreConsole.StartInfo = psi;
            using (var p = acCoreConsole)
            {
                var outSb = new StringBuilder();
                var errSb = new StringBuilder();

                // Lines arrive on background callbacks, and a null Data value marks the end of the
                // stream and is skipped.
                p.OutputDataReceived += (s, e) => { if (e.Data != null) outSb.AppendLine(e.Data); };
                p.ErrorDataReceived += (s, e) => { if (e.Data != null) errSb.AppendLine(e.Data); };

                try
                {
                    p.Start();
                    p.BeginOutputReadLine();
                    // Reading starts before anything is written to standard input, so neither pipe
                    // can fill up and block the process.
                    p.BeginErrorReadLine();

                    // Script-Pfad als erste Eingabe
                    using (var sw = p.StandardInput)
                    {
                        // The DSD path, when given, is the only line sent. Disposing the writer
                        // closes standard input, so any later prompt reads end of input.
                        if (!string.IsNullOrEmpty(dsdFile))
                        {
                            string safeDsd = PathHelper.GetSafePath(dsdFile);
                            LogDebug($"dsdFile: {dsdFile} => {safeDsd}");
                            sw.WriteLine(safeDsd);
                        }
                        sw.Flush();
                    }

                    // On timeout the whole process tree is killed, and a failed kill is logged
                    // without stopping the method.
                    if (!p.WaitForExit(Timeout))
                    {
                        LogError("PublishPdf: process timeout, killing...");
                        try { p.Kill(true); } catch (Exception ex) { LogError("Kill failed: " + ex.Message); }
                    }
                    p.WaitForExit(); // Puffer nach Exit leeren
                    // A process that still has not exited is given the code -1, which counts as
                    // failure.
                    int exit = p.HasExited ? p.ExitCode : -1;
                    var stdout = outSb.ToString();
                    var stderr = errSb.ToString();

                    LogDebug($"ExitCode={exit}");
                    LogDebug("StdOut:\r\n" + stdout);
                    if (!string.IsNullOrWhiteSpace(stderr))
                        LogError("StdErr:\r\n" + stderr);

                    // Only exit code 0 counts as success, and standard-error text is logged
                    // without changing the result.
                    return exit == 0;
                }
                catch (Exception ex)
                {
                    LogError("PublishPdf failed: " + ex.GetType().Name + " - " + ex.Message);
                    // Errors from starting or waiting are logged with their type name and rethrown
                    // unchanged.
                    throw;
                }
            }
        }

        private string[] GetLayouts1(string dwgFile)
        {
            using (var acCoreConsole = new Process())
            {
                StreamWriter acStdIn = null;
                acCoreConsole.StartInfo.FileName = AcCoreConsoleExe;
                acCoreConsole.StartInfo.Arguments = $"/i \"{dwgFile}\" /s \"{GetLayoutsScript}\" /l en-US";
                acCoreConsole.StartInfo.UseShellExecute = false;
                acCoreConsole.StartInfo.RedirectStandardOutput = true;
                acCoreConsole.StartInfo.RedirectStandardInput = true;
                acCoreConsole.StartInfo.StandardOutputEncoding = Encoding.Unicode;
                acCoreConsole.EnableRaisingEvents = true;

                bool loadingLayouts = false;
                var layouts = new List<string>();

                acCoreConsole.OutputDataReceived += (object sender, DataReceivedEventArgs args) =>
                {
                    Console.WriteLine(args.Data);
                    if (args.Data == "Layout(s) in drawing:")
                    {
                        loadingLayouts = true;
                        return;
                    }
                    else if (loadingLayouts)
                    {
                        if (args.Data != "")
                            layouts.Add(args.Data);
                        else
                        {
                            loadingLayouts = false;
                            PressEscape(acStdIn);
                            acStdIn.WriteLine("_QUIT");
                        }
                    }
                };
                acCoreConsole.Start();
                acStdIn = acCoreConsole.StandardInput;
                acCoreConsole.BeginOutputReadLine();
                acStdIn.WriteLine("_Y");
                acStdIn.WriteLine("?");
                acCoreConsole.WaitForExit();
                return layouts.ToArray();
            }
        }

        /// <summary>
        /// Waits until three marker lines, ending in "_PLOT", "_Y" and "?", have appeared in any
        /// order. After that it skips the first non-empty line as a header and collects the lines
        /// that follow until an empty line. For example, "Command: _PLOT", "… _Y", "… ?",
        /// "Layout(s) in drawing:", "Model", "Layout1", "" yields Model and Layout1. If the markers
        /// never appear, the list is empty.
        /// </summary>
        private List<string> GetLayoutsFromConsoleOutput(string consoleOutput)
        {
            LogDebug("Start");
            var layouts = new List<string>();
            // Only "\r\n" is treated as a separator; output that uses bare "\n" becomes one line
            // and yields no layouts.
            var lines = consoleOutput.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            bool hasPlot = false;
            bool hasYes = false;
            bool hasQuestion = false;
            bool hasBlank = false;
            foreach (var line in lines)
            {
                // Because the checks form an else-if chain, a line ending in a marker text is
                // never collected as a layout, even after all markers have been seen.
                if (line.EndsWith("_PLOT"))
                    hasPlot = true;
                else if (line.EndsWith("_Y"))
                    hasYes = true;
                else if (line.EndsWith("?"))
                    hasQuestion = true;
                else if (hasPlot && hasYes && hasQuestion)
                {
                    if (!hasBlank)
                    {
                        if (!string.IsNullOrEmpty(line))
                            hasBlank = true;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(line))
                            break;
                        layouts.Add(line);
                    }
                }
            }
            LogDebug("Successful");
            return layouts;
        }

        /// <summary>
        /// Writes character 27 (Escape), which cancels a pending AutoCAD prompt, and flushes so the
        /// process receives it at once. A null writer is ignored.
        /// </summary>
        private static void PressEscape(TextWriter acStdIn)
        {
            if (acStdIn == null) return;
            acStdIn.Write((char)27);
            acStdIn.Flush();
        }

        private void LogDebug(string message, [CallerMemberName] string callerName = null)
        {
            LogInternal(message, callerName, TraceLevel.Verbose);
        }

        private void LogWarn(string message, [CallerMemberName] string callerName = null)
        {
            LogInternal(message, callerName, TraceLevel.Warning);
        }

        private void LogError(string message, [CallerMemberName] string callerName = null)
        {
            LogInternal(message, callerName, TraceLevel.Error);
        }

        /// <summary>
        /// Each message is prefixed with this type's full name and the calling member supplied by
        /// CallerMemberName, for example "… AcCoreConsoleTools GetLayouts Start".
        /// </summary>
        private void LogInternal(string message, string callerName, TraceLevel traceLevel)
        {
            Logger?.Log($"{GetType().FullName} {callerName} {message}", traceLevel);
        }

        public static class PathHelper
        {
            [DllImport("kernel32.dll", EntryPoint = "GetShortPathName", CharSet = CharSet.Auto, SetLastError = true)]
            private static extern uint GetShortPathName(string lpszLongPath, StringBuilder lpszShortPath, uint cchBuffer);

            /// <summary>
            /// Returns the path unchanged when it is null, blank or pure ASCII, meaning every
            /// character is 127 or below. Otherwise it asks Windows for the 8.3 short form, and a
            /// zero result from that call returns the original path.
            /// </summary>
            public static string GetSafePath(string path)
            {
                if (string.IsNullOrWhiteSpace(path))
                    return path;
                if (path.All(c => c <= 127))
                    return path;
                // The buffer holds 260 characters, the classic Windows MAX_PATH length.
                var shortPath = new StringBuilder(260);
                if (GetShortPathName(path, shortPath, (uint)shortPath.Capacity) <= 0)
                    return path;
                return shortPath.ToString();
            }
        }
    }
}
