using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The General tab of the configuration dialog (logging, language, applications to close). It shows no fields of its own: it keeps the configuration it was given and returns it
    /// unchanged.
    /// </summary>
    public class GeneralConfigControl : BaseConfigControl
    {
        public GeneralConfigControl(PublisherConfigurationCore vpcCore, GeneralConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            CfgControlType = ConfigControlType.General;
            DisplayName = ConfigControlType.General.GetDescription();
            SystemName = ConfigControlType.General.ToString();
            EntityClassId = EntityClassIds.NA;
        }

        private GeneralConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
