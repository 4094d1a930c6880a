using System;
using Ixsato.VaultPublisherConfiguration.Interfaces;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace Chování programu
    /// </summary>
    public class BehavioursConfiguration : ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public BehavioursConfiguration()
        {
            // The defaults have every optional behaviour off and illegal character replacement on.
            DoNotPublishIfPublishedFileAlreadyExists = false;
            DecomposeCommonPublishJob = false;
            DecomposeJobForVaultItem = false;
            KillAutoCadsPublicationApplications = false;
            KillInventorsPublicationApplications = false;
            KillMsOfficesPublicationApplications = false;
            ReplaceIllegalCharacters = true;
            // Illegal characters in file names are replaced with "_" by default. ReplacementString
            // can hold more than one character.
            ReplacementString = "_";
            LatestEntityVersionInRevisionForPubliation = false;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public object Clone()
        {
            // This is a shallow copy. All members are value types or strings, so the clone does
            // not share any mutable state with the source.
            return MemberwiseClone();
        }

        #endregion

        #region properties

        /// <summary>
        /// Pokud existuje nemodifikovaný verzovaný soubor v cílové struktuře pak nepublikuj (trvá déle dokud se nekopírují znovu často dlouhé soubory).
        /// </summary>
        public bool DoNotPublishIfPublishedFileAlreadyExists { get; set; }

        /// <summary>
        /// Příkaz obsahuje více jobů.Každý job představuje průchod stromem závislostí jednoho souboru z trezoru.Vezmi tedy všechna jména souborů z těchto jobů a udělej z nich jeden job, bez opakování -> jinak cokoliv pak procesy pro DWG či IDW potvrzuje i podsestavy (u kterých chceme zachovat pouze jejich DWG)
        /// </summary>
        public bool DecomposeCommonPublishJob { get; set; }

        /// <summary>
        /// Frozen feature. Rozloží hromadný job na souvislé celky a pak se s nimi odděleně pracuje.         
        /// </summary>
        public bool DecomposeJobForVaultItem { get; set; }

        /// <summary>
        /// Cesta pro logování
        /// </summary>
        public string LoggingPath { get; set; }

        /// <summary>
        /// Pokud se ve vhodných případech neukončí motory/aplikace nemůžeme pracovat s exportovanými daty, jsou zamčeny. Abychom se neocitli v situaci, kdy někdo opakovaně neukončuje standardním způsobem aplikace a ztrácí se někde v paměti, lze povolit tuto funkcionalitu.
        /// </summary>
        public bool KillAutoCadsPublicationApplications { get; set; }

        /// <summary>
        /// Pokud se ve vhodných případech neukončí motory/aplikace nemůžeme pracovat s exportovanými daty, jsou zamčeny. Abychom se neocitli v situaci, kdy někdo opakovaně neukončuje standardním způsobem aplikace a ztrácí se někde v paměti, lze povolit tuto funkcionalitu.
        /// </summary>
        public bool KillInventorsPublicationApplications { get; set; }

        /// <summary>
        /// Pokud se ve vhodných případech neukončí motory/aplikace nemůžeme pracovat s exportovanými daty, jsou zamčeny. Abychom se neocitli v situaci, kdy někdo opakovaně neukončuje standardním způsobem aplikace a ztrácí se někde v paměti, lze povolit tuto funkcionalitu.
        /// </summary>
        public bool KillMsOfficesPublicationApplications { get; set; }

        /// <summary>
        /// Kvůli bezpečí operačního systému v názvu souboru musí být nahrazen vybrané znaky
        /// </summary>
        public bool ReplaceIllegalCharacters { get; set; }

        /// <summary>
        /// Výchozí _
        /// </summary>
        public string ReplacementString { get; set; }

        /// <summary>
        /// V této destinaci se vezme v úvahu pouze poslední verze souboru v revizi a s ní se pracuje
        /// </summary>
        public bool LatestEntityVersionInRevisionForPubliation { get; set; }

        #endregion
    }
}
