/*
 * Reads and writes the publisher configuration that is kept centrally in the vault. Stored XML
 * text goes through the core's ConfigManager, and SerializePublisherConfig converts between that
 * text and the object. Loading starts from defaults built from the local settings and from the
 * entity types the server supports. It then overlays whatever central copy deserializes, and
 * finally lets the local list of disabled jobs switch jobs off. Saving turns the object back into
 * XML and stores it, but only for an administrator; failures surface as a plain Exception whose
 * message names this class and the failing method.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class CentralConfigurationIOService
    {
        public CentralConfigurationIOService(PublisherConfigurationCore vpcCore)
        {
            VPCCore = vpcCore;
        }

        private PublisherConfigurationCore VPCCore { get; set; }

        /// <summary>
        /// Loads the publisher configuration stored in the vault data base.
        /// </summary>
        /// <returns>a <see cref="PublisherConfig"/> object.</returns>
        /// <exception cref="Exception">
        /// Error loading publisher configuration.
        /// </exception>
        public PublisherConfig LoadConfiguration()
        {
            // These defaults are returned unchanged when no central copy exists or when it
            // deserializes to null.
            PublisherConfig vaultConfig = new();
            try
            {
                // These local logging and language values only survive when there is no usable
                // central copy, because the General section is replaced wholesale further down.
                vaultConfig.General.LoggingLevel = VPCCore.VPLocalConfig.LoggingLevel;
                vaultConfig.General.LoggingPath = VPCCore.VPLocalConfig.LoggingPath;
                vaultConfig.General.SelectedLanguage = VPCCore.VPLocalConfig.SelectedLanguage;

                vaultConfig.EntityTypesConfigs = GetEntityTypeConfiguration();

                // Empty or whitespace XML means nothing has been stored centrally yet.
                var strXml = VPCCore.ConfigManager.LoadConfig();
                if (string.IsNullOrWhiteSpace(strXml))
                    return vaultConfig;

                PublisherConfig? centralConfig = GetDeserializeConfiguration(strXml);
                if (centralConfig == null)
                    return vaultConfig;

                vaultConfig.ConfigVersion = centralConfig.ConfigVersion;
                vaultConfig.AssemblyVersion = centralConfig.AssemblyVersion;
                vaultConfig.HistoryOfMigrationConfigs = centralConfig.HistoryOfMigrationConfigs;

                //override publishers, jobs, behavior and entities
                vaultConfig.General = centralConfig.General;
                vaultConfig.PublishersJobsConfig = centralConfig.PublishersJobsConfig;
                vaultConfig.PackAndGoConfigs = centralConfig.PackAndGoConfigs;
                // Only entity types present in the defaults are kept. A central entry whose
                // EntityClassId has no default counterpart is dropped, and if the central list
                // repeats an id, the last match wins. For example, defaults [File] on a non-Pro
                // vault with central [File, Item] yield just the central File entry.
                for (var i = 0; i < vaultConfig.EntityTypesConfigs.Count; i++)
                {
                    for (int j = 0; j < centralConfig.EntityTypesConfigs.Count; j++)
                    {
                        if (vaultConfig.EntityTypesConfigs[i].EntityClassId.Equals(centralConfig.EntityTypesConfigs[j].EntityClassId))
                        {
                            vaultConfig.EntityTypesConfigs[i] = centralConfig.EntityTypesConfigs[j];
                        }
                    }
                }
                vaultConfig.Behaviours = centralConfig.Behaviours;
       

                //Apply local configuration for disabling publishers / jobs (user can override central config)
                foreach (string jobName in VPCCore.VPLocalConfig.DisabledPublishersJobs)
                {
                    // Matching on JobType is case-insensitive, Find stops at the first hit so only
                    // that one job is disabled, and names with no match are ignored. This runs
                    // after the central override, so the local choice wins.
                    PublisherJobItem? publisherJobItem = vaultConfig.PublishersJobsConfig.Jobs.Find(j => j.JobType.Equals(jobName, StringComparison.OrdinalIgnoreCase));
                    if (publisherJobItem != null)
                        publisherJobItem.Enable = false;
                }

                return vaultConfig;
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.CouldNotLoadTheVaultPublishersCentralConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod().Name}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Returns null for empty input or when the deserializer yields null; otherwise it converts
        /// the serializable form to a PublisherConfig using the core.
        /// </summary>
        private PublisherConfig? GetDeserializeConfiguration(string xmlConfig)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(xmlConfig))
                    return null;

                SerializePublisherConfig pxmlConfig = new();
                var deserConf = pxmlConfig.Deserialize(xmlConfig);
                return deserConf?.ToPublisherConfig(VPCCore);
            }
            catch (Exception ex)
            {
                string msg = string.Format(Resources.ErrorDuringDeserializationOfTheCentralConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, string.Empty);
                throw new Exception($"{GetType().Name}/{MethodBase.GetCurrentMethod().Name}: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// The defaults always contain a File entry and add an Item entry only on Vault Pro. The
        /// central overlay in LoadConfiguration can therefore never introduce other entity types.
        /// </summary>
        private List<EntityTypeConfiguration> GetEntityTypeConfiguration()
        {
            List<EntityTypeConfiguration> items = new()
            {
                new EntityTypeConfiguration(EntityClassIds.File)
            };
            if (VPCCore.AdminService.IsVaultPro)
                items.Add(new EntityTypeConfiguration(EntityClassIds.Item));
            return items;
        }

        /// <summary>
        /// Save publisher configuration in the vault data base.
        /// </summary>
        /// <param name="config">'config' as a <see cref="PublisherConfig"/> object.</param>
        /// <exception cref="Exception">
        /// Unable to save central configuration.
        /// </exception>
        public void SaveConfiguration(PublisherConfig config)
        {
            try
            {
                // Non-administrators return without writing and without any error, so callers
                // cannot tell from this method whether anything was stored.
                if (!VPCCore.AdminService.IsUserAdmin)
                    return;

                // here we save the config key and value in vault option table
                var serialConfig = GetSerializeConfiguration(config);
                VPCCore.ConfigManager.SaveConfig(serialConfig);
            }
            catch (Exception ex)
            {
                // The wrapped message includes the application name and the original message, but
                // the original exception is not attached as inner.
                throw new Exception(string.Format(Resources.UnableToSaveCentralConfigurationOfToVaultOptions, GetType().Name, MethodBase.GetCurrentMethod().Name, PublisherConfigurationCore.AppNameStatic, ex.Message));
            }
        }

        private string GetSerializeConfiguration(PublisherConfig config)
        {
            try
            {
                // Conversion to the serializable shape happens first, and its failures are
                // reported through the same serialization message as the XML step.
                SerializablePublisherConfig serializablePublisherConfig = config.ToSerializablePublisherConfig();
                SerializePublisherConfig serializePublisherConfig = new();
                return serializePublisherConfig.Serialize(serializablePublisherConfig);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format(Resources.ErrorDuringSerializationOfTheCentralConfiguration, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
            }
        }
    }
}
