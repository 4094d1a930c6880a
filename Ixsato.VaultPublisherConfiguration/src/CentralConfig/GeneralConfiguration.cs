namespace Ixsato.VaultPublisherConfiguration.CentralConfig
{
    using System;
    using System.Diagnostics;
    using Ixsato.VaultPublisherConfiguration.Enums;
    using Ixsato.VaultPublisherConfiguration.Services;

    /// <summary>
    /// Represents the generic publisher settings as defined in the publisher properties dialog.
    /// </summary>
    public class GeneralConfiguration : ICloneable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralConfiguration"/> class with default values.
        /// </summary>
        public GeneralConfiguration()
        {
            // Initialization to default values
            LoggingLevel = TraceLevel.Info;
            // Logs go to the common publisher folder until the user chooses another path.
            LoggingPath = LocalConfigurationLibrary.VaultPublisherCommonPath; 
            // All process-kill options start off, so the publisher terminates no AutoCAD, Inventor
            // or Office processes unless enabled.
            KillAutoCadApplication = false;
            KillInventorApplication = false;
            KillOfficeApplications = false;
            SelectedLanguage = SupportedLanguages.ByDefautl;
        }

        /// <summary>
        /// Creates a shallow copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="GeneralConfiguration"/> instance with the same data.</returns>
        public object Clone()
        {
            // Only value fields and string references are copied, and strings are immutable, so
            // editing the copy does not alter the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Gets or sets the current publisher log system level.
        /// </summary>
        public TraceLevel LoggingLevel { get; set; }

        /// <summary>
        /// Gets or sets the path for the Log files.
        /// </summary>
        public string LoggingPath { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether AutoCAD processes should be terminated by the publisher.
        /// </summary>
        public bool KillAutoCadApplication { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether Inventor processes should be terminated by the publisher.
        /// </summary>
        public bool KillInventorApplication { get; set; }

        /// <summary>
        /// Gets or sets a flag indicating whether Office processes should be terminated by the publisher.
        /// </summary>
        public bool KillOfficeApplications { get; set; }

        /// <summary>
        /// Get or sets the selected language.
        /// </summary>
        public SupportedLanguages SelectedLanguage { get; set; }
    }
}
