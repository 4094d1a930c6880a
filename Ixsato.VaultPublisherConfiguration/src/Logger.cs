using System.Diagnostics;
using System.IO;

namespace Ixsato.VaultPublisherConfiguration
{
    /// <summary>
    /// The publisher's log: a file per day in the configured logging folder, holding the messages at or
    /// above the configured level.
    /// </summary>
    public class Logger : ADC.Common4VLT.Utilities.Logger
    {
        public Logger(string loggingPath, TraceLevel loggingLevel)
            : base(string.IsNullOrWhiteSpace(loggingPath)
                       ? null
                       : Path.Combine(loggingPath, $"{PublisherConfigurationCore.InternalAppNameStatic}_{System.DateTime.Today:yyyyMMdd}.log"),
                   loggingLevel)
        {
        }

        /// <summary>Writes to the trace listeners, where there is no log yet.</summary>
        internal static void Trace(string message) => System.Diagnostics.Trace.WriteLine(message);
    }
}
