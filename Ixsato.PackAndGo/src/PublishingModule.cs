/*
 * Builds, for one entity class and one publishing module type, the list of enabled publication
 * settings from the central configuration and the publishing directions those settings cover. The
 * constructor stores its three inputs, then runs initialization, which fills the settings first
 * and derives the directions from them. Errors from either step are caught during initialization
 * and shown in an error box rather than thrown, so the list that failed, and any list not yet
 * filled, stays null.
 */
using Ixsato.VaultPublisherConfiguration;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixsato.PackAndGo
{
    internal class PublishingModule
    {
        public PublishingModule(PublisherConfigurationCore vpcCore, EntityClassIds entityClassId, PublishModuleTypes publishModuleType)
        {
            VPCCore = vpcCore;
            EntityClassId = entityClassId;
            PublishModuleType = publishModuleType;

            // Must run after the assignments above, because both lookups read VPCCore,
            // EntityClassId and PublishModuleType.
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            try
            {
                PublishingModuleSettings = GetPublishingModuleSetting();
                // Runs after the settings are set because it reads PublishingModuleSettings;
                // called on a null list it would fail.
                DirectionTypes = GetDirectionTypes();
            }
            catch (Exception ex)
            {
                string msg = string.Format(
                    Ixsato.PackAndGo.Properties.Resources.InitializeErrorInPublishingModuleObjectForAndEntityClass,
                    GetType().Name, // 0
                    MethodBase.GetCurrentMethod().Name, // 1
                    PublishModuleType.GetDescription(), // 2
                    EntityClassId.GetDescription(), // 3
                    ex.Message); // 4
                // The exception is not rethrown, so construction still completes and callers may
                // see null lists.
                Messages.ShowErrorMessageBox(message: msg);
            }
        }

        /// <summary>
        /// Finds the entity type configuration matching EntityClassId and takes its base entity
        /// configurations for PublishModuleType. Each one is trimmed by
        /// ExcludeNoncompliantPublications, and only the non-null, enabled results are wrapped.
        /// First throws when no entity type configuration matches; that and any other failure is
        /// rethrown as a new exception whose message names the module type.
        /// </summary>
        private List<PublishingModuleSetting> GetPublishingModuleSetting()
        {
            try
            {
                List<PublishingModuleSetting> publishingSettings = [];

                // Get all configurations for the PublishModuleType
                var publishingModuleConfigurations = VPCCore.Config.EntityTypesConfigs
                    .First(e => e.EntityClassId.Equals(EntityClassId))
                    .GetBaseEntityConfigsByPublishingModule(VPCCore, PublishModuleType, null);

                foreach (var config in publishingModuleConfigurations)
                {
                    // only the correct TargetPublicationConfigs are in this list
                    PublishingModuleConfiguration refinedConfig = VPCCore.PublishingEntityServices.ExcludeNoncompliantPublications(config);

                    // A refined configuration that is null or disabled is dropped, so the result
                    // can be empty.
                    if (refinedConfig is not null && refinedConfig.Enable)
                    {
                        publishingSettings.Add(new PublishingModuleSetting(refinedConfig));
                    }
                }

                return publishingSettings;

            }
            catch (Exception ex)
            {
                string msg = string.Format(
                    Ixsato.PackAndGo.Properties.Resources.ErrorGettingPublishingModuleSettings,
                    GetType().Name, // 0
                    MethodBase.GetCurrentMethod().Name, // 1
                    PublishModuleType.GetDescription(), // 2
                    ex.Message); // 3
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// Collects directions in a fixed order, ToVault before FromVault, each added at most once
        /// if any enabled setting targets it. For example, settings targeting FromVault, ToVault
        /// and FromVault yield [ToVault, FromVault].
        /// </summary>
        private List<PublishingTargetTypes> GetDirectionTypes()
        {
            try
            {
                List<PublishingTargetTypes> publishingDirectionTypes = [];
                // With no settings, an empty list is returned.
                if (!PublishingModuleSettings.Any())
                { return publishingDirectionTypes; }

                if (PublishingModuleSettings.Exists(p => p.Config.Enable && p.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.ToVault))
                { publishingDirectionTypes.Add(PublishingTargetTypes.ToVault); }

                // Target types other than these two add nothing.
                if (PublishingModuleSettings.Exists(p => p.Config.Enable && p.Config.TargetPublicationConfig.PublishingTargetType == PublishingTargetTypes.FromVault))
                { publishingDirectionTypes.Add(PublishingTargetTypes.FromVault); }


                return publishingDirectionTypes;
            }
            catch (Exception ex)
            {
                string msg = string.Format(
                    Ixsato.PackAndGo.Properties.Resources.ErrorGettingPublishingDirectionTypeForPublishingModule,
                    GetType().Name, // 0
                    MethodBase.GetCurrentMethod().Name, // 1
                    PublishModuleType.GetDescription(), // 2
                    ex.Message); // 3
                // Caught by InitializeComponents, which shows the message instead of propagating
                // it.
                throw new Exception(msg);
            }
        }

        private EntityClassIds EntityClassId { get; }
        internal PublishModuleTypes PublishModuleType { get; }
        internal List<PublishingModuleSetting> PublishingModuleSettings { get; private set; }
        internal bool EnablePublishing { get; set; }
        internal PublishingTargetTypes SelectedPublishingDirectionType { get; set; }
        internal List<PublishingTargetTypes> DirectionTypes { get; private set; }
        internal PublisherConfigurationCore VPCCore { get; }
    }
}
