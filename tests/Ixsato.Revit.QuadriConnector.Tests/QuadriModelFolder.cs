/*
 * Writes the given model XML to model.xml in a new temporary folder, points QUADRI_MODEL_DIR at it
 * and disconnects, so the next task connection reads that model. Dispose disconnects, clears the
 * variable and deletes the folder. Find looks a task up by name anywhere in the general-design
 * tree and throws unless exactly one task matches.
 */
using Cyvovo.Novapoint.NDAPI;
using Novapoint.Service.TaskConnector;
using Task = Novapoint.Service.TaskConnector.Task;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>A Quadri model folder (QUADRI_MODEL_DIR) for the Novapoint stand-in.</summary>
internal sealed class QuadriModelFolder : IDisposable
{
    public QuadriModelFolder(string model)
    {
        Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quadri-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path);
        File.WriteAllText(System.IO.Path.Combine(Path, "model.xml"), model);
        // Disconnecting before the variable changes keeps an earlier connection from reading
        // another model.
        TaskConnectionManager.Disconnect();
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", Path);
    }

    public string Path { get; }

    public static Task Find(string name) => Flatten(TaskConnectionManager.GetTasks(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN, false)).Single(t => t.Name == name);

    private static IEnumerable<Task> Flatten(Task task) => new[] { task }.Concat(task.ChildTasks.SelectMany(Flatten));

    public void Dispose()
    {
        TaskConnectionManager.Disconnect();
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", null);
        Directory.Delete(Path, true);
    }
}
