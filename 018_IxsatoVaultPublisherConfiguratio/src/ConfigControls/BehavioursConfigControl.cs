using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The Behaviours tab of the configuration dialog. It shows no fields of its own: it keeps the configuration it was given and returns it
    /// unchanged.
    /// </summary>
    public class BehavioursConfigControl : BaseConfigControl
    {
        public BehavioursConfigControl(PublisherConfigurationCore vpcCore, BehavioursConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            CfgControlType = ConfigControlType.Behaviours;
            DisplayName = ConfigControlType.Behaviours.GetDescription();
            SystemName = ConfigControlType.Behaviours.ToString();
            EntityClassId = EntityClassIds.NA;
        }

        private BehavioursConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
