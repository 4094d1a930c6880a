/*
 * Wraps one publishing module configuration and tells whether it serves a requested publishing
 * direction. A direction matches only when the target type equals it and its own section exists:
 * PublishingIntoVaultConfig for ToVault, PublishingOutConfig for FromVault.
 */
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Reflection;

namespace Ixsato.PackAndGo
{
    internal class PublishingModuleSetting
    {
        public PublishingModuleSetting(PublishingModuleConfiguration config)
        {
            Config = config;
            InitializeComponents();
        }
        private void InitializeComponents()
        {
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, these are two separate branches. For example,
        /// asking FromVault of a config that targets FromVault and has a PublishingOutConfig
        /// returns true, while asking ToVault of the same config returns false. Failures are
        /// rethrown with the config in the message.
        /// </summary>
        internal bool IsPublishingDirectionFromVault(PublishingTargetTypes publishingDirectionType)
        {
            try
            {
                return publishingDirectionType == PublishingTargetTypes.ToVault &&
                       Config?.PublishingIntoVaultConfig != null &&
                       Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.ToVault ||
                       publishingDirectionType == PublishingTargetTypes.FromVault &&
                       Config?.PublishingOutConfig != null &&
                       Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.FromVault;
            }
            catch (Exception ex)
            {
                string msg = string.Format(
                    Ixsato.PackAndGo.Properties.Resources.UnableGetPublishingDirectionTypeInConfiguration,
                    GetType().Name, // 0
                    MethodBase.GetCurrentMethod().Name, // 1
                    Config, // 2
                    ex.Message); // 3
                throw new Exception(msg);
            }
        }

        public override string ToString()
        {
            // This resource text is returned when no configuration is held.
            string res = Ixsato.PackAndGo.Properties.Resources.PackAndGoModuleIsNotDefined;
            if (Config != null)
            {
                res = Config.ToString();
            }
            return res;
        }
        internal bool EnableForPublishing { get; set; }
        internal PublishingModuleConfiguration Config { get; }
    }
}
