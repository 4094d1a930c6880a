/*
 * Supplies paths to small command scripts kept in a fixed folder under the user's temp directory.
 * Each script property rewrites its file on every read, and ScriptPath creates the folder when it
 * is missing, so callers get a fresh file.
 */
using System.IO;

namespace Ixsato.AutoCadPublisher.Pdf.TrueViewCoreConsole
{
    internal class ScriptsProvider
    {

        public static string GetLayoutsScript
        {
            get
            {
                var path = Path.Combine(ScriptPath, "GetLayouts.scr");
                // The \r\n breaks put the command and each answer on separate lines of the script.
                File.WriteAllText(path, "_PLOT\r\n_Y\r\n?\r\n");
                return path;
            }
        }

        public static string ScriptPath
        {
            get
            {
                // The folder is created on the first read and reused afterwards.
                string scriptFolder = Path.Combine(Path.GetTempPath(), "ValrizoP4V", "Scripts");
                if (!Directory.Exists(scriptFolder))
                {
                    Directory.CreateDirectory(scriptFolder);
                }

                return scriptFolder;
            }
        }

        public static string PublishScript
        {
            get
            {
                string path = Path.Combine(ScriptPath, "PUBLISH.scr");
                File.WriteAllText(path, "_-PUBLISH\r\n");
                return path;
            }
        }
    }
}
