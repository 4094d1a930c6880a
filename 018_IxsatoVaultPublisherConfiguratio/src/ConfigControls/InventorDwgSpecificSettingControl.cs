using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the InventorDrawingToAutoCad module. It shows no fields of its own: it keeps the module's
    /// specific configuration and returns it unchanged.
    /// </summary>
    public class InventorDwgSpecificSettingControl : BaseConfigControl
    {
        public InventorDwgSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            DisplayName = PublishModuleTypes.InventorDrawingToAutoCad.GetDescription();
        }

        private BaseSpecificConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
