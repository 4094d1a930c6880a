using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The settings page of the Inventor3dPdf module. It shows no fields of its own: it keeps the module's
    /// specific configuration and returns it unchanged.
    /// </summary>
    public class Inventor3dPdfSpecificSettingControl : BaseConfigControl
    {
        public Inventor3dPdfSpecificSettingControl(PublisherConfigurationCore vpcCore, BaseSpecificConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            DisplayName = PublishModuleTypes.Inventor3dPdf.GetDescription();
        }

        private BaseSpecificConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
