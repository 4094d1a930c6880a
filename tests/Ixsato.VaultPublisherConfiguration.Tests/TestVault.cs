/*
 * Builds a Vault Connection whose web services are in-memory subclasses and creates a
 * PublisherConfigurationCore on it for the job processor. The constructor first points the
 * configuration's folder variables at Folder, then fills a WebServiceManager with the fake
 * services. It then opens the connection and builds the core last, once every service is in place.
 * Tests can read and set vault options through VaultOptions.
 */
using Autodesk.Connectivity.WebServices;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Tests;

/// <summary>
/// A connection whose web services answer from memory: the vault options, the user's permissions,
/// the vault edition and its (no) properties. The local configuration goes to a temporary folder.
/// </summary>
internal sealed class TestVault
{
    internal sealed class Options : KnowledgeVaultService
    {
        public readonly Dictionary<string, string> Values = new();
        /// <summary>
        /// An option that was never set reads as null.
        /// </summary>
        public override string GetVaultOption(string name) => Values.TryGetValue(name, out var v) ? v : null;
        public override void SetVaultOption(string name, string value)
        {
            // Setting null removes the option, so later reads return null again.
            if (value == null) Values.Remove(name); else Values[name] = value;
        }
    }

    private sealed class Permissions(params long[] ids) : AdminService
    {
        /// <summary>
        /// The same ids come back whatever user id is asked for.
        /// </summary>
        public override Permis[] GetPermissionsByUserId(long userId) => ids.Select(id => new Permis { Id = id }).ToArray();
    }

    private sealed class Edition(string name) : InformationService
    {
        public override Product[] GetSupportedProducts() => [new Product { DisplayName = name }];
    }

    /// <summary>A vault without user-defined properties.</summary>
    private sealed class NoProperties : PropertyService
    {
        public override PropDef[] GetPropertyDefinitionsByEntityClassId(string entityClassId) => [];
    }

    public TestVault(bool admin = true, string edition = "Autodesk Vault Professional")
    {
        // The variables are process-wide, and Folder is static, so every TestVault in one run
        // shares the same folder.
        Environment.SetEnvironmentVariable("VPC_COMMON_DOCUMENTS", Folder);
        Environment.SetEnvironmentVariable("VPC_TEMP", Folder);
        var wsm = new WebServiceManager
        {
            KnowledgeVaultService = VaultOptions,
            AdminService = new Permissions(admin ? [(long)Enums.Permissions.ManageSite] : []),
            InformationService = new Edition(edition),
            PropertyService = new NoProperties(),
        };
        Connection = new Connection(wsm, "Vault", 7, "localhost", "tester");
        Core = new PublisherConfigurationCore(Connection, InitializationApplications.JobProcessor);
    }

    /// <summary>
    /// Computed once per process with a new Guid, so separate runs do not share saved files.
    /// </summary>
    public static string Folder { get; } = Path.Combine(Path.GetTempPath(), "vpc-tests-" + Guid.NewGuid().ToString("N"));

    public Options VaultOptions { get; } = new();

    public Connection Connection { get; }

    public PublisherConfigurationCore Core { get; }
}
