/*
 * Stores, reads and deletes per-user string settings under HKEY_CURRENT_USER, at RegistryRootPath
 * followed by the calling assembly's simple name and a section name. An empty or null section
 * becomes "Common". Each method resolves the calling assembly itself, so settings written by one
 * assembly are kept apart from those of another. The delete methods swallow every exception, so
 * removing something that does not exist does nothing.
 */
using System.Reflection;
using Microsoft.Win32;

namespace EVBERA.MfgCommon
{
    public class Registry
    {
        /// <summary>
        /// Ends with a backslash so the assembly name can be appended directly.
        /// </summary>
        public const string RegistryRootPath = @"Software\IxsatoSystems\";

        public static void SetUserSetting(string sOptionalSectionName, string sKeyName, string sValue)
        {
            if (string.IsNullOrEmpty(sOptionalSectionName))
                sOptionalSectionName="Common";

            // A call from assembly "Tool" with a null section and key "Port" writes the value Port
            // under Software\...\Tool\Common.
            string Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
            // CreateSubKey opens the key or creates any missing levels, so the first write needs
            // no setup.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Path).SetValue(sKeyName, sValue);
        }

        public static void DeleteUserSetting(string sOptionalSectionName, string sKeyName)
        {
            if (string.IsNullOrEmpty(sOptionalSectionName))
                sOptionalSectionName="Common";

            string Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
            // Uses CreateSubKey instead of OpenSubKey, so a missing section key is created even
            // though only a deletion follows.
            RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(Path);
            try
            {
                // DeleteValue throws when the value does not exist; the empty catch turns that
                // into a no-op.
                Key.DeleteValue(sKeyName);
            }
            catch {} 
        }

        public static void DeleteTree(string sOptionalSectionName)
        {
            if (string.IsNullOrEmpty(sOptionalSectionName))
                sOptionalSectionName="Common";

            string Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
            try
            {
                // Removes the section and all its subkeys; a missing key or any other failure is
                // swallowed.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(Path);
            }
            catch {} 
        }

        public static string GetUserSetting(string sOptionalSectionName, string sKeyName, string sDefaultValue)
        {
            if (string.IsNullOrEmpty(sOptionalSectionName))
                sOptionalSectionName="Common";

            string Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
            // OpenSubKey returns null when the path does not exist, which the null checks below
            // handle.
            RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Path);
            if (Key == null)
            {
                // Not found, so try the next root
                Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
                Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Path);
                if (Key == null)
                {
                    // Still not found, so try the last root
                    Path = RegistryRootPath + Assembly.GetCallingAssembly().GetName().Name + @"\" + sOptionalSectionName;
                    Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Path);
                    if (Key == null) 
                        return sDefaultValue; // Nothing registered! Return the requested default
                }
            }
            // GetValue returns sDefaultValue when the name is missing, and ToString turns a stored
            // number such as DWORD 5 into "5".
            return Key.GetValue(sKeyName, sDefaultValue).ToString();
        }
    }
}
