/*
 * Wraps the Manager from the Common4VLT configuration library to read, save and switch the stored
 * configuration for the core's vault connection. Each call builds a new Manager bound to a lazily
 * loaded assembly. The configuration type read on load is remembered, so a later save writes back
 * with the same type.
 */
using System;
using System.IO;
using System.Reflection;
using Ixsato.ADC.Common4VLT;
using Ixsato.ADC.Common4VLT.CSConfig;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.Services
{
    public class ConfigManager : BaseService
    {
        private Assembly? _assembly;

        public ConfigManager(PublisherConfigurationCore vpcCore) : base(vpcCore)
        {
            // MultiSite applies until LoadConfig or SwitchConfigurationType sets the stored type,
            // so saving before loading writes with MultiSite.
            ConfigurationType = ConfigTypes.MultiSite;
        }

        public ConfigTypes ConfigurationType { get; private set; }

        /// <summary>
        /// On first use, this loads Publisher4VLT.dll from the folder of the executing assembly and
        /// caches it. The executing assembly itself is only used to locate that folder.
        /// </summary>
        private Assembly Assembly
        {
            get
            {
                if (_assembly == null)
                {
                    _assembly = Assembly.GetExecutingAssembly();
                    string path = Path.GetDirectoryName(_assembly.Location);
                    _assembly = Assembly.LoadFile(Path.Combine(path, "Publisher4VLT.dll"));
                }
                return _assembly;
            }
        }

        public string LoadConfig()
        {
            try
            {
                ConfigData? cfg = new Manager(VPCCore.Connection, Assembly).GetConfig(false);
                // Recording the stored type here is what lets SaveConfig keep it.
                ConfigurationType = cfg.CfgType.ToCMConfigTypes();

                return cfg.CfgData;
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        public void SaveConfig(string serializedConfigXml)
        {
            try
            {
                Manager csConfigManager = new Manager(VPCCore.Connection, Assembly);
                csConfigManager.EditSave(serializedConfigXml, ConfigurationType.ToVCConfigType(), false);
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }

        public void SwitchConfigurationType(Manager.ConfigType toConfigType)
        {
            try
            {
                Manager csConfigManager = new Manager(VPCCore.Connection, Assembly);
                csConfigManager.SwitchConfigType(toConfigType);
                ConfigurationType = toConfigType.ToCMConfigTypes();
            }
            catch (Exception ex)
            {
                throw new Exception(AdminMaster.GetExceptionMessage(ex, null, MethodBase.GetCurrentMethod()));
            }
        }
    }
}
