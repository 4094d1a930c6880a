/*
 * Configures AutoCAD PDF publishing: construction sets the module type, attaches the PDF-specific
 * settings object and registers one disabled custom application whose path points to a
 * PrintSettings.scr script. The base constructor runs before this body, so CustomProcessesSettings
 * already exists when the script entry is added.
 */
using System;
using Ixsato.VaultPublisherConfiguration.Enums;

namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    /// <summary>
    /// Konfigurace publikování AutoCadu PDF
    /// </summary>
    public class AutoCadPdfConfiguration : PublishingModuleConfiguration, ICloneable
    {
        #region ctor

        /// <summary>
        /// ctor
        /// </summary>
        public AutoCadPdfConfiguration()
        {
            PublishModuleType = PublishModuleTypes.AutoCadPdf;
            BaseSpecificConfig = new AutoCadPdfSpecificConfiguration();
            InitializePrintSettingCustomProcess();
        }
        
        private void InitializePrintSettingCustomProcess()
        {
            // The path is built from the static PublisherConfigurationCore values at construction
            // time, so a later change to them does not alter an existing entry; the entry starts
            // disabled with Id 0 and no parameters.
            CustomApplicationConfiguration appSettingConfiguration = new CustomApplicationConfiguration()
            {
                ApplicationPath = $@"C:\ProgramData\Autodesk\Vault {PublisherConfigurationCore.VaultVersion}\Extensions\{PublisherConfigurationCore.InternalAppNameStatic}\PrintSettings\PrintSettings.scr",
                Enable = false,
                Id = 0,
                Parameters = string.Empty,
            };

            CustomProcessesSettings.ApplicationProcess.CustomApplications.Add(appSettingConfiguration);
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Vytvoření kopie objektu
        /// </summary>
        /// <returns>Naklonovaný objekt konfigurace</returns>
        public new object Clone()
        {
            // MemberwiseClone copies references only, so the copy shares BaseSpecificConfig,
            // CustomProcessesSettings and the rule lists with this instance; because the class
            // re-implements ICloneable, a call through ICloneable reaches this method, while a
            // call through a PublishingModuleConfiguration reference reaches the base Clone.
            return MemberwiseClone();
        }

        #endregion

        #region properties

        /// <summary>
        /// Přípona publikovaného souboru
        /// </summary>
        public override string GetPublishingExtension => ".pdf";

        #endregion
    }
}
