using System;
using System.Diagnostics;
using System.IO;

namespace Ixsato.ADC.Common4VLT.Utilities
{
    /// <summary>
    /// A log written as lines "time [level] message" to a file; messages less severe than the level are
    /// left out. Without a file, messages go to the trace listeners.
    /// </summary>
    public class Logger
    {
        private static readonly object sync = new object();

        public Logger(string logFileName = null, TraceLevel level = TraceLevel.Info)
        {
            LogFileName = logFileName;
            Level = level;
        }

        public string LogFileName { get; set; }

        public TraceLevel Level { get; set; }

        public void Log(string message, TraceLevel level)
        {
            if (level == TraceLevel.Off || level > Level)
            {
                return;
            }

            string line = $"{DateTime.Now:yyyy-MM-dd HH:mm:ss} [{level}] {message}";
            if (string.IsNullOrEmpty(LogFileName))
            {
                Trace.WriteLine(line);
                return;
            }

            lock (sync)
            {
                string folder = Path.GetDirectoryName(LogFileName);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.AppendAllText(LogFileName, line + Environment.NewLine);
            }
        }
    }
}
