/*
 * Reads and writes two kinds of text files under VaultPublisherCommonPath: a single login-history
 * file, and one local configuration file per module, server and vault. The load methods return an
 * empty string when the file does not exist. The save methods delete any existing file and write
 * the text anew as UTF-8. Failures inside the load, save and path-building methods are rethrown as
 * a plain Exception whose localized message embeds the original message, without attaching the
 * original exception.
 */
using Ixsato.VaultPublisherConfiguration.Properties;
using System;
using System.IO;
using System.Text;
using Environment = System.Environment;

namespace Ixsato.VaultPublisherConfiguration.Services
{
	public class LocalConfigurationLibrary
	{
		internal static string LoadLoginHistory()
		{
			var xmlConfig = string.Empty;

			try
			{
				var configFile = GetLoginHistoryPath();

				FolderLibrary.LocalFolderAvailable(configFile, true);

				if (!FileLibrary.IsExistingFileInLocalDirectory(configFile, false))
					return xmlConfig;

				using (var sr = new StreamReader(configFile, System.Text.Encoding.UTF8))
				{
					xmlConfig = sr.ReadToEnd();
					sr.Close();
				}

				return xmlConfig;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(VaultPublisherConfiguration.Properties.Resources.ErrorLoadingLoginHistoryFileStatic, ex.Message));
			}
		}

		public static string Load(string appName, string serverName, string vault)
		{
			var xmlConfig = string.Empty;

			try
			{
				// Without a server or vault there is no per-vault folder to look in, so the empty
				// string is returned and nothing on disk is touched.
				if (string.IsNullOrWhiteSpace(serverName) || string.IsNullOrWhiteSpace(vault))
					return xmlConfig;

				// A blank appName makes this throw; the catch below then wraps that
				// already-wrapped message a second time.
				var configFile = GetLocalConfigPathByModule(appName, serverName, vault);

				FolderLibrary.LocalFolderAvailable(configFile, true);

				if (!FileLibrary.IsExistingFileInLocalDirectory(configFile, false))
					return xmlConfig;

				using (var sr = new StreamReader(configFile, Encoding.UTF8))
				{
					xmlConfig = sr.ReadToEnd();
					sr.Close();
				}

				return xmlConfig;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(VaultPublisherConfiguration.Properties.Resources.ErrorLoadingLocalModuleConfiguration, appName, ex.Message));
			}
		}

		internal static void SaveLoginHistory(string xmlConfig)
		{
			try
			{
				var configFile = GetLoginHistoryPath();

				FolderLibrary.LocalFolderAvailable(configFile, true);

				// The old file is removed first and the new text written whole, so a failure after
				// the delete leaves no file and the next load returns empty.
				if (File.Exists(configFile))
					File.Delete(configFile);

				using (var sw = new StreamWriter(configFile, false, System.Text.Encoding.UTF8))
				{
					sw.Write(xmlConfig);
					sw.Close();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(VaultPublisherConfiguration.Properties.Resources.ErrorSavingLastLoginFileStatic, ex.Message));
			}
		}

		public static void Save(string serializedLocalConfiguration, string appName, string serverName, string vault)
		{
			try
			{
				// A blank server or vault makes Save return silently, matching Load, which then
				// reports no configuration.
				if (string.IsNullOrWhiteSpace(serverName) || string.IsNullOrWhiteSpace(vault))
					return;

				string configFile = GetLocalConfigPathByModule(appName, serverName, vault);

				FolderLibrary.LocalFolderAvailable(configFile, true);

				if (File.Exists(configFile))
					File.Delete(configFile);

				using (var sw = new StreamWriter(configFile, false, System.Text.Encoding.UTF8))
				{
					sw.Write(serializedLocalConfiguration);
					sw.Close();
				}
			}
			catch (Exception ex)
			{
				throw new Exception(String.Format(VaultPublisherConfiguration.Properties.Resources.ErrorWhileSavingLocalConfigurationForModule, appName, serverName, vault, ex.Message));
			}
		}

		/// <summary>
		/// The login history lives directly in the common path, shared by every server and vault:
		/// &lt;common&gt;\VaultPublisherLoginHistory.xml.
		/// </summary>
		internal static string GetLoginHistoryPath()
		{
			try
			{
				const string CONFIG_FILE = @"VaultPublisherLoginHistory.xml";

				return Path.Combine(VaultPublisherCommonPath, CONFIG_FILE);
			}
			catch (Exception ex)
			{
				throw new Exception(String.Format(VaultPublisherConfiguration.Properties.Resources.UnableToBuildTheFilenameOfTheLastLoginToTheVault, ex.Message));
			}
		}

		/// <summary>
		/// Files are shared by all users under the common documents folder and separated by Vault
		/// version. The setting VPC_COMMON_DOCUMENTS points it elsewhere (where the system has no
		/// common documents folder).
		/// </summary>
		public static string VaultPublisherCommonPath => Path.Combine(Environment.GetEnvironmentVariable("VPC_COMMON_DOCUMENTS") is { Length: > 0 } documents ? documents : Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments), "IxsatoSystems", "Publisher4VLT", PublisherConfigurationCore.VaultVersion);

		public static string GetLocalConfigPathByModule(string appName, string serverName, string vault)
		{
			var path = string.Empty;

			try
			{
				if (string.IsNullOrWhiteSpace(serverName) || string.IsNullOrWhiteSpace(vault))
					return path;

				if (string.IsNullOrWhiteSpace(appName))
					throw new Exception(VaultPublisherConfiguration.Properties.Resources.TheModuleNameForSpecifyingTheLocalConfigurationNameMustNotBeEmptyOrNull);

				var CONFIG_FILE = $"{appName}.local.config";
				serverName = GetServerName(serverName);
				path = Path.Combine(VaultPublisherCommonPath, serverName, vault, CONFIG_FILE);

				return path;
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(VaultPublisherConfiguration.Properties.Resources.UnableToBuildLocalConfigurationFileNameForModule, appName, ex.Message));
			}
		}

		/// <summary>
		/// Reduces a server address to a folder name: the text after the last '/' or '\', with
		/// every ':' replaced by '_'.
		/// </summary>
		internal static string GetServerName(string serverName)
		{
			var startIndexSlash = serverName.LastIndexOf('/');
			var startIndexBackSlash = serverName.LastIndexOf('\\');

			// With neither slash present both indexes are -1, so Substring(0) keeps the whole
			// string; a trailing slash leaves an empty name. A null serverName throws here.
			var serverNameWithoutSlash = startIndexSlash > startIndexBackSlash ? serverName.Substring(startIndexSlash + 1) : serverName.Substring(startIndexBackSlash + 1);

			var serverNameWithUnderscore = serverNameWithoutSlash.Replace(":", "_");


			return serverNameWithUnderscore;
		}

	}
}
