using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The tab of one entity type (File, Item) in the configuration dialog: the publishing module
    /// configurations of that type. It shows no fields of its own: it keeps the configuration it was
    /// given and returns it unchanged.
    /// </summary>
    public class EntityTypeConfigControl : BaseConfigControl
    {
        public EntityTypeConfigControl(PublisherConfigurationCore vpcCore, EntityTypeConfiguration config)
            : base(vpcCore)
        {
            Config = config;
            BaseControl = this;
            CfgControlType = ConfigControlType.EntityType;
            EntityClassId = config.EntityClassId;
            DisplayName = config.EntityClassId.GetDescription();
            SystemName = $"{ConfigControlType.EntityType}{config.EntityClassId}";
        }

        private EntityTypeConfiguration Config { get; }

        public sealed override object GetValues() => Config;
    }
}
