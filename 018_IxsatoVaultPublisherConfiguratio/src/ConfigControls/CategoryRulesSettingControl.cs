using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The page of a module configuration's category rules (which categories are published). It shows no fields of its own: it keeps the settings it was given and returns them
    /// unchanged.
    /// </summary>
    public class CategoryRulesSettingControl : BaseConfigControl
    {
        public CategoryRulesSettingControl(PublisherConfigurationCore vpcCore, List<CategoryItemSettingConfiguration> config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            BaseControl = this;
            DisplayName = "Category rules";
        }

        private List<CategoryItemSettingConfiguration> Config { get; }

        public sealed override object GetValues() => Config;
    }
}
