using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The page of a module configuration's property conditions (which entities are published). It shows no fields of its own: it keeps the settings it was given and returns them
    /// unchanged.
    /// </summary>
    public class ConditionRulesSettingControl : BaseConfigControl
    {
        public ConditionRulesSettingControl(PublisherConfigurationCore vpcCore, List<ConditionItemSettingConfiguration> config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            BaseControl = this;
            DisplayName = "Condition rules";
        }

        private List<ConditionItemSettingConfiguration> Config { get; }

        public sealed override object GetValues() => Config;
    }
}
