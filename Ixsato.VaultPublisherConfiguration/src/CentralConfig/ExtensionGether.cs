namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// A configuration that knows the extension of the files it publishes.
    /// </summary>
    public class ExtensionGether : ConfigIdentification
    {
        /// <summary>The extension with its dot, e.g. ".pdf"; empty when the module does not fix one.</summary>
        public virtual string GetPublishingExtension => string.Empty;
    }
}
