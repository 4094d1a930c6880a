using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.ConfigControls
{
    /// <summary>
    /// The page of a module configuration's custom processes (applications, jobs and watermarks around the publication). It shows no fields of its own: it keeps the settings it was given and returns them
    /// unchanged.
    /// </summary>
    public class CustomProcessesControl : BaseConfigControl
    {
        public CustomProcessesControl(PublisherConfigurationCore vpcCore, CustomProcessSettingConfiguration config, EntityClassIds entityClassId)
            : base(vpcCore)
        {
            Config = config;
            EntityClassId = entityClassId;
            BaseControl = this;
            DisplayName = "Custom processes";
        }

        private CustomProcessSettingConfiguration Config { get; }

        /// <summary>The module runs no application processes.</summary>
        public bool DisableApplicationProcessesTab { get; set; }

        /// <summary>The module writes no PDF, so it takes no watermarks.</summary>
        public bool DisableWatermarksTab { get; set; }

        public sealed override object GetValues() => Config;
    }
}
