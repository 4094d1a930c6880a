/*
 * Drives AutoCAD to turn a drawing into a PDF, either over COM or by running the core console as a
 * child process. On the COM path, the first use of the AutoCadApplication property attaches to a
 * running AutoCAD or starts one. OpenFile then sets AcadDoc, which the dialog, script, style sheet
 * and close steps all act on. SetStartParameters must run before SetEndParameters, because it
 * saves the SECURELOAD value that SetEndParameters writes back. On the console path,
 * accoreconsole.exe runs with a drawing and a script, and its exit code decides success. Most
 * failures are rethrown as exceptions whose message is built from a resource format, the class
 * name, the method name and the inner message.
 */
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.AutoCAD.Interop;

namespace Ixsato.AutoCadPublisher;

/// <summary>
/// Derived publishers supply Publishing and call the internal helpers here in order: open, set
/// parameters, run scripts, restore parameters, copy the PDF, then close the document and
/// application.
/// </summary>
internal abstract class CommonAutoCadPublisher : Interfaces.IAutoCadPublisher
{
    /// <summary>
    /// Cache behind the AutoCadApplication property; it stays null until the first read succeeds.
    /// </summary>
    private AcadApplication? lvAutoCadApplication;
    /// <summary>
    /// Holds the SECURELOAD value read just before it is set to 0. It stays null if
    /// SetStartParameters returned early or failed before the read.
    /// </summary>
    private object? lvSecureLoad;
    /// <summary>
    /// Set only when GetAutoCadApplication creates a new instance, so CloseAutoCadApplication quits
    /// only AutoCAD sessions this object started.
    /// </summary>
    private bool lvAutoCadStarted;

    /// <summary>
    /// Used as the console path when the configured environment variable is unset or empty.
    /// </summary>
    private const string AcCoreConsoleExe =
        @"C:\Program Files\Autodesk\AutoCAD 2027\accoreconsole.exe";

    public abstract void Publishing();

    public int Timeout { get; set; } = 60000;

    /// <summary>
    /// Logger is taken from the core before anything else, so the logging helpers have a target
    /// from the start.
    /// </summary>
    public CommonAutoCadPublisher(AutoCadPublisherCore autoCadPublisherCore)
    {
        ACPublisherCore = autoCadPublisherCore;
        Logger = autoCadPublisherCore.VPCoreLogger;
        InitializeComponents();
    }

    /// <summary>
    /// Poziva se u konstruktoru i inicijalizuje vrednosti 
    /// </summary>
    private void InitializeComponents()
    {
        // Any failure in setting the defaults is rethrown with the type name, method name and
        // original message.
        try
        {
            VisibleAutoCad = false;
            TimeOut = 10000;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_AutoCadPublisherCommonInitializationError,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

    /// <summary>
    /// Tries two routes in turn. Any exception while attaching, or an attached object that is not
    /// an AcadApplication, falls through to creating a new instance. Only creation failures reach
    /// the caller, wrapped with the inner exception kept.
    /// </summary>
    [System.Runtime.Versioning.SupportedOSPlatform("windows")]
    public AcadApplication GetAutoCadApplication()
    {
        AcadApplication? app = null;

        // 1) Grab the running one
        try
        {
            // AutoCadConnector throws when no instance is registered; the empty catch below turns
            // that into the fallback to creation.
            app = AutoCadConnector.GetActiveInstance("AutoCAD.Application.25.1") as AcadApplication;
            if (app is not null) return app;
        }
        catch { /* no active instance; continue */ }

        // 2) Otherwise create a new instance
        try
        {
            // GetTypeFromProgID returns null for an unregistered ProgID, so the throw here ends in
            // the wrapping catch below.
            var type = Type.GetTypeFromProgID("AutoCAD.Application.25.1")
                       ?? throw new InvalidOperationException("AutoCAD ProgID not found.");

            // The true argument lets CreateInstance use a non-public default constructor.
            app = Activator.CreateInstance(type, true) as AcadApplication
                  ?? throw new InvalidCastException("Could not create AutoCAD instance.");

            // Recording ownership here is what later allows CloseAutoCadApplication to quit this
            // instance.
            lvAutoCadStarted = true;
            return app;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_GetAutoCadApplication_CanNotGetAutoCadApplication,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message), ex);
        }
    }

    internal void OpenFile(string sourceFullFileName)
    {
        try
        {
            // Reading AutoCadApplication may attach to or start AutoCAD at this point; the opened
            // document becomes the shared AcadDoc.
            AcadDoc = AutoCadApplication.Documents.Open(sourceFullFileName);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_OpenFile_IsNotPossibleOpenTheSourceFile,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              sourceFullFileName,
                                              ex.Message));
        }
    }

    internal void SetStartParameters()
    {
        try
        {
            // With no open document nothing is sent and lvSecureLoad stays unset.
            if (AcadDoc == null) return;
            // Each command ends in a newline, which acts as Enter and completes it. FILEDIA 0 and
            // CMDDIA 0 keep commands from opening dialogs, so they take their values from the
            // command text instead.
            AcadDoc.SendCommand("FILEDIA 0\n");
            AcadDoc.SendCommand("CMDDIA 0\n");
            AcadDoc.SendCommand("NEXTFIBERWORLD 0\n");
            // Read before the change so the earlier value can be restored.
            lvSecureLoad = AcadDoc.GetVariable("SECURELOAD");
            AcadDoc.SendCommand("SECURELOAD 0\n"); // Force Load Without Security Checking; SetEndParameters restores it
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SetStartParameters_UnableSetAutoCadSystemVariablesOnStart,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

    internal void SetEndParameters()
    {
        try
        {
            // Expects AcadDoc to be open; a null document throws here and is wrapped below.
            // FILEDIA and CMDDIA are set back to 1 rather than to saved values.
            AcadDoc!.SendCommand("filedia 1\n");
            AcadDoc.SendCommand("cmddia 1\n");
            // If SetStartParameters saved 1, the command sent is "secureload 1" plus Enter.
            AcadDoc.SendCommand(string.Format("secureload {0}\n", lvSecureLoad));
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SetEndParameters_UnableSetAutoCadSystemVariables,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

    internal void LoadNetLibrary()
    {
        try
        {
            // The path is quoted so folders with spaces survive, for example NETLOAD
            // "C:\App\Ixsato.AutoCadCommandsExtension.dll".
            AcadDoc!.SendCommand(string.Format("NETLOAD \"{0}\"\n", AutoCadCommandsExtensionDll));
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_LoadNetLibrary_LoadExtensionCommandsLibraryFailed,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

    internal void SetStyleSheet(string styleSheet)
    {
        try
        {
            // A null or empty name leaves the active layout's current style sheet unchanged.
            if (string.IsNullOrEmpty(styleSheet)) return;

            AcadDoc!.ActiveLayout.StyleSheet = styleSheet;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SetStyleSheet_UnableSeTheStylesheet,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              styleSheet,
                                              ex.Message));
        }
    }

    internal void SaveBatchScript(string sourceFullFileName, string autoCadInstallPath)
    {
        try
        {
            // Overwrites any existing file and writes UTF-8 with a byte-order mark.
            using (var sw = new StreamWriter(BatchScriptFileName, false, new System.Text.UTF8Encoding(true)))
            {
                // cd /D also switches drive. In the next line, the batch arguments %1 and %2
                // receive the drawing and the script.
                sw.WriteLine("cd /D \"" + autoCadInstallPath + "\"");
                sw.WriteLine("accoreconsole.exe /i %1 /s %2");
                sw.Close();
            }
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SaveBatchScript_ErrorCreatingBatchScriptForAutoCadCoreConsol,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

   /// <summary>
   /// Runs the core console once and waits for it. It first kills any running console, returns true
   /// only for exit code 0, logs the output, and logs then rethrows failures to start or read the
   /// process.
   /// </summary>
   internal bool PublishAcadFileByAutoCadCoreConsole(string sourceFullFileName)
{
    LogDebug("PublishAcadFileByAutoCadCoreConsole start", nameof(PublishAcadFileByAutoCadCoreConsole));

    string sourceFullFileNameCheck = sourceFullFileName;
    string publishingScriptFileNameCheck = PublishingScriptFileName;

    LogDebug($"sourceFullFileName: {sourceFullFileName} => {sourceFullFileNameCheck}", nameof(PublishAcadFileByAutoCadCoreConsole));
    LogDebug($"publishingScriptFileName: {PublishingScriptFileName} => {publishingScriptFileNameCheck}", nameof(PublishAcadFileByAutoCadCoreConsole));

    // --- build args EXACTLY like .bat style ---
    var args = $"/i \"{sourceFullFileNameCheck}\" /s \"{publishingScriptFileNameCheck}\" /l en-US";

    // For a source C:\w\a.dwg and script C:\w\p.scr, the arguments become /i "C:\w\a.dwg" /s
    // "C:\w\p.scr" /l en-US, and the working directory is C:\w.
    var psi = new ProcessStartInfo
    {
        // The setting that names AutoCAD's folder on this machine replaces the installed console.
        FileName = Environment.GetEnvironmentVariable(VaultPublisherConfiguration.CentralConfig.AutoCadPdfSpecificConfiguration.AutoCadInstallPathVariable) is { Length: > 0 } folder
            ? Path.Combine(folder, "accoreconsole.exe")
            : AcCoreConsoleExe,
        Arguments = args,
        UseShellExecute = false,
        RedirectStandardOutput = true,
        RedirectStandardError = true,
        RedirectStandardInput = false,   // no ESC
        StandardOutputEncoding = System.Text.Encoding.Unicode, // match AutoCAD output
        StandardErrorEncoding = System.Text.Encoding.Unicode,
        WorkingDirectory = Path.GetDirectoryName(sourceFullFileNameCheck)!
    };

    // Close previous console instances
    CloseAcCoreConsole();

    try
    {
        using var p = new Process { StartInfo = psi };
        p.Start();

        string stdOut, stdErr;
        // Both pipes are decoded as UTF-16, matching the encodings set in the start info.
        using (var sr = new StreamReader(p.StandardOutput.BaseStream, System.Text.Encoding.Unicode))
        using (var er = new StreamReader(p.StandardError.BaseStream, System.Text.Encoding.Unicode))
        {
            // Standard error is drained asynchronously while standard output is read. Reading one
            // pipe to the end first could block the child once the other pipe's buffer fills.
            var stdErrReading = er.ReadToEndAsync();
            stdOut = sr.ReadToEnd();
            // Blocks until standard error has also reached its end.
            stdErr = stdErrReading.Result;
        }

        // By now both streams have closed, so this wait returns once the process ends and ExitCode
        // can be read.
        p.WaitForExit();
        int exitCode = p.ExitCode;

        LogDebug($"ExitCode={exitCode}", nameof(PublishAcadFileByAutoCadCoreConsole));
        LogDebug("StdOut:\r\n" + stdOut, nameof(PublishAcadFileByAutoCadCoreConsole));
        if (!string.IsNullOrWhiteSpace(stdErr))
        {
            LogError("StdErr:\r\n" + stdErr, nameof(PublishAcadFileByAutoCadCoreConsole));
        }

        // A non-zero exit code is reported as false, not as an exception.
        return exitCode == 0;
    }
    catch (Exception ex)
    {
        LogError("PublishAcadFileByAutoCadCoreConsole failed: " +
                 ex.GetType().Name + " - " + ex.Message,
                 nameof(PublishAcadFileByAutoCadCoreConsole));
        // A bare throw keeps the original stack trace.
        throw;
    }
}
    private static void PressEscape(TextWriter acStdIn)
    {
        acStdIn.Write(Char.ConvertFromUtf32(27)); // Escape = ^[
    }

    /// <summary>
    /// Closing AutoCad through Client OS - Windows
    /// </summary>
    public void CloseAcCoreConsole()
    {
        // Kills every process named accoreconsole, not only ones this class started, and waits for
        // each to end. Any exception ends the loop, skips the rest and is swallowed.
        try
        {
            var processes = Process.GetProcessesByName("accoreconsole");
            if (processes != null)
            {
                foreach (var py in processes)
                {
                    py.Kill();
                    py.WaitForExit();
                }
            }
        }
        catch (Exception)
        {
        }
    }


    internal void RunAutoCadScript(List<string> scriptFullFileNames)
    {
        try
        {
            // Scripts run in list order; paths that do not exist are skipped, and an empty list
            // sends nothing.
            scriptFullFileNames.ForEach(s =>
            {
                if (!File.Exists(s)) return;
                // The return above only skips the current item inside the lambda, not the whole
                // loop.
                AcadDoc!.SendCommand(string.Format("SCRIPTCALL \"{0}\"\n", s));
            });
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_RunAutoCadScript_UnableRunScriptInPath,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              string.Join(", ", scriptFullFileNames),
                                              ex.Message));
        }
    }

    internal void SendPdfToTrgetDirectories(string sourceFullFileName, string targetFullFileName)
    {
        try
        {
            // The published PDF is expected next to the source with its extension changed, for
            // example C:\w\a.dwg to C:\w\a.pdf.
            var tempSourceFullFileName = Path.ChangeExtension(sourceFullFileName, ".pdf");
            if (!File.Exists(tempSourceFullFileName))
            {
                // This exception is caught just below and wrapped again with the source and target
                // names.
                throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SendPdfToTrgetDirectories_UnknownErrorDuringPublishingTheFileIsNotExist,
                                                  tempSourceFullFileName));
            }

            VaultPublisherConfiguration.Services.FolderLibrary.LocalFolderAvailable(targetFullFileName, true);
            // When the target is the PDF itself, ignoring case, no copy is made; copying a file
            // onto itself would throw.
            if (!tempSourceFullFileName.Equals(targetFullFileName, StringComparison.OrdinalIgnoreCase))
            {
                // An existing target file is overwritten.
                File.Copy(tempSourceFullFileName, targetFullFileName, true);
            }
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_SendPdfToTrgetDirectories_UnableCopyPublishedFileFormTo,
                                              GetType().Name,
                                              MethodBase.GetCurrentMethod()!.Name,
                                              sourceFullFileName,
                                              targetFullFileName,
                                              ex.Message));
        }
    }
    internal void CloseFile()
    {
        try
        {
            // Closes without saving; with no open document this does nothing. AcadDoc keeps its
            // reference afterwards.
            AcadDoc?.Close(false);
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(Properties.Resources.CommonAutoCadPublisher_CloseFile_IsNotPossibleToCloseTheFile,
                                              GetType().Name,
                                              System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                                              ex.Message));
        }
    }

    public void CloseAutoCadApplication()
    {
        try
        {
            // Only an instance this publisher started is quit; one it attached to stays the user's.
            if (lvAutoCadStarted)
            {
                AutoCadApplication?.Quit();
            }
        }
        catch (Exception)
        {
            // Reached only when Quit throws. Every process named acad is then killed, including
            // sessions this class did not start, and any failure there is ignored.
            try
            {
                var processes = Process.GetProcessesByName("acad");
                if (processes != null)
                {
                    foreach (var py in processes)
                    {
                        py.Kill();
                        py.WaitForExit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }

    internal void Waiting(int timeOut)
    {
        // Blocks the calling thread; Thread.Sleep takes milliseconds.
        Thread.Sleep(timeOut);
    }

    /// <summary>
    /// Collects, in configuration order, the paths of enabled custom applications whose extension
    /// equals ".scr" under case-sensitive ordinal comparison. Missing configuration sections cause
    /// a NullReferenceException, which is wrapped like other failures.
    /// </summary>
    internal List<string> GetAutoCadApplicationProcesses(VaultPublisherConfiguration.PublishingRequest pr)
    {
        var retval = new List<string>();
        try
        {
            var c = pr.PublishingSettingConfig!;
            var ap = c.CustomProcessesSettings!.ApplicationProcess!;
            ap.CustomApplications.ForEach((ca) =>
            {
                if (ca.Enable && ca.ApplicationExtension.Equals(".scr"))
                {
                    retval.Add(ca.ApplicationPath);
                }
            });
            return retval;
        }
        catch (Exception ex)
        {
            throw new Exception(string.Format(
                Properties.Resources.CommonAutoCadPublisher_GetAutoCadApplicationProcesses_ErrorGettingCustomApplicationProcessesForAutoCad,
                GetType().Name,
                System.Reflection.MethodBase.GetCurrentMethod()!.Name,
                ex.Message));
        }
    }

    private AutoCadPublisherCore ACPublisherCore { get; set; }
    internal string? ResultMessage { get; set; }
    /// <summary>
    /// If GetAutoCadApplication throws, the field stays null and the next read tries again.
    /// </summary>
    private AcadApplication AutoCadApplication => lvAutoCadApplication ??= GetAutoCadApplication();

    /// <summary>
    /// Assigned only by OpenFile; CloseFile does not clear it.
    /// </summary>
    internal AcadDocument? AcadDoc { get; private set; }

    private string AutoCadAppName => "AutoCAD.Application";

    private string AutoCadVerison => "";

    private string ProgId => string.Format("{0}.{1}", AutoCadAppName, AutoCadVerison);

    private bool VisibleAutoCad { get; set; }

    internal int TimeOut { get; private set; }
    /// <summary>
    /// These start as null despite the non-null type and must be assigned before the console run or
    /// the batch script writer uses them.
    /// </summary>
    internal string PublishingScriptFileName { get; set; } = null!;
    internal string BatchScriptFileName { get; set; } = null!;

    /// <summary>
    /// The extension DLL is looked up in the same folder as the executing assembly.
    /// </summary>
    internal string AutoCadCommandsExtensionDll => Path.Combine(
        Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location)!,
        @"Ixsato.AutoCadCommandsExtension.dll");


    #region Logging helpers

    /// <summary>
    /// When a caller omits callerName, CallerMemberName fills in the calling member's name.
    /// </summary>
    private void LogDebug(string message,
                          [CallerMemberName] string? callerName = null)
        => LogInternal(message, callerName, TraceLevel.Verbose);

    private void LogWarn(string message,
                         [CallerMemberName] string? callerName = null)
        => LogInternal(message, callerName, TraceLevel.Warning);

    private void LogError(string message,
                          [CallerMemberName] string? callerName = null)
        => LogInternal(message, callerName, TraceLevel.Error);

    private void LogInternal(string message,
                             string? callerName,
                             TraceLevel traceLevel)
    {
        // Prefixes the full type name and caller; with no Logger the message is dropped.
        Logger?.Log(
            $"{GetType().FullName} {callerName} {message}",
            traceLevel);
    }

    #endregion Logging helpers

    #region Own interfaces Implementation

    public ADC.Common4VLT.Utilities.Logger Logger { get; set; } = null!;

    #endregion Own interfaces Implementation

    #region Helper Inner Clasess

    /// <summary>
    /// Attaches to an AutoCAD instance already registered as running, addressed by ProgID.
    /// </summary>
    internal static class AutoCadConnector
    {
        [System.Runtime.Versioning.SupportedOSPlatform("windows")]
        public static object GetActiveInstance(string progId)
        {
            Guid clsid;
            // If the Ex lookup throws, the plain lookup is tried instead. If both fail, the
            // exception reaches GetAutoCadApplication, which falls back to creating an instance.
            try { NativeMethods.CLSIDFromProgIDEx(progId, out clsid); }
            catch { NativeMethods.CLSIDFromProgID(progId, out clsid); }

            object unk;
            // Throws when nothing with that class ID is registered as running.
            NativeMethods.GetActiveObject(ref clsid, IntPtr.Zero, out unk);
            return unk; // IUnknown
        }
    }

    /// <summary>
    /// With PreserveSig false, a failing HRESULT from these calls is thrown as an exception instead
    /// of being returned.
    /// </summary>
    internal static class NativeMethods
    {
        private const string OLEAUT32 = "oleaut32.dll"; // GetActiveObject
        private const string OLE32 = "ole32.dll"; // CLSIDFromProgID / *Ex

        [DllImport(OLE32, CharSet = CharSet.Unicode, PreserveSig = false)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void CLSIDFromProgIDEx(
            [MarshalAs(UnmanagedType.LPWStr)] string progId,
            out Guid clsid);

        [DllImport(OLE32, CharSet = CharSet.Unicode, PreserveSig = false)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void CLSIDFromProgID(
            [MarshalAs(UnmanagedType.LPWStr)] string progId,
            out Guid clsid);

        [DllImport(OLEAUT32, PreserveSig = false)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void GetActiveObject(
            ref Guid rclsid,
            IntPtr reserved,
            [MarshalAs(UnmanagedType.Interface)] out object ppunk);
    }

    #endregion Helper Inner Clasess
}
