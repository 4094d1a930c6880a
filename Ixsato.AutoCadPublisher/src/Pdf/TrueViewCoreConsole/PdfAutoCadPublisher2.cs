/*
 * Publishes the request's source drawing to PDF through accoreconsole.exe in the configured
 * install folder. Publishing checks the drawing, the executable and the first temp output name,
 * then asks AcCoreConsoleTools for the drawing's layouts. GetLayoutsToPublish narrows those
 * layouts by the configured range. A multi-sheet DSD written beside the drawing then drives the
 * publish, and any further temp names receive copies of that first PDF. Log lines go to the core
 * logger when one is set, tagged with the type and calling member.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Ixsato.AutoCadPublisher.Interfaces;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.AutoCadPublisher.Pdf.TrueViewCoreConsole;

public class PdfAutoCadPublisher2 : IAutoCadPublisher
{
    /// <summary>
    /// May be null; LogInternal then drops every message.
    /// </summary>
    private readonly Logger logger;

    public PdfAutoCadPublisher2(AutoCadPublisherCore autoCadPublisherCore, PublishingRequest publishingRequest,
        AutoCadPdfSpecificConfiguration autoCadPdfSpecificConfiguration)
    {
        PublishingRequest = publishingRequest;
        SpecificConfiguration = autoCadPdfSpecificConfiguration;
        logger = autoCadPublisherCore.VPCoreLogger;
        // CallerMemberName gives .ctor as the caller name here.
        LogDebug("Successful");
    }

    public AutoCadPdfSpecificConfiguration SpecificConfiguration { get; set; }
    public PublishingRequest PublishingRequest { get; set; }

    public void Publishing()
    {
        LogDebug("Start");

        var dwgFile = PublishingRequest.SourceFullFileName;

        // The executable must sit directly in AutoCadInstallPath, not in a subfolder.
        var exe = Path.Combine(SpecificConfiguration.AutoCadInstallPath, "accoreconsole.exe");

        // The console publishes to the first temp output name; the others get copies of it.
        var tempOutputFullFileName = PublishingRequest.TempPublishingFullFileNames.FirstOrDefault();

        // The checks run in order (drawing, executable, output name), and the first failure is
        // logged and thrown.
        if (!File.Exists(dwgFile))
        {
            var msg = "Input DWG file not found.";
            LogError(msg + " '" + dwgFile + "'");
            throw new FileNotFoundException(msg, dwgFile);
        }

        if (!File.Exists(exe))
        {
            var msg = "AcCoreConsole not found.";
            LogError(msg + " '" + exe + "'");
            throw new FileNotFoundException(msg, exe);
        }

        // Reached when TempPublishingFullFileNames is empty, so the FileNotFoundException carries
        // a null file name.
        if (string.IsNullOrEmpty(tempOutputFullFileName))
        {
            var msg = "tempOutputFullFileName not found.";
            LogError(msg + " '" + tempOutputFullFileName + "'");
            throw new FileNotFoundException(msg, tempOutputFullFileName);
        }

        LogDebug("Successfully checked inputs.");


        var acad = new AcCoreConsoleTools(exe) { Logger = logger };
        string[] layoutsToPublish = GetLayoutsToPublish(acad, dwgFile);
        // With no layouts, the method returns without error and without creating the DSD or any
        // output file.
        if (layoutsToPublish.Length == 0)
        {
            return;
        }

        string dsdFileName = CreateDsdFile(dwgFile, layoutsToPublish, tempOutputFullFileName);

        LogDebug("Start publishing...");
        // A false result from the console run becomes an InvalidOperationException, and no copies
        // are made.
        if (!acad.PublishPdf(dwgFile, dsdFileName))
        {
            var msg = "AcCoreConsole publishing failed.";
            LogError(msg + " '" + dwgFile + "'");
            throw new InvalidOperationException(msg + " '" + dwgFile + "'");
        }

        // Each extra name receives an overwriting copy of the first PDF.
        foreach (var other in PublishingRequest.TempPublishingFullFileNames.Skip(1))
        {
            VaultPublisherConfiguration.Services.FolderLibrary.LocalFolderAvailable(other, true);
            File.Copy(tempOutputFullFileName, other, true);
        }

        LogDebug("Successful");
    }

    /// <summary>
    /// Creates the output folder, then writes the DSD beside the drawing with the .dsd extension,
    /// for example Part.dwg gives Part.dsd, overwriting any earlier one. The multi-sheet target
    /// puts all layouts into one PDF.
    /// </summary>
    private string CreateDsdFile(string dwgFile, string[] layoutsToPublish, string tempOutputFullFileName)
    {
        LogDebug(
            $"Creating DSD file for: {dwgFile} [{string.Join("; ", layoutsToPublish)}] to {tempOutputFullFileName}");
        var outputFileName = Path.GetFileName(tempOutputFullFileName);
        var path = Path.GetDirectoryName(tempOutputFullFileName);
        Directory.CreateDirectory(path);

        var builder = new DsdFileBuilder();
        builder.TargetType = DsdFileBuilder.TargetTypeEnum.PdfMultiSheet;
        var dsdDestinationFileName = Path.ChangeExtension(dwgFile, ".dsd");
        builder.CreateDsdFile(dsdDestinationFileName, dwgFile, layoutsToPublish, path, outputFileName);
        LogDebug("Successfully created to: " + dsdDestinationFileName);
        return dsdDestinationFileName;
    }

    private string[] GetLayoutsToPublish(AcCoreConsoleTools acCoreConsoleTools, string dwgFile)
    {
        LogDebug("Start");

        var getlayouts = acCoreConsoleTools.GetLayouts(dwgFile);
        var from = SpecificConfiguration.PublishFromPage;
        var to = SpecificConfiguration.PublishToPage;
        // from is checked against the full layout list, Model included, before the range is
        // applied, so an out-of-range from yields nothing for every PublishRange; with 3 layouts,
        // from=3 returns empty.
        if (from < 0 || from >= getlayouts.Length)
        {
            return Array.Empty<string>();
        }

        // to is clamped to the layout count; a to at or below from makes Take return nothing for
        // Range.
        if (to > getlayouts.Length)
        {
            to = getlayouts.Length;
        }

        var layoutsPublish = Array.Empty<string>();
        switch (SpecificConfiguration.PublishRange)
        {
            case AutoCadPublishRanges.AllLayouts:
                layoutsPublish = getlayouts;
                break;
            case AutoCadPublishRanges.ModelLayout:
                // Model is requested even when the drawing's layout list does not contain it.
                layoutsPublish = new[] { "Model" };
                break;
            case AutoCadPublishRanges.LayoutsWithoutModel:
                layoutsPublish = getlayouts.Where(x => x != "Model").ToArray();
                break;
            case AutoCadPublishRanges.Range:
                // Range is zero-based with an exclusive end over the layouts without Model:
                // [Model, A, B, C] with from=1 and to=3 gives [B, C].
                layoutsPublish = getlayouts.Where(x => x != "Model").ToArray().Skip(from).Take(to - from).ToArray();
                break;
            // CurrentLayout and any unlisted value publish nothing, which makes Publishing return
            // early.
            case AutoCadPublishRanges.CurrentLayout:
            default:
                break;
        }

        if (layoutsPublish.Length == 0)
        {
            LogWarn("Nothing to publish.");
        }
        else
        {
            LogDebug("Layouts to publish: [" + string.Join("; ", layoutsPublish) + "]");
        }

        return layoutsPublish;
    }

    public void CloseAutoCadApplication()
    {
        // Nothing to close here.
    }

    /// <summary>
    /// CallerMemberName fills callerName with the name of the calling method, so call sites pass
    /// only the message.
    /// </summary>
    private void LogDebug(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
    {
        LogInternal(message, callerName, TraceLevel.Verbose);
    }

    private void LogWarn(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
    {
        LogInternal(message, callerName, TraceLevel.Warning);
    }

    private void LogError(string message, [System.Runtime.CompilerServices.CallerMemberName] string callerName = null)
    {
        LogInternal(message, callerName, TraceLevel.Error);
    }

    private void LogInternal(string message, string callerName, TraceLevel traceLevel)
    {
        // Formats the line as full type name, caller and message, at the given TraceLevel.
        logger?.Log($"{GetType().FullName} {callerName} {message}", traceLevel);
    }
}
