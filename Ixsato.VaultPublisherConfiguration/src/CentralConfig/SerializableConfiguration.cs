using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Serializable Configuration settings
    /// </summary>
    [XmlRoot("CSVaultPublisherConfig")]
    public class SerializablePublisherConfig
    {
        /// <summary>
        /// Root of the saved configuration file. XmlSerializer calls this constructor first and
        /// then overwrites any element present in the file.
        /// </summary>
        public SerializablePublisherConfig()
        {
            // New instances stamp the current config and assembly versions; a loaded file replaces
            // them with what it holds, so older files can be spotted.
            ConfigVersion = PublisherConfigurationCore.CurrentConfigVersion;
            AssemblyVersion = PublisherConfigurationCore.GetAssemblyVersion;

            // All lists and sections start non-null, so a file missing an element still gives
            // empty sections instead of null.
            HistoryOfMigrationConfigs = new List<SerializableHistoryOfMigrationConfiguration>();

            GeneralConfig = new SerializableGeneralConfuration();

            EntityTypesConfigs = new List<SerializableEntityTypeConfiguration>();

            PackAndGoConfigs = new List<SerializablePackAndGoConfiguration>();

            PublishersJobsConfig = new SerializablePublishersJobsConfiguration();

            Behaviours = new SerializableBehavioursConfiguration();
        }

        [XmlElement("ConfigVersion")]
        public string ConfigVersion { get; set; }

        [XmlElement("AssemblyVersion")]
        public string AssemblyVersion { get; set; }

        /// <summary>
        /// Configuration migration information
        /// </summary>
        [XmlElement("HistoryOfMigrationConfigs")]
        public List<SerializableHistoryOfMigrationConfiguration> HistoryOfMigrationConfigs { get; set; }

        /// <summary>
        /// General Configuration Settings
        /// </summary>
        [XmlElement("GeneralConfig")]
        public SerializableGeneralConfuration GeneralConfig { get; set; }

        /// <summary>
        /// EntityTypes Configuration Settings
        /// </summary>
        [XmlElement("EntityTypesConfig")]
        public List<SerializableEntityTypeConfiguration> EntityTypesConfigs { get; set; }

        /// <summary>
        /// Job Server Publishers Job Configuration Settings
        /// </summary>
        [XmlElement("PublishersJobsConfig")]
        public SerializablePublishersJobsConfiguration PublishersJobsConfig { get; set; }

        /// <summary>
        /// PackAndGo rules
        /// </summary>
        [XmlElement("PackAndGoRules")]
        public List<SerializablePackAndGoConfiguration> PackAndGoConfigs { get; set; }

        /// <summary>
        /// Configuration behavior
        /// </summary>
        [XmlElement("BehavioursConfiguration")]
        public SerializableBehavioursConfiguration Behaviours { get; set; }
    }

    /// <summary>
    /// Configuration of migration from a version of Assembly
    /// </summary>
    public class SerializableHistoryOfMigrationConfiguration
    {
        /// <summary>
        /// Both values are written as attributes and default to empty text, never null.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; } = string.Empty;

        [XmlAttribute("MigratedTime")]
        public string MigratedTime { get; set; } = string.Empty;
    }

    /// <summary>
    /// General configuration such as Logging
    /// </summary>
    public class SerializableGeneralConfuration
    {
        /// <summary>
        /// Defaults used when a file omits these elements: Info logging, the common publisher path
        /// and no application killing.
        /// </summary>
        public SerializableGeneralConfuration()
        {
            LoggingLevel = TraceLevel.Info;

            LoggingPath = LocalConfigurationLibrary.VaultPublisherCommonPath;

            KillAutoCadApplication = false;
            KillInventorApplication = false;
            KillOfficeApplications = false;
            // The language default uses the enum member name as written.
            SelectedLanguage = SupportedLanguages.ByDefautl;
        }

        /// <summary>
        /// Level of logging
        /// </summary>
        [XmlElement("LoggingLevel")]
        public TraceLevel LoggingLevel { get; set; }

        /// <summary>
        /// Selected language
        /// </summary>
        [XmlElement("SelectedLanguage")]
        public SupportedLanguages SelectedLanguage { get; set; }

        /// <summary>
        /// Log files location
        /// </summary>
        [XmlElement("LoggingPath")]
        public string LoggingPath { get; set; }

        /// <summary>
        /// Enables kill of opened AutoCad applications
        /// </summary>
        [XmlElement("KillAutoCadApplication")]
        public bool KillAutoCadApplication { get; set; }

        /// <summary>
        /// Enables kill of opened Inventor applications
        /// </summary>
        [XmlElement("KillInventorApplication")]
        public bool KillInventorApplication { get; set; }

        /// <summary>
        /// Enables kill of opened Microsoft Office applications
        /// </summary>
        [XmlElement("KillOfficeApplications")]
        public bool KillOfficeApplications { get; set; }
    }
}
