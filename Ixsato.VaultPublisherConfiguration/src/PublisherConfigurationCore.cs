/*
 * Holds what the publisher needs for one vault connection and passes itself to every helper it
 * creates, so each helper reaches the others through it. The constructor keeps the connection,
 * switches message boxes off for the Job Processor, loads the local configuration, builds the
 * logger from it and then creates Utils. The central configuration, the dialog pages and the
 * services are each built on first read through a null-coalescing assignment and reused
 * afterwards. The pages read Config, so the first read of ConfigControls also loads and migrates
 * the central configuration, and setting either property to null makes its next read build it
 * again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.ConfigControls;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;
using Ixsato.VaultPublisherConfiguration.LocalConfig;
using Ixsato.VaultPublisherConfiguration.Services;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// The publisher for one signed-in vault connection: the local and central configuration, the
    /// log, and the services that work with the vault. The services are created when first used.
    /// </summary>
    public class PublisherConfigurationCore
    {
        public PublisherConfigurationCore(Connection connection, InitializationApplications initializationApplication = InitializationApplications.VaultExplorer)
        {
            // A null connection fails here, so later members such as SaveLocalConfiguration can
            // use Connection.Server and Connection.Vault without a check.
            Connection = connection ?? throw new ArgumentNullException(nameof(connection));
            InitializationApplication = initializationApplication;
            // No one answers message boxes in the Job Processor.
            Messages.Interactive = initializationApplication != InitializationApplications.JobProcessor;

            // The local configuration must be loaded before the logger is built, because the
            // logger takes its path and level from it.
            VPLocalConfig = new LocalConfiguration();
            VPLocalConfig.Load();
            VPLogger = new Logger(VPLocalConfig.LoggingPath, VPLocalConfig.LoggingLevel);
            // Utils comes last so it receives a core whose connection, local configuration and
            // logger are already set.
            Utils = new Utils(this);
        }

        #region statics
        public static string AppNameStatic => "Vault Publisher";

        /// <summary>The add-in's name, used for its ids, folders and options.</summary>
        public static string InternalAppNameStatic => "Publisher4VLT";

        /// <summary>The version of the central configuration's format.</summary>
        public static string CurrentConfigVersion => "1.0";

        /// <summary>
        /// Read from the assembly's metadata on every call, not cached.
        /// </summary>
        public static string GetAssemblyVersion => typeof(PublisherConfigurationCore).Assembly.GetName().Version.ToString();

        /// <summary>The Vault release the add-in is built for.</summary>
        public static string VaultVersion => "2027";
        #endregion statics

        public Connection Connection { get; }

        public InitializationApplications InitializationApplication { get; }

        public LocalConfiguration VPLocalConfig { get; }

        public Logger VPLogger { get; }

        public Utils Utils { get; }

        /// <summary>
        /// One ToolTip created with the core and shared by whatever uses it.
        /// </summary>
        public ToolTip ToolTips { get; } = new ToolTip();

        #region configuration
        private PublisherConfig config;

        /// <summary>The central configuration, loaded and brought up to date when first read.</summary>
        public PublisherConfig Config
        {
            // The load goes through CentralConfigurationIOServices, so the first read of Config
            // also creates that service. The loaded configuration is passed through the migration
            // service before it is stored, and later reads return the stored object.
            get => config ??= new CentralConfigurationMigrationService(this).Migrate(CentralConfigurationIOServices.LoadConfiguration());
            set => config = value;
        }

        private List<IConfigControl> configControls;

        /// <summary>The pages of the configuration dialog, built from the configuration when first read.</summary>
        public List<IConfigControl> ConfigControls
        {
            // Building the pages reads Config, so this may trigger the central configuration's
            // load and migration.
            get => configControls ??= CreateConfigControls();
            set => configControls = value;
        }

        private List<IConfigControl> CreateConfigControls()
        {
            // The page order is fixed: general first, one page per entity type configuration in
            // list order, then pack-and-go, publisher jobs and behaviours. With two entity type
            // configurations, for example, the list holds six pages.
            var retval = new List<IConfigControl> { new GeneralConfigControl(this, Config.General) };
            Config.EntityTypesConfigs.ForEach(etc => retval.Add(new EntityTypeConfigControl(this, etc)));
            // EntityClassIds.NA is passed because this pack-and-go page does not belong to a
            // single entity class.
            retval.Add(new PackAndGoSettingControl(this, Config.PackAndGoConfigs, EntityClassIds.NA));
            retval.Add(new PublisherJobsConfigControl(this, Config.PublishersJobsConfig));
            retval.Add(new BehavioursConfigControl(this, Config.Behaviours));
            return retval;
        }

        /// <summary>Saves the user's local configuration for this server and vault.</summary>
        public void SaveLocalConfiguration() => VPLocalConfig.Save(Connection.Server, Connection.Vault);

        /// <summary>Files always; items only where the vault supports them (Vault Professional).</summary>
        public bool IsEntityClassIdPublishable(EntityClassIds entityClassId)
        {
            switch (entityClassId)
            {
                case EntityClassIds.File:
                    return true;
                case EntityClassIds.Item:
                    // The answer for items comes from AdminService, which is created on the first
                    // call that reaches this case.
                    return AdminService.IsVaultPro;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Opens a published file with its application: a file out of the vault where it lies, a file in
        /// the vault from a copy in the temporary folder.
        /// </summary>
        public void OpenPublishedFile(PublishFile pf)
        {
            // A missing or unpublished file is ignored without a message, so callers need no check
            // of their own.
            if (pf == null || !pf.IsFilePublished)
            {
                return;
            }
            string path = pf.FullFileName;
            if (pf.TargetType == PublishingTargetTypes.PublishingIntoVault)
            {
                // The temporary copy is named after the last segment of FullFileName. A vault path
                // such as "$/Designs/A.pdf" gives A.pdf in the root temporary folder, and the
                // returned path replaces the vault path.
                path = FileServices.DownloadFileEntity(pf.PublishedFile, Path.Combine(FolderLibrary.GetRootTempFolder, Path.GetFileName(pf.FullFileName)));
            }
            // UseShellExecute lets the shell open the path with the application associated with
            // its file type, instead of running it as a program.
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }
        #endregion configuration

        #region services
        private AdministrationService adminService;
        /// <summary>
        /// Each service below is created on its first read with this core and reused for the core's
        /// life, so services that are never read are never built.
        /// </summary>
        public AdministrationService AdminService => adminService ??= new AdministrationService(this);

        private BehaviourService behaviourServices;
        public BehaviourService BehaviourServices => behaviourServices ??= new BehaviourService(this);

        private CentralConfigurationIOService centralConfigurationIOServices;
        public CentralConfigurationIOService CentralConfigurationIOServices => centralConfigurationIOServices ??= new CentralConfigurationIOService(this);

        private ChangeOrderLibrary changeOrderServices;
        public ChangeOrderLibrary ChangeOrderServices => changeOrderServices ??= new ChangeOrderLibrary(this);

        private ConfigManager configManager;
        public ConfigManager ConfigManager => configManager ??= new ConfigManager(this);

        private CustomEntityLibrary customEntityServices;
        public CustomEntityLibrary CustomEntityServices => customEntityServices ??= new CustomEntityLibrary(this);

        private VaultEntityIdentity entityIdentity;
        public VaultEntityIdentity EntityIdentity => entityIdentity ??= new VaultEntityIdentity(this);

        private EntityServices entityService;
        public EntityServices EntityService => entityService ??= new EntityServices(this);

        private FileLibrary fileServices;
        public FileLibrary FileServices => fileServices ??= new FileLibrary(this);

        private FolderLibrary folderServices;
        public FolderLibrary FolderServices => folderServices ??= new FolderLibrary(this);

        private ItemLibrary itemServices;
        public ItemLibrary ItemServices => itemServices ??= new ItemLibrary(this);

        private JobServices jobServices;
        public JobServices JobServices => jobServices ??= new JobServices(this);

        private NamingBuilderLibrary namingBuilder;
        public NamingBuilderLibrary NamingBuilder => namingBuilder ??= new NamingBuilderLibrary(this);

        private NumberingLibrary numberingServices;
        public NumberingLibrary NumberingServices => numberingServices ??= new NumberingLibrary(this);

        private PublishingConditionLibrary publishingConditionServices;
        public PublishingConditionLibrary PublishingConditionServices => publishingConditionServices ??= new PublishingConditionLibrary(this);

        private PublishingEntityLibrary publishingEntityServices;
        public PublishingEntityLibrary PublishingEntityServices => publishingEntityServices ??= new PublishingEntityLibrary(this);

        private PropertyLibrary vaultPropertiesServices;
        public PropertyLibrary VaultPropertiesServices => vaultPropertiesServices ??= new PropertyLibrary(this);
        #endregion services
    }
}
