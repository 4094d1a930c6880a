// Stand-in for the Quadri task connector's entry point (Novapoint.Service.TaskConnector.TaskConnectionManager), written
// from its callers in 014 and 027. Instead of a running Quadri it serves the model kept in the folder named by the
// environment variable QUADRI_MODEL_DIR (see QuadriModel); without that folder Quadri counts as not running.
using System;
using System.Linq;
using Cyvovo.Novapoint.NDAPI;

namespace Novapoint.Service.TaskConnector
{
    public static class TaskConnectionManager
    {
        /// <summary>Returns 0 with the Quadri and connector versions; throws when no Quadri model is reachable.</summary>
        public static int VersionNumber(out Version quadriVersion, out Version taskConnectorVersion)
        {
            var model = QuadriModel.Connect();
            quadriVersion = model.Version;
            taskConnectorVersion = model.Version;
            return 0;
        }

        /// <summary>Opens a (nested) transaction; changes are written to the model folder when the outermost ends.</summary>
        public static void StartTransaction() => QuadriModel.Connect().TransactionDepth++;

        public static void EndTransaction()
        {
            var model = QuadriModel.Connect();
            if (model.TransactionDepth == 0)
                throw new Exception("No transaction is started.");
            model.TransactionDepth--;
            model.Changed();
        }

        /// <summary>Closes the connection: sessions end, and changes of a transaction still open are dropped.</summary>
        public static void Disconnect() => QuadriModel.Disconnect();

        /// <summary>
        /// The root of the category's task tree: a task named after the category whose children are the category's
        /// tasks. With onlyReserved, only reserved tasks and the tasks leading to them are kept.
        /// </summary>
        public static Task GetTasks(DCM_NDAPI.TaskCategories category, bool onlyReserved)
        {
            var model = QuadriModel.Connect();
            var root = model.CategoryRoot(category.ToString());
            return onlyReserved ? Reserved(root) ?? new Task(root.Data(), Enumerable.Empty<Task>()) : root;
        }

        private static Task Reserved(Task task)
        {
            var children = task.ChildTasks.Select(Reserved).Where(t => t != null).ToList();
            return task.IsReserved || children.Count > 0 ? new Task(task.Data(), children) : null;
        }

        /// <summary>Registers (or replaces) a general design task template by name, pointing at its folder.</summary>
        public static void RegisterGeneralDesignTaskTemplate(string group, string name, string path)
        {
            if (string.IsNullOrEmpty(name) || !System.IO.Directory.Exists(path))
                throw new Exception("Invalid template '" + name + "' at '" + path + "'.");
            var model = QuadriModel.Connect();
            model.Templates.RemoveAll(t => t.Name == name);
            model.Templates.Add(new QuadriModel.TemplateData { Group = group, Name = name, Path = path });
            model.Changed();
        }
    }
}
