/*
 * Writes timestamped, level-filtered lines to a per-assembly, per-day text file under the common
 * documents folder's _Logs directory. The constructor stores the assembly and threshold and
 * creates the log folder once; FullFileName is rebuilt on every access, so after midnight writes
 * go to a new dated file in that same folder. Log drops messages above the threshold, appends the
 * rest, and if appending fails tries to record the exception text instead, falling back to Trace
 * output. Both Log overloads hand back the logged text.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace EVBERA.MfgCommon
{
    public class FileLogger
    {
        private const string _dateTimeFormat = "yyyy-MM-dd HH:mm:ss,fff";

        /// <summary>
        /// Only its Location is read, to name the log folder and file.
        /// </summary>
        private Assembly assy;
        private TraceLevel _loggingLevel;

        public FileLogger(Assembly assy, TraceLevel logingLevel = TraceLevel.Warning)
        {
            this.assy = assy;
            LoggingLevel = logingLevel;
            // The folder part of the path holds no date, so creating it here also covers the files
            // of later days.
            _createDirRecursively(this.FullFileName);
        }

        public string FullFileName
        {
            get
            {
                // For an assembly at C:\app\Foo.Bar.dll this gives Foo.Bar, so the folder is
                // Foo_Bar and the file is Foo.Bar_ plus the current year_month_day plus .txt.
                var assemblyName = Path.GetFileNameWithoutExtension(assy.Location);
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments)
                                        , "_Logs"
                                        , assemblyName.Replace('.', '_')
                                        , $"{assemblyName}_{DateTime.Now:yyyy_MM_dd}.txt");
        }
        }

        public TraceLevel LoggingLevel
        {
            get
            {
                return _loggingLevel;
            }
            set
            {
                _loggingLevel = value;
            }
        }

        public string Log(string msg, TraceLevel logingLevel = TraceLevel.Error)
        {
            // TraceLevel runs Off=0, Error=1, Warning=2, Info=3, Verbose=4, so with a Warning
            // threshold an Info message (3 > 2) is skipped while an Error message (1 <= 2) is
            // written.
            if (LoggingLevel == TraceLevel.Off || logingLevel > LoggingLevel)
            {
                // no logging at all or msg level is to low -> ignore
                return msg;
            }

            try
            {
                var message = $"{DateTime.Now.ToString(_dateTimeFormat)} {logingLevel}\t{msg}\r\n";
                File.AppendAllText(FullFileName, message);
            }
            catch (Exception ex)
            {
                try
                {
                    // Second attempt records why the first write failed, at Error level; if this
                    // also throws, only Trace sees the message.
                    File.AppendAllText(FullFileName,$"{DateTime.Now.ToString(_dateTimeFormat)} {TraceLevel.Error}\t{ex.Message}\r\n");
                }
                catch (Exception)
                {
                    // log file not writable -> do not disturb the caller
                    Trace.WriteLine(ex.Message);
                }
            }

            // Returning msg unchanged lets a caller log and reuse the same text in one expression.
            return msg;
        }

        public string Log(MethodBase method, Exception ex, string stage = null)
        {
            var stageMsg = string.IsNullOrWhiteSpace(stage) ? string.Empty : ":" + stage;
            // Produces "MethodName:stage" then a CRLF and the exception message; a blank or
            // whitespace stage adds no colon part.
            return Log(method.Name + stageMsg + "\r\n" + ex.Message, TraceLevel.Error);
        }


        private void _createDirRecursively(string s)
        {
            var dirName = Path.GetDirectoryName(s);
            if (!Directory.Exists(dirName))
            {
                Directory.CreateDirectory(dirName);
            }
        }
    }
}
