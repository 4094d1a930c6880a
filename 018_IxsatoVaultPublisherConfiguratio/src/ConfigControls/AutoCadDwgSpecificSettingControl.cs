using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the AutoCadDwg module. It shows no fields of its own: it keeps the module's
    /// specific configuration and returns it unchanged.
    /// </summary>
    public class AutoCadDwgSpecificSettingControl : BaseConfigControl
    {
        public AutoCadDwgSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            DisplayName = PublishModuleTypes.AutoCadDwg.GetDescription();
        }

        private BaseSpecificConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
