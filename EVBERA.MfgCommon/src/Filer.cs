/*
 * Static helpers that build log and program-based file paths, make sure their folders exist,
 * sanitize file names and delete files. GetLogFfn builds the same per-assembly daily path as
 * FileLogger and runs it through FileFolderAvailable, turning a folder-creation failure into an
 * exception. GetFullFileNameWoExt joins the executable's file name with either the application
 * startup folder or the TEMP folder, and the older GetLogFullFileName appends a two-digit-year
 * date and .log to that. DeleteFile reports failures through a ref string rather than throwing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EVBERA.MfgCommon
{
    public static class Filer
    {
        public enum eFileLocation { TempFolder, AppFolder }

        /// <summary>
        /// vytvari/prepisuje soubor do pozadovaneho adresare dle eLogFileLocation (TempFolder, AppFolder)
        /// </summary>
        [Obsolete("použij GetLogFfn()",false)]
        public static string GetLogFullFileName()
        {
            // This overload defaults to TempFolder, whereas the parameterless GetFullFileNameWoExt
            // defaults to AppFolder.
            return GetLogFullFileName(eFileLocation.TempFolder);
        }
        /// <summary>
        /// vytvari/prepisuje soubor do pozadovaneho adresare dle eLogFileLocation (TempFolder, AppFolder)
        /// </summary>
        /// <param name="eLogFileLocation"></param>
        [Obsolete("použij GetLogFfn()",false)]
        public static string GetLogFullFileName(eFileLocation eLogFileLocation)
        {
            // With TEMP C:\Temp and program App.exe this gives C:\Temp\App.exe_yy_MM_dd.log;
            // Path.GetFileName keeps the .exe part in the name.
            return GetFullFileNameWoExt(eLogFileLocation) + "_" + DateTime.Now.ToString("yy_MM_dd") + ".log";
        }

        public static string GetLogFfn(Assembly executingAssembly)
        {
            var assemblyName = Path.GetFileNameWithoutExtension(executingAssembly.Location);
            var ffn = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments),"_Logs"
                                    , assemblyName.Replace('.', '_')
                                    , $"{assemblyName}_{DateTime.Now:yyyy_MM_dd}.txt");

            string errMsg = null;
            if (!FileFolderAvailable(ffn, out errMsg))
            {
                // The message is whatever the failing directory call reported.
                throw new Exception(errMsg);
            }

            return ffn;
        }

        /// <summary>
        /// provadi KOEKSTENCI metodu GetFullFileNameWoExt(eFileLocation eLocation) 
        /// </summary>
        public static string GetFullFileNameWoExt()
        {
            return GetFullFileNameWoExt(eFileLocation.AppFolder);
        }

        public static string GetFullFileNameWoExt(eFileLocation eLocation)
        {
            string fileName = string.Empty;
            if (eLocation == eFileLocation.AppFolder)
            {
                fileName += System.Windows.Forms.Application.StartupPath;
            }
            else
            {
                // If TEMP is not set, appending null leaves an empty string, so the result becomes
                // a path relative to the current directory.
                fileName += Environment.GetEnvironmentVariable("TEMP");
            }
            // Element 0 of the command-line args is the program's own path, reduced here to its
            // file name.
            fileName = Path.Combine(fileName, Path.GetFileName(Environment.GetCommandLineArgs()[0]));

            return fileName;
        }

        public static string GetFileNameWithoutInvalidPathChars(string fileName, char charToReplaceInvalidChar = '_')
        {
            string retVal = fileName;
            // Path separators are invalid file-name characters too, so "a\b:c" becomes "a_b_c" on
            // Windows.
            foreach (char ch in Path.GetInvalidFileNameChars())
            {
                retVal = retVal.Replace(ch, charToReplaceInvalidChar);
            }
            return retVal;
        }

        /// <summary>
        /// provadi prootevreni zda v zadane ruzi (poslena last ruze je predavana jako file name) jsou vytvoreny naslednici, pokud ne tak je vytvoii
        /// </summary>
        /// <param name="fullFileName"></param>
        public static bool FileFolderAvailable(string fullFileName, out string errMsg)
        {
            bool retVal = true;
            errMsg = string.Empty;
            // The trailing backslash ensures the loop below finds a separator after the last
            // folder name and so creates that folder as well.
            string strFileFolderPath = Path.GetDirectoryName(fullFileName) + "\\";

            if (Directory.Exists(strFileFolderPath))
            {
                // Existing folder counts as success with an empty errMsg.
                return retVal;
            }

            string rootPath = Path.GetPathRoot(strFileFolderPath);

            try
            {
                int ruzLevel = -1;
                // Searching from past the root finds the end of the first folder; for
                // C:\Users\Public\ the root C:\ has length 3, the first hit is index 8 giving
                // C:\Users, then C:\Users\Public, then IndexOf returns -1 and the loop ends.
                ruzLevel = strFileFolderPath.IndexOf(@"\", rootPath.Length + 1);
                while (ruzLevel > 0)
                {
                    if (!Directory.Exists(strFileFolderPath.Substring(0, ruzLevel)))
                    {
                        Directory.CreateDirectory(strFileFolderPath.Substring(0, ruzLevel));
                    }

                    ruzLevel = strFileFolderPath.IndexOf(@"\", ruzLevel + 1);
                }
            }
            catch (Exception ex)
            {
                // Folders created before the failure stay in place.
                retVal = false;
                errMsg = ex.Message;
            }

            return retVal;
        }

        public static bool DeleteFile(string sFullFileName, ref string sErr)
        {
            bool bOK =
                 File.Exists(sFullFileName);

            if (bOK)
            {
                try
                {
                    if ((File.GetAttributes(sFullFileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // File.Delete refuses read-only files, so the attribute is cleared first;
                        // setting Normal clears the other attributes too, which does not matter
                        // since the file is deleted next.
                        File.SetAttributes(sFullFileName, FileAttributes.Normal);
                    }

                    File.Delete(sFullFileName);
                    sErr = string.Empty;
                    return true;

                }
                catch (Exception ex)
                {
                    sErr = ex.Message;
                    return false;
                }
            }
            // A missing file counts as success and sErr keeps whatever value the caller passed in.
            return true;
        }

        [Obsolete("použij System.IO.Path.GetDirectoryName()", false)]
        public static string GetPathFromFfn(string fullFileName)
        {
            return Path.GetDirectoryName(fullFileName);
        }
    }
}
