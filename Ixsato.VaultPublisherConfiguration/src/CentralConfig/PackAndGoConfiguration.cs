using System;
using System.Collections.Generic;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace pro PackAndGo
    /// </summary>
    /// <remarks>
    /// PackAndGo je novinka od Inventoru verze 2021. PackAndGo umožňuje uložit několik dokumentů s vazbami do jednoho adresáře. 
    /// Aplikace VPC umožňuje VZP showroomu rovněž uložit.
    /// </remarks>
    public class PackAndGoConfiguration : ConfigIdentification, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public PackAndGoConfiguration()
        {
            // The constructor fills in defaults. The output and naming objects are created here,
            // so neither is null after construction.
            ConfigurationType = ConfigurationTypes.NA;
            PublishingFileNameSettings = new Namings();
            PublishingOutSetting = new PublishingOutSettingConfiguration();
            PackAndGoPackageType = PackAndGoPackageTypes.UncompressedPackage;
            IncludeOriginalFiles = false;
            Dirty = false;
            EntitiesAssociationsLevelsConfigs = new List<EntityAssociationsLevelsConfig>();
            // The default zip name comes from the local date at construction. For example, on
            // 2024-03-05 it gives "2024-03-05 PackAndGo Package.zip". An object created on a
            // different day gets a different name.
            ZipFileName = $@"{DateTime.Now:yyyy-MM-dd} {"PackAndGo Package"}.zip";
        }

        #endregion

        #region ToString

        /// <inheritdoc />
        public override string ToString()
        {
            // A missing or whitespace-only DisplayName shows as an empty string rather than the
            // type name.
            if (!string.IsNullOrWhiteSpace(DisplayName))
                return DisplayName;

            return string.Empty;
        }

        #endregion

        #region ICloneable

        /// <inheritdoc />
        public new object Clone()
        {
            // This is a deep copy of the nested settings objects and of the association levels
            // list. Id, DisplayName and Enable from ConfigIdentification are copied as well.
            PackAndGoConfiguration retval = new PackAndGoConfiguration()
            {
                Id = Id
                , DisplayName = DisplayName
                , Enable = Enable
                , ConfigurationType = ConfigurationType
                , PublishingOutSetting = (PublishingOutSettingConfiguration)PublishingOutSetting.Clone()
                , PublishingFileNameSettings = (Namings)PublishingFileNameSettings.Clone()
                , PackAndGoPackageType = PackAndGoPackageType
                , IncludeOriginalFiles = IncludeOriginalFiles
                , Dirty = Dirty
                , ZipFileName  = ZipFileName
            };

            // Each entry is cloned separately, so the copy's list does not share its elements with
            // the source.
            EntitiesAssociationsLevelsConfigs.ForEach(l =>
            {
                retval.EntitiesAssociationsLevelsConfigs.Add((EntityAssociationsLevelsConfig)l.Clone());
            });

            return retval;
        }

        #endregion

        #region properties

        /// <summary>
        /// Typ konfigurace
        /// </summary>
        public ConfigurationTypes ConfigurationType { get; set; }

        /// <summary>
        /// Nastavení výstupní lokace
        /// </summary>
        public PublishingOutSettingConfiguration PublishingOutSetting { get; set; }

        /// <summary>
        /// Nastavení jmenných konvencí
        /// </summary>
        public Namings PublishingFileNameSettings { get; set; }

        /// <summary>
        /// Typ PackAndGo balíčku. Výchozí je nekomprimovaný.
        /// </summary>
        public PackAndGoPackageTypes PackAndGoPackageType { get; set; }

        #region IProcessConfiguration

        /// <summary>
        /// Zadat false, pokud je nejvyšši prioritou rychlost provádění.
        /// </summary>
        public bool IncludeOriginalFiles { get; set; }

        /// <summary>
        /// True pokud je třeba konfiguraci uložit.
        /// </summary>
        public bool Dirty { get; set; }

        #endregion

        /// <summary>
        /// Jméno zip archivu. 
        /// </summary>
        public string ZipFileName { get; set; }

        /// <summary>
        /// Kolekce typu Entity a úrovně asociací
        /// </summary>
        public List<EntityAssociationsLevelsConfig> EntitiesAssociationsLevelsConfigs { get; set; }

        #endregion
    }
}
