/*
 * Base settings shared by publishing modules: module type, a single publication target, file
 * naming, condition and category rules, custom processes and an optional platform-specific block
 * that derived classes assign in their constructors. The one TargetPublicationConfig drives
 * PublishingTargetType and the two typed accessors PublishingOutConfig and
 * PublishingIntoVaultConfig, and at most one of those accessors is non-null. Clone builds a new
 * base-type instance and copies the nested settings through their own Clone methods.
 */
using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Třída nastavení publikování
    /// </summary>
    public class PublishingModuleConfiguration : ExtensionGether, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public PublishingModuleConfiguration()
        {
            // With no target, PublishingTargetType reads NA and both typed target accessors return
            // null.
            TargetPublicationConfig = null;
            PublishingFileNameSettings = new Namings();
            ConditionRulesSettings = new List<ConditionItemSettingConfiguration>();
            CategoryRulesSettings = new List<CategoryItemSettingConfiguration>();
            CustomProcessesSettings = new CustomProcessSettingConfiguration();
            // BaseSpecificConfig is not set here and stays null unless a derived constructor
            // assigns it; derived constructor bodies run after this one, so they can already use
            // CustomProcessesSettings.
            AssociatedDocumentsReleaseBiased = false;
        }

        #endregion

        #region ToString

        public override string ToString()
        {
            // A null or whitespace-only DisplayName yields an empty string, so ToString never
            // returns null.
            if (!string.IsNullOrWhiteSpace(DisplayName))
                return DisplayName;

            return string.Empty;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public object Clone()
        {
            // The copy is always a plain PublishingModuleConfiguration, whatever the runtime type
            // of this object, so its GetPublishingExtension returns an empty string; its
            // constructor first fills fresh defaults, which the steps below overwrite.
            PublishingModuleConfiguration retval = new PublishingModuleConfiguration()
            {
                PublishModuleType = PublishModuleType
            };

            // The target is copied according to its reported type: PublishingOutFromVault clones
            // PublishingOutConfig, PublishingIntoVault clones PublishingIntoVaultConfig, and NA or
            // any other value leaves the clone's target null.
            switch (PublishingTargetType)
            {
                case PublishingTargetTypes.PublishingOutFromVault:
                    retval.TargetPublicationConfig = (PublishingOutSettingConfiguration)PublishingOutConfig.Clone();
                    break;
                case PublishingTargetTypes.PublishingIntoVault:
                    retval.TargetPublicationConfig = (PublishingIntoVaultSettingConfiguration)PublishingIntoVaultConfig.Clone();
                    break;
            }

            // Null nested settings are skipped, which leaves the clone with the new defaults from
            // its constructor rather than null.
            if (PublishingFileNameSettings != null)
                retval.PublishingFileNameSettings = (Namings)PublishingFileNameSettings.Clone();

            if (CustomProcessesSettings != null)
                retval.CustomProcessesSettings = (CustomProcessSettingConfiguration)CustomProcessesSettings.Clone();

            retval.AssociatedDocumentsReleaseBiased = AssociatedDocumentsReleaseBiased;

            // BaseSpecificConfiguration.Clone uses MemberwiseClone, which keeps the runtime type,
            // so the cast succeeds for derived specific configurations too; a null value leaves
            // the clone's BaseSpecificConfig null.
            if (BaseSpecificConfig != null)
                retval.BaseSpecificConfig = (BaseSpecificConfiguration)BaseSpecificConfig.Clone();

            // Rule items are cloned one by one into the clone's own new lists; neither rule list
            // is null-checked, so both must be non-null here.
            CategoryRulesSettings.ForEach(c =>
            {
                retval.CategoryRulesSettings.Add((CategoryItemSettingConfiguration)c.Clone());
            });
            ConditionRulesSettings.ForEach(c =>
            {
                retval.ConditionRulesSettings.Add((ConditionItemSettingConfiguration)c.Clone());
            });

            // DisplayName and other members inherited from the base class, ConfigurationState and
            // the obsolete target properties are not assigned above, so the clone holds whatever
            // its construction gives them.
            return retval;
        }

        #endregion

        #region publlic and protected properties

        /// <summary>
        /// Typ modulu pro publikování / tisk.
        /// </summary>            
        public PublishModuleTypes PublishModuleType { get; set; }

        /// <summary>
        /// Typ publikačního cíle
        /// </summary>
        public PublishingTargetTypes PublishingTargetType
        {
            get
            {
                // The type is read from the target object itself and is NA when no target is set.
                PublishingTargetTypes retval = PublishingTargetTypes.NA;

                if (TargetPublicationConfig != null)
                    retval = TargetPublicationConfig.PublishingTargetType;

                return retval;
            }
        }

        /// <summary>
        /// Nastavení publikačního cíle
        /// </summary>
        public ITargetPublicationConfiguration TargetPublicationConfig { get; set; }

        /// <summary>
        /// Nastavení jmenných konvencí
        /// </summary>
        public Namings PublishingFileNameSettings { get; set; }

        /// <summary>
        /// Konfigurace podmínek
        /// </summary>
        public List<ConditionItemSettingConfiguration> ConditionRulesSettings { get; set; }

        /// <summary>
        /// Konfigurace kategorie
        /// </summary>
        public List<CategoryItemSettingConfiguration> CategoryRulesSettings { get; set; }

        /// <summary>
        /// Konfigurace, které se týkají platformově závislých podmínek pro publikaci/plot
        /// </summary>
        public BaseSpecificConfiguration BaseSpecificConfig { get; set; }

        /// <summary>
        /// Konfigurace externích aplikací / komfigurátorů atp. 
        /// </summary>
        public CustomProcessSettingConfiguration CustomProcessesSettings { get; set; }

        /// <summary>
        /// !!! EXPERIMENTAL !!! Pouze pro asociované dokumenty: Dokumenty jsou reléově vázané - kvůli ACAD PDF
        /// </summary>
        public bool AssociatedDocumentsReleaseBiased { get; set; }

        /// <summary>
        /// Přípona publikovaného souboru.
        /// </summary>
        public override string GetPublishingExtension => string.Empty;

        /// <summary>
        /// Poskytuje tuto konfiguraci, je-li tato zvolena jako cíl plublikování//tisku.
        /// </summary>
        public PublishingOutSettingConfiguration PublishingOutConfig
        {
            get
            {
                if (TargetPublicationConfig != null)
                {
                    // Returns the target only when it is a PublishingOutSettingConfiguration and
                    // null otherwise, so callers must check for null before use.
                    if (TargetPublicationConfig is PublishingOutSettingConfiguration config)
                    {
                        return config;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Poskytuje tuto konfiguraci, je-li tato zvolena jako cíl plublikování//tisku.
        /// </summary>
        public PublishingIntoVaultSettingConfiguration PublishingIntoVaultConfig
        {
            get
            {
                if (TargetPublicationConfig != null)
                {
                    // Returns the target only when it is a PublishingIntoVaultSettingConfiguration
                    // and null otherwise.
                    if (TargetPublicationConfig is PublishingIntoVaultSettingConfiguration config)
                    {
                        return config;
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Neither set by the constructor nor copied by Clone, so it starts at the enum's default
        /// value.
        /// </summary>
        public ConfigurationStates ConfigurationState { get; set; }

        #endregion

        #region obsolete properties

        /// <summary>
        /// Obsolete
        /// </summary>
        [Obsolete("Změněno na jeden publikační cíl v objektu 'TargetPublicationConfig' - zde ponecháno z důvodů kompatibility.")]
        public PublishingOutSettingConfiguration PublishOutSetting { get; set; }

        /// <summary>
        /// Obsolete
        /// </summary>
        [Obsolete("Změněno na jeden publikační cíl v objektu 'TargetPublicationConfig' - zde ponecháno z důvodů kompatibility.")]
        public PublishingIntoVaultSettingConfiguration PublishIntoVaultSetting { get; set; }

        #endregion
    }
}
