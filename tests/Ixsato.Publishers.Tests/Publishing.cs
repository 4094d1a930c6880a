using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.Publishers.Tests;

/// <summary>What a publishing job hands the publishers: the core of the signed-in connection, the entity and the request.</summary>
internal static class Publishing
{
    internal static PublisherConfigurationCore Core() =>
        new(new Connection(null, "Vault", 1, "localhost"), InitializationApplications.JobProcessor);

    internal static PublishingEntity Entity(PublishingModuleConfiguration config) => new() { PublishModuleType = config.PublishModuleType };

    internal static PublishingRequest Request(PublishingModuleConfiguration config, string source, params string[] targets) =>
        new() { PublishingSettingConfig = config, SourceFullFileName = source, TempPublishingFullFileNames = targets.ToList() };

    /// <summary>A new empty folder for one test.</summary>
    internal static string Folder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "PublishersTests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    /// <summary>Writes a file of the given lines into the folder and returns its path.</summary>
    internal static string File(string folder, string name, params string[] lines)
    {
        var path = Path.Combine(folder, name);
        System.IO.File.WriteAllLines(path, lines);
        return path;
    }

    /// <summary>The repository's root, four folders above tests/X/bin/Debug.</summary>
    internal static string Root => Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Publishing).Assembly.Location)!, "..", "..", "..", ".."));

    internal static int PdfPages(string file) => PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount;
}
