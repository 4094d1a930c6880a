using System;
using System.IO;

namespace EVBERA.MfgCommon
{
    /// <summary>
    /// zapisuje chyby do logu aplikace v adresari dle eFileLocation (TempFolder, AppFolder)
    /// </summary>
    public static class Logger
    {
        public enum eLogLevel { Error, Warning, Info }

        public static void WriteLog(Filer.eFileLocation eLocation, eLogLevel eLevel, string sMessage, Exception ex)
        {
            File.AppendAllText(Filer.GetLogFullFileName(eLocation),
                string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}\t{2}\r\n{3}\r\n", DateTime.Now, eLevel, sMessage, ex));
        }
    }
}
