using System;
using System.Reflection;
using System.Text;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Ixsato.ADC.Common4VLT.CSConfig
{
    /// <summary>A stored central configuration: its text and where it applies.</summary>
    public class ConfigData
    {
        public string CfgData { get; set; }

        public Manager.ConfigType CfgType { get; set; }
    }

    /// <summary>
    /// The central configuration of an add-in, kept in the vault as vault options named after the
    /// add-in's assembly. A multi-site configuration is shared by every site of the vault; a
    /// single-site one is kept per server. The text is stored in parts, as a vault option holds a
    /// limited length.
    /// </summary>
    public class Manager
    {
        public enum ConfigType
        {
            MultiSite,
            SingleSite,
        }

        internal const int PartLength = 3990;

        private readonly Connection connection;

        public Manager(Connection connection, Assembly assembly)
        {
            this.connection = connection ?? throw new ArgumentNullException(nameof(connection));
            Name = (assembly ?? throw new ArgumentNullException(nameof(assembly))).GetName().Name;
        }

        /// <summary>The add-in's name, the prefix of its options.</summary>
        public string Name { get; }

        private string TypeOption => $"{Name}.CfgType";

        private string DataOption(ConfigType type) =>
            type == ConfigType.SingleSite ? $"{Name}.{connection.Server}.Cfg" : $"{Name}.Cfg";

        /// <summary>
        /// The stored configuration; with nothing stored, an empty multi-site one, which is saved at
        /// once when <paramref name="createIfMissing"/> is set.
        /// </summary>
        public ConfigData GetConfig(bool createIfMissing)
        {
            ConfigType type = ReadType();
            string data = ReadData(DataOption(type));
            if (data == null && createIfMissing)
            {
                EditSave(string.Empty, type, false);
            }
            return new ConfigData { CfgData = data ?? string.Empty, CfgType = type };
        }

        /// <summary>
        /// Saves the configuration text with its type; with <paramref name="keepPrevious"/> the text it
        /// replaces stays under the ".Bak" option.
        /// </summary>
        public void EditSave(string cfgData, ConfigType type, bool keepPrevious)
        {
            if (keepPrevious)
            {
                WriteData(DataOption(type) + ".Bak", ReadData(DataOption(type)));
            }
            WriteData(DataOption(type), cfgData ?? string.Empty);
            connection.WebServiceManager.KnowledgeVaultService.SetVaultOption(TypeOption, type.ToString());
        }

        /// <summary>Moves the stored configuration to the other type; the text stays the same.</summary>
        public void SwitchConfigType(ConfigType toConfigType)
        {
            ConfigType current = ReadType();
            if (current == toConfigType)
            {
                return;
            }
            string data = ReadData(DataOption(current)) ?? string.Empty;
            EditSave(data, toConfigType, false);
            WriteData(DataOption(current), null);
        }

        private ConfigType ReadType()
        {
            string value = connection.WebServiceManager.KnowledgeVaultService.GetVaultOption(TypeOption);
            return Enum.TryParse(value, out ConfigType type) ? type : ConfigType.MultiSite;
        }

        private string ReadData(string option)
        {
            var kvs = connection.WebServiceManager.KnowledgeVaultService;
            if (!int.TryParse(kvs.GetVaultOption(option + ".Parts"), out int parts))
            {
                return null;
            }
            var sb = new StringBuilder();
            for (int i = 0; i < parts; i++)
            {
                sb.Append(kvs.GetVaultOption($"{option}.{i}"));
            }
            return sb.ToString();
        }

        /// <summary>Writes the text in parts; null removes the option.</summary>
        private void WriteData(string option, string data)
        {
            var kvs = connection.WebServiceManager.KnowledgeVaultService;
            int.TryParse(kvs.GetVaultOption(option + ".Parts"), out int oldParts);
            int parts = data == null ? 0 : (data.Length + PartLength - 1) / PartLength;
            for (int i = 0; i < parts; i++)
            {
                kvs.SetVaultOption($"{option}.{i}", data.Substring(i * PartLength, Math.Min(PartLength, data.Length - i * PartLength)));
            }
            for (int i = parts; i < oldParts; i++)
            {
                kvs.SetVaultOption($"{option}.{i}", null);
            }
            kvs.SetVaultOption(option + ".Parts", data == null ? null : parts.ToString());
        }
    }
}
