/*
 * Stores a module's configuration text in the vault as numbered vault options, because one option
 * value holds at most 3990 characters here. SaveConfig splits the text into keys
 * "<module>.CfgPart0", "CfgPart1" and so on and writes them. LoadConfig reads the keys back in
 * order and joins them until one is empty. ResetVaultOption computes the same keys from a given
 * text and writes null to each.
 */
using System.Collections.Generic;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class KnowledgeVaultLibrary : BaseService
	{
		public KnowledgeVaultLibrary(PublisherConfigurationCore vpcCore) : base(vpcCore) { }

		public void SaveConfig(string systemModuleName,  string config)
		{
            var baseName = GetVaultOptionBaseName(systemModuleName);

            var vaultOptionsDictionary = ParseStringVaultOptionsToDictionary(baseName, config);

            foreach (var vaultOption in vaultOptionsDictionary)
                VPCCore.Connection.WebServiceManager.KnowledgeVaultService.SetVaultOption(vaultOption.Key, vaultOption.Value);
        }

        /// <summary>
        /// Only the length of config matters here: it decides how many part keys are nulled, so a
        /// shorter text leaves higher-numbered parts untouched.
        /// </summary>
        public void ResetVaultOption(string systemModuleName, string config)
		{
            var baseName = GetVaultOptionBaseName(systemModuleName);

            var vaultOptionsDictionary = ParseStringVaultOptionsToDictionary(baseName, config);

            foreach (var vaultOption in vaultOptionsDictionary)
                VPCCore.Connection.WebServiceManager.KnowledgeVaultService.SetVaultOption(vaultOption.Key, null);
        }

        public string LoadConfig(string systemModuleName)
		{
            bool load = true;
            int counter = 0;
            string value;

            var baseName = GetVaultOptionBaseName(systemModuleName);
			var stringBuilder = new System.Text.StringBuilder();

            // Stops at the first empty or whitespace-only part, so any part after a gap in the
            // numbering is never read.
            while (load)
            {
                value = VPCCore.Connection.WebServiceManager.KnowledgeVaultService.GetVaultOption($"{baseName}{counter}");

                if (!string.IsNullOrWhiteSpace(value))
                    stringBuilder.Append(value);
				else
					load = false;
				counter++;
            }

            return stringBuilder.ToString();
        }

		/// <summary>
		/// Example: 9000 characters give CfgPart0 and CfgPart1 of 3990 each, CfgPart2 of 1020, and
		/// CfgPart3 set to null. That trailing null clears a part left from a longer earlier save
		/// and marks the end for LoadConfig. Empty text yields only CfgPart0 = null.
		/// </summary>
		Dictionary<string, string> ParseStringVaultOptionsToDictionary(string vaultOptionBaseName, string options)
		{
			var counter = 0;
			var vaultString = options;
			var dict = new Dictionary<string, string>();

			while (vaultString.Length > VaultOptionLengthLimit)
			{
				dict.Add($"{vaultOptionBaseName}{counter}", vaultString.Substring(0, VaultOptionLengthLimit));
				vaultString = vaultString.Substring(VaultOptionLengthLimit);
				counter++;
			}
			if (vaultString != string.Empty)
			{
				dict.Add($"{vaultOptionBaseName}{counter}", vaultString);
				counter++;
			}

		    //Delete
			dict.Add($"{vaultOptionBaseName}{counter}", null);

			return dict;
		}

        string GetVaultOptionBaseName(string systemModuleName)
        => $"{systemModuleName}.CfgPart";

		int VaultOptionLengthLimit => 3990;
	}
}
