using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.LocalConfig
{
    /// <summary>The server and vault of the last sign-in, whose local configuration is loaded first.</summary>
    public class LocalConfigLoginHistory
    {
        public string ServerName { get; set; } = string.Empty;

        public string Vault { get; set; } = string.Empty;
    }

    /// <summary>The stored form of <see cref="LocalConfigLoginHistory"/>.</summary>
    [XmlRoot("LoginHistory")]
    public class LocalConfigLoginHistoryXml
    {
        [XmlElement("Server")]
        public string Server { get; set; } = string.Empty;

        [XmlElement("Vault")]
        public string Vault { get; set; } = string.Empty;
    }
}
