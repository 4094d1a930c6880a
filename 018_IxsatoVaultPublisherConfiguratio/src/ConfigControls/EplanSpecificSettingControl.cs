using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Eplan module. It shows no fields of its own: it keeps the module's
    /// specific configuration and returns it unchanged.
    /// </summary>
    public class EplanSpecificSettingControl : BaseConfigControl
    {
        public EplanSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            DisplayName = PublishModuleTypes.Eplan.GetDescription();
            EntityClassId = entityClassId;
        }

        private BaseSpecificConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
