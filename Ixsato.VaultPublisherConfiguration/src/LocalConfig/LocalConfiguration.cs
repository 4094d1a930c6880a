/*
 * Keeps the per-user Vault Publisher settings in memory and moves them to and from XML files on
 * disk. Load reads the login history first, then uses its server and vault to find and read that
 * pair's settings file, and copies the deserialized values into the in-memory lists and
 * properties. Save writes the login history for the given server and vault, then converts the
 * in-memory state into the Serializable* classes and writes that file. The Serializable* classes
 * carry the XML attribute and element names, so they define the file layout. The two Serialize*
 * classes turn those objects into XML strings and back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Services;
using Ixsato.VaultPublisherConfiguration.Properties;
using Ixsato.VaultPublisherConfiguration.CentralConfig;

namespace Ixsato.VaultPublisherConfiguration.LocalConfig
{
    /// <summary>
    /// In-memory settings object; the constructor fills defaults, Load overwrites them from disk,
    /// and Save persists them for a given server and vault.
    /// </summary>
    public class LocalConfiguration
    {
        #region Constructor

        public LocalConfiguration()
        {
            InitializeComponents();
        }
        
        /// <summary>
        /// Sets every property to a usable default so the object works even when no settings file
        /// exists or Load fails silently.
        /// </summary>
        private void InitializeComponents()
        {
            LoggingLevel = TraceLevel.Info;
            this.PublisherCommands = new List<LocalEntityDescription>();
            this.PublisherTabs = new List<LocalEntityDescription>();
            // The logging path starts at the common folder, and the next call passes
            // createIfNotExist: true so that folder is present before anything logs to it.
            this.LoggingPath = LocalConfigurationLibrary.VaultPublisherCommonPath;
            this.DisabledPublishersJobs = new List<string>();
            this.LoginHistory = new LocalConfigLoginHistory();
            CurrentConfigVersion = "1.0";
            SelectedLanguage = SupportedLanguages.ByDefautl;

            FolderLibrary.LocalFolderAvailable(this.LoggingPath,createIfNotExist:true);
            PackAndGoLocalConfig = new PackAndGoLocalConfiguration();
        }

        #endregion
        #region Actions

        /// <summary>
        /// Swallows every exception, so a missing, unreadable or malformed file leaves the
        /// constructor defaults in place rather than stopping startup.
        /// </summary>
        public void Load()
        {
            try
            {
                // The login history supplies the server and vault that select which settings file
                // is read, so it has to be loaded first.
                LoginHistory = LoadLoginHistory();
                if (LoginHistory != null)
                {
                    LoadLocalConfig(LoginHistory.ServerName, LoginHistory.Vault);
                }
            }
            catch { /*ignore*/ }
        }

        /// <summary>
        /// Starts from an empty history so that a missing file or any failure while reading or
        /// converting returns empty values instead of throwing.
        /// </summary>
        private LocalConfigLoginHistory LoadLoginHistory()
        {
            var retval = new LocalConfigLoginHistory(); 

            try
            {
                var serializeLoginHistory = new SerializeLoginHistory();
                // With no history file there is no known server or vault, and the empty history is
                // returned as is.
                if (!System.IO.File.Exists(LocalConfigurationLibrary.GetLoginHistoryPath()))
                {
                    return retval;
                }

                var xmlLoginHistory = LocalConfigurationLibrary.LoadLoginHistory();
                // retval is only replaced once both deserialization and conversion succeed, so a
                // failure partway keeps the empty history.
                retval = serializeLoginHistory.Deserialize(xmlLoginHistory).ToLoginHistory();
            }
            catch { /*ignore*/ }
            return retval;
        }

        /// <summary>
        /// Reads the settings file for the VaultPublisher module and the given server and vault,
        /// and applies it to this instance; any error is ignored and current values stay.
        /// </summary>
        private void LoadLocalConfig(string serverName, string vault)
        {
            try
            {
                if (LoginHistory == null) return;
                var svpLocalConfig = new SerializeVaultPublisherLocalConfig();
                
                // A server and vault pair that has never been saved has no file, and the defaults
                // are kept.
                if (! System.IO.File.Exists(LocalConfigurationLibrary.GetLocalConfigPathByModule("VaultPublisher", serverName, vault)))
                    return;
                
                var xmlVaultPublisherLocalConfig = LocalConfigurationLibrary.Load("VaultPublisher", serverName, vault);
                var deserializeConfig = svpLocalConfig.Deserialize(xmlVaultPublisherLocalConfig);
                ConvertSerializedConfigToLocalConfig(deserializeConfig);
            }
            catch { /*ignore*/ }
        }

        #region Save

        /// <summary>
        /// Writes the login history and then the settings file, so a later Load reopens the same
        /// server and vault; errors from either step are rethrown with their message only.
        /// </summary>
        public void Save(string serverName, string vault)
        {
            try
            {
                SaveLoginHistory(serverName, vault);
                SaveLocalConfig(serverName, vault);
            }
            catch (System.Exception e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Records the server and vault on the in-memory LoginHistory before writing it, so the
        /// object and the file agree after a save.
        /// </summary>
        private void SaveLoginHistory(string serverName, string vault)
        {
            try
            {
                var serializeLoginHistory = new SerializeLoginHistory();
                LoginHistory.ServerName = serverName;
                LoginHistory.Vault = vault;

                var loginHistoryXml = LoginHistory.ToLoginHistoryXml();
                
                LocalConfigurationLibrary.SaveLoginHistory(serializeLoginHistory.Serialize(loginHistoryXml));

            }
            catch (System.Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorSavingLastLoginFile, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }
        
        /// <summary>
        /// Builds the serializable form from current state and writes it under the VaultPublisher
        /// module for the given server and vault.
        /// </summary>
        private void SaveLocalConfig(string serverName, string vault)
        {
            try
            {
                SerializeVaultPublisherLocalConfig svpLocalConfig = new SerializeVaultPublisherLocalConfig();
                SerializableLocalConfiguration configuration = GetLocalConfigToSerializedConfig();

                LocalConfigurationLibrary.Save(svpLocalConfig.Serialize(configuration), "VaultPublisher", serverName, vault);
            }
            catch (System.Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorSavingLocalConfiguration, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Copies in-memory state into a fresh SerializableLocalConfiguration; the result's lists
        /// start empty from its constructor and are filled here.
        /// </summary>
        private SerializableLocalConfiguration GetLocalConfigToSerializedConfig()
        {
            var retval = new SerializableLocalConfiguration();
            
            try
            {
                // The stored version is the running assembly's version, taken from ConfigVersion.
                retval.ConfigVersion = this.ConfigVersion;
                retval.LoggingPath = this.LoggingPath;
                retval.LoggingLevel = this.LoggingLevel;

                retval.PublisherCommands?.Clear();
                retval.PublisherTabs?.Clear();
                retval.PackAndGoConfig?.entitiesAssociationsLevelsConfigs?.Clear();
                
                retval.DisabledPublishersJobs.Clear();
                // The language enum is stored as its int value; on load the int is checked against
                // the enum before it is cast back.
                retval.LanguageSettings.SelectedLanguage = (int)SelectedLanguage;
                                            
                this.PublisherCommands.ForEach(led =>
                {
                    // Enable becomes text through bool.ToString, so true is written as "True";
                    // Convert.ToBoolean on load ignores case, so this and the constructor default
                    // "true" both read back as true.
                    SerializableLocalEntityDescription led2 = new SerializableLocalEntityDescription
                    {
                        EntityClassId = led.EntityClassId,
                        Guid = led.Guid,
                        SystemName = led.SystemName,
                        Enable = led.Enable.ToString()
                    };
                    retval.PublisherCommands.Add(led2);
                });
                
                this.PublisherTabs.ForEach(led =>
                {
                    SerializableLocalEntityDescription led2 = new SerializableLocalEntityDescription
                    {
                        EntityClassId = led.EntityClassId,
                        Guid = led.Guid,
                        SystemName = led.SystemName,
                        Enable = led.Enable.ToString()
                    };
                    retval.PublisherTabs.Add(led2);
                });

                // Job names are copied as plain strings with no filtering or de-duplication.
                this.DisabledPublishersJobs.ForEach(j =>
                {
                    retval.DisabledPublishersJobs.Add(j);
                });

                // Pack and Go entries are keyed by entity class: the first entry for a class is
                // written and later ones with the same class are skipped.
                this.PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs.ForEach(eal =>
                {
                    SerializableEntityAssociationsLevelsConfig serContactLevel = new SerializableEntityAssociationsLevelsConfig
                    {
                        EntitClassId = eal.EntitClassId,
                        PerentAssociationLevel = eal.PerentAssociationLevel,
                        ChildAssociationLevel = eal.ChildAssociationLevel,
                        OnlyNotPublisherAttachments = eal.OnlyNotPublisherAttachments
                    };

                    // Example: entries (class A, OneLevel) then (class A, AllLevels) give one
                    // saved entry for A, with OneLevel.
                    if (! retval.PackAndGoConfig.entitiesAssociationsLevelsConfigs.Exists(a => a.EntitClassId == serContactLevel.EntitClassId))
                    {
                        retval.PackAndGoConfig.entitiesAssociationsLevelsConfigs.Add(serContactLevel);
                    }
                        
                });

                return retval;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.ErrorGettingLocalSaveConfiguration, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }
        #endregion
        #region Load

        /// <summary>
        /// Applies a deserialized file to this instance; any failure is rethrown with a resource
        /// message that names the class and method.
        /// </summary>
        private void ConvertSerializedConfigToLocalConfig(SerializableLocalConfiguration config)
        {
            try
            {
                CurrentConfigVersion = config.ConfigVersion;
                LoggingLevel = config.LoggingLevel;
                // An out-of-range stored language falls back to enum value 0; for example a stored
                // 99 that the enum does not define becomes 0, while a defined value is cast
                // directly.
                SelectedLanguage = (SupportedLanguages)(Enum.IsDefined(typeof(SupportedLanguages), config.LanguageSettings.SelectedLanguage) ? 
                                   config.LanguageSettings.SelectedLanguage : 0);
                
                // Clearing first keeps entries from an earlier load from mixing with the file's
                // commands, tabs and Pack and Go entries.
                this.PublisherCommands?.Clear();
                this.PublisherTabs?.Clear();
                this.PackAndGoLocalConfig?.EntitiesAssociationsLevelsConfigs?.Clear();
                
                config.PublisherCommands.ForEach(c =>
                {
                    // Convert.ToBoolean throws on text other than true or false in any case, which
                    // lands in the catch below and fails the whole conversion.
                    LocalEntityDescription led = new LocalEntityDescription
                    {
                        EntityClassId = c.EntityClassId,
                        Guid = c.Guid,
                        SystemName = c.SystemName,
                        Enable = Convert.ToBoolean(c.Enable)
                    };
                    this.PublisherCommands.Add(led);
                });

                config.PublisherTabs.ForEach(c =>
                {
                    LocalEntityDescription led = new LocalEntityDescription
                    {
                        EntityClassId = c.EntityClassId,
                        Guid = c.Guid,
                        SystemName = c.SystemName,
                        Enable = Convert.ToBoolean(c.Enable)
                    };
                    this.PublisherTabs.Add(led);
                });

                config.DisabledPublishersJobs.ForEach(j =>
                {
                    this.DisabledPublishersJobs.Add(j);
                });

                // A file without Pack and Go settings, or without its list, is skipped through the
                // null-conditional operators and leaves the cleared list empty.
                config.PackAndGoConfig?.entitiesAssociationsLevelsConfigs?.ForEach(c =>
                {
                    EntityAssociationsLevelsConfig eal = new EntityAssociationsLevelsConfig
                    {
                        EntitClassId = c.EntitClassId,
                        PerentAssociationLevel = c.PerentAssociationLevel,
                        ChildAssociationLevel = c.ChildAssociationLevel,
                        OnlyNotPublisherAttachments = c.OnlyNotPublisherAttachments
                    };

                    // Same first-wins rule as on save, so duplicate classes in a hand-edited file
                    // keep only their first entry.
                    if (! PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs.Exists(a => a.EntitClassId == eal.EntitClassId))
                    {
                        PackAndGoLocalConfig.EntitiesAssociationsLevelsConfigs.Add(eal);
                    }
                });
            }
            catch (Exception e)
            {
                throw new Exception(string.Format(Resources.LocalConfigurationConversionError, this.GetType().Name, System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }
       #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Only code in this assembly can change the level, which Load sets from the file.
        /// </summary>
        public TraceLevel LoggingLevel { get; internal set; }
        public List<LocalEntityDescription> PublisherCommands { get; set; }
        public List<LocalEntityDescription> PublisherTabs { get; set; }
        public List<string> DisabledPublishersJobs { get; set; }

        public string LoggingPath { get; internal set; }
        
        #region Local Configuration Properties

        /// <summary>
        /// Always reports the running assembly's version, which is what Save writes into the file.
        /// </summary>
        internal string ConfigVersion => PublisherConfigurationCore.GetAssemblyVersion;
        private string CurrentConfigVersion { get; set; }

        /// <summary>
        /// Replaced by Load and mutated by Save; Save reads its properties, so it must not be null
        /// when Save runs.
        /// </summary>
        public LocalConfigLoginHistory LoginHistory { get; private set; }

        public SupportedLanguages SelectedLanguage { get; set; }

        /// <summary>
        /// Holds per-entity-class association levels; Save and Load keep at most one entry per
        /// class.
        /// </summary>
        public PackAndGoLocalConfiguration PackAndGoLocalConfig { get; set; }

        #endregion

        #endregion
    }
    /// <summary>
    /// One publisher command or tab: the entity class it belongs to, its identifier and system
    /// name, and whether it is enabled.
    /// </summary>
    public class LocalEntityDescription
    {
        public LocalEntityDescription()
        {
            this.EntityClassId = EntityClassIds.NA;
            this.Guid = string.Empty;
            this.SystemName = string.Empty;
            // New commands and tabs count as enabled unless the file says otherwise.
            this.Enable = true;
        }

        public EntityClassIds EntityClassId { get; set; }
        public string Guid { get; set; }
        public string SystemName { get; set; }
        public bool Enable { get; set; }
    }
    /// <summary>
    /// In-memory Pack and Go settings; the constructor creates the list so callers can add entries
    /// without a null check.
    /// </summary>
    public class PackAndGoLocalConfiguration
    {
        public PackAndGoLocalConfiguration()
        {
            this.EntitiesAssociationsLevelsConfigs = new List<EntityAssociationsLevelsConfig>();
        }

        public List<EntityAssociationsLevelsConfig> EntitiesAssociationsLevelsConfigs { get; set; }
    }
    /// <summary>
    /// XML form of one entity class's Pack and Go association levels; the defaults are one parent
    /// level, all child levels and all attachments.
    /// </summary>
    public class SerializableEntityAssociationsLevelsConfig
    {
        public SerializableEntityAssociationsLevelsConfig()
        {
            this.EntitClassId = EntityClassIds.NA;
            this.PerentAssociationLevel = AssociationLevels.OneLevel;
            this.ChildAssociationLevel = AssociationLevels.AllLevels;
            this.OnlyNotPublisherAttachments = false;
        }

        /// <summary>
        /// The attribute name differs from the property name, so renaming the property keeps files
        /// readable but changing this name would break existing files.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("EntityClassId")]
        public EntityClassIds EntitClassId { get; set; }
        [System.Xml.Serialization.XmlAttribute("PerentAssociationLevel")]
        public AssociationLevels PerentAssociationLevel { get; set; }
        [System.Xml.Serialization.XmlAttribute("ChildAssociationLevel")]
        public AssociationLevels ChildAssociationLevel { get; set; }
        [System.Xml.Serialization.XmlAttribute("OnlyNotPublisherAttachments")]
        public bool OnlyNotPublisherAttachments { get; set; }

    }
    /// <summary>
    /// Holds the language as a plain int so an unknown value still deserializes and is checked
    /// later against the enum.
    /// </summary>
    public class SerializableLanguageSettings
    {
        public SerializableLanguageSettings()
        {
            this.SelectedLanguage = 0;
        }
        [System.Xml.Serialization.XmlAttribute("SelectedLanguage")]
        public int SelectedLanguage { get; set; }
    }

    /// <summary>
    /// Root of the settings file; the constructor sets every element so an absent one keeps its
    /// default after deserialization.
    /// </summary>
    [System.Xml.Serialization.XmlRoot("VaultPublisherLocalConfiguration")]
    public class SerializableLocalConfiguration
    {
        public SerializableLocalConfiguration()
        {
            ConfigVersion = "1.0";
            LoggingLevel = TraceLevel.Info;
            LoggingPath = string.Empty;

            PublisherCommands = new List<SerializableLocalEntityDescription>();
            PublisherTabs = new List<SerializableLocalEntityDescription>();
            DisabledPublishersJobs = new List<string>();
            LanguageSettings = new SerializableLanguageSettings();
            this.PackAndGoConfig = new SerializablePackAndGoLocalConfiguration();
        }

        /// <summary>
        /// The element is named Version in the XML even though the property is ConfigVersion.
        /// </summary>
        [System.Xml.Serialization.XmlElement("Version")]
        public string ConfigVersion { get; set; }

        [System.Xml.Serialization.XmlElement("LoggingLevel")]
        public TraceLevel LoggingLevel { get; set; }
        [System.Xml.Serialization.XmlElement("LoggingPath")]
        public string LoggingPath { get; set; }
        [System.Xml.Serialization.XmlElement("LanguageSettings")]
        public SerializableLanguageSettings LanguageSettings { get; set; }

        /// <summary>
        /// Commands and tabs use the same item type under different wrapper and item element names.
        /// </summary>
        [System.Xml.Serialization.XmlArray("Commands")]
        [System.Xml.Serialization.XmlArrayItem("Command")]
        public List<SerializableLocalEntityDescription> PublisherCommands { get; set; }
        [System.Xml.Serialization.XmlArray("Tabs")]
        [System.Xml.Serialization.XmlArrayItem("Tab")]
        public List<SerializableLocalEntityDescription> PublisherTabs { get; set; }

        [System.Xml.Serialization.XmlArray("DisabledPublishersJobs")]
        [System.Xml.Serialization.XmlArrayItem("DisabledPublishersJob")]
        public List<string> DisabledPublishersJobs { get; set; }

        [System.Xml.Serialization.XmlElement("PackAndGoLocalSettings")]
        public SerializablePackAndGoLocalConfiguration PackAndGoConfig { get; set; }
        
    }
    /// <summary>
    /// XML form of a command or tab; all four values are attributes, with Enable kept as text.
    /// </summary>
    public class SerializableLocalEntityDescription
    {
        public SerializableLocalEntityDescription()
        {
            this.EntityClassId = EntityClassIds.NA;
            this.Guid = string.Empty;
            this.SystemName = string.Empty;
            this.Enable = "true";
        }

        [System.Xml.Serialization.XmlAttribute("EntityClassId")]
        public EntityClassIds EntityClassId { get; set; }
        [System.Xml.Serialization.XmlAttribute("Guid")]
        public string Guid { get; set; }
        [System.Xml.Serialization.XmlAttribute("SystemName")]
        public string SystemName { get; set; }
        /// <summary>
        /// Kept as a string; the in-memory copy converts it to bool with Convert.ToBoolean.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute("Enable")]
        public string Enable { get; set; }
    }
    /// <summary>
    /// Wrapper for the Pack and Go list, written as the PackAndGoLocalSettings element of the root.
    /// </summary>
    public class SerializablePackAndGoLocalConfiguration
    {
        public SerializablePackAndGoLocalConfiguration()
        {
            this.entitiesAssociationsLevelsConfigs = new List<SerializableEntityAssociationsLevelsConfig>();
        }

        /// <summary>
        /// Item elements are named entitiesAssociationsLevelsConfig inside an
        /// EntitiesAssociationsLevelsConfigs wrapper; existing files depend on both names.
        /// </summary>
        [System.Xml.Serialization.XmlArray("EntitiesAssociationsLevelsConfigs")]
        [System.Xml.Serialization.XmlArrayItem("entitiesAssociationsLevelsConfig")]
        public List<SerializableEntityAssociationsLevelsConfig> entitiesAssociationsLevelsConfigs { get; set; }
    }
}

namespace Ixsato.VaultPublisherConfiguration.LocalConfig
{
    /// <summary>
    /// Converts SerializableLocalConfiguration to and from an XML string; file reading and writing
    /// are left to the caller.
    /// </summary>
    public class SerializeVaultPublisherLocalConfig
    {
        #region Serialize

        /// <summary>
        /// Writes through a StringWriter, so the XML declaration names UTF-16 and the result is an
        /// in-memory string; failures are rethrown with the message and stack trace formatted into
        /// a resource string.
        /// </summary>
        public string Serialize(SerializableLocalConfiguration config)
        {
            try
            {
                var retval = string.Empty;
                using (var textWriter = new StringWriter())
                {
                    XmlSerializer serializer =
                        new XmlSerializer(typeof(SerializableLocalConfiguration));
                    serializer.Serialize(textWriter, config);
                    retval = textWriter.ToString();
                }
                return retval;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(string.Format(Resources.ErrorDuringSerializeLocalConfiguration, e.Message, e.StackTrace));
            }
        }

        #endregion
        #region Deserialize

        /// <summary>
        /// Parses the XML through a StringReader; the result is null when the root does not cast to
        /// SerializableLocalConfiguration, and any parse error is rethrown with its message and
        /// stack trace.
        /// </summary>
        public SerializableLocalConfiguration Deserialize(string xmlConfig)
        {
            try
            {
                var retval = new SerializableLocalConfiguration();
                using (var inStream = new MemoryStream(MyEncoding.GetBytes(xmlConfig)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(SerializableLocalConfiguration));
                    retval = serializer.Deserialize(new StringReader(xmlConfig)) as SerializableLocalConfiguration;
                }
                return retval;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(string.Format(Resources.ErrorDuringDeserializeLocalConfiguration, e.Message, e.StackTrace));
            }
        }


        #endregion
        
        /// <summary>
        /// UTF-16 little-endian, matching the encoding a StringWriter declares.
        /// </summary>
        private static System.Text.Encoding MyEncoding => System.Text.Encoding.Unicode;
    }
    /// <summary>
    /// Converts the login history XML type to and from a string in the same way the settings
    /// serializer does.
    /// </summary>
    public class SerializeLoginHistory
    {
        #region Serialize

        /// <summary>
        /// Produces the same StringWriter-based UTF-16 XML text as the settings serializer, for the
        /// login history type.
        /// </summary>
        public string Serialize(LocalConfigLoginHistoryXml loginHistory)
        {
            try
            {
                var retval = string.Empty;
                using (var textWriter = new StringWriter())
                {
                    XmlSerializer serializer =
                        new XmlSerializer(typeof(LocalConfigLoginHistoryXml));
                    serializer.Serialize(textWriter, loginHistory);
                    retval = textWriter.ToString();
                }
                return retval;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(string.Format(Resources.ErrorDuringSerializeLoginHistoryForLocalConfiguration, e.Message, e.StackTrace));
            }
        }

        #endregion
        #region Deserialize

        /// <summary>
        /// The as cast gives null for an unexpected root type; LoadLoginHistory catches the
        /// resulting failure and keeps an empty history.
        /// </summary>
        public LocalConfigLoginHistoryXml Deserialize(string xmlConfig)
        {
            try
            {
                var retval = new LocalConfigLoginHistoryXml();
                using (var inStream = new MemoryStream(MyEncoding.GetBytes(xmlConfig)))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(LocalConfigLoginHistoryXml));
                    retval = serializer.Deserialize(new StringReader(xmlConfig)) as LocalConfigLoginHistoryXml;
                }
                return retval;
            }
            catch (System.Exception e)
            {
                throw new System.Exception(string.Format(Resources.ErrorDuringDeserializeLoginHistoryForLocalConfiguration, e.Message, e.StackTrace));
            }
        }


        #endregion
        private static System.Text.Encoding MyEncoding => System.Text.Encoding.Unicode;
    }
}
