/*
 * Creates a temporary folder holding a model.xml with a fixed task tree and points
 * QUADRI_MODEL_DIR at it. It drops any open task connection, so the next TaskConnectionManager
 * call reads this model. Tests create one in a using. Dispose disconnects again, clears the
 * variable and deletes the folder, in that order. The variable is process-wide, so while two
 * instances are alive, both use whichever folder was set last.
 */
using System.Xml.Linq;
using Cyvovo.Novapoint.NDAPI;
using Novapoint.Service.TaskConnector;
using Task = Novapoint.Service.TaskConnector.Task;

namespace Ixsato.Quadri.TaskConnector.Tests;

/// <summary>A Quadri model folder (QUADRI_MODEL_DIR) for the Novapoint stand-in, holding <see cref="Model"/>.</summary>
internal sealed class QuadriModelFolder : IDisposable
{
    /// <summary>
    /// Nine geometries, indexed 0 to 8 by CalculationBasisTests in this order; the first-level
    /// elements must stay in this sequence.
    /// </summary>
    private const string Geometries = """
        <point x="1" y="2" z="3" undefinedZ="true"/>
        <polyline><v x="0" y="0" z="0"/><v x="1" y="0" z="0"/><v x="1" y="1" z="1"/></polyline>
        <designCurve><polyline><v x="0" y="0" z="0"/><v x="5" y="0" z="0"/></polyline></designCurve>
        <grid x="0" y="0" z="0" rows="3" columns="3" size="1" values="-999999 0 0  0 5 3  0 0 7"/>
        <tin indexes="0 1 2 2 3 0"><v x="0" y="0" z="0"/><v x="1" y="0" z="0"/><v x="1" y="1" z="2"/><v x="0" y="1" z="0"/></tin>
        <boundedSurface><polyline><v x="0" y="0" z="0"/><v x="2" y="0" z="0"/><v x="2" y="2" z="0"/><v x="0" y="2" z="0"/></polyline></boundedSurface>
        <boundedSolid><boundedSurface><circle x="0" y="0" z="0" radius="1"/></boundedSurface><tin indexes="0 1 2"><v x="0" y="0" z="0"/><v x="1" y="0" z="0"/><v x="0" y="1" z="0"/></tin></boundedSolid>
        <extrusion dx="0" dy="0" dz="2"><boundedSurface><circle x="0" y="0" z="0" radius="1"/></boundedSurface></extrusion>
        <circle x="0" y="0" z="0" radius="1"/>
        """;

    /// <summary>
    /// Only a1 and c carry Revit=Export, so a property filter keeps A (through a1) and c. The
    /// category has eight first-level tasks: A, B, c, byTask, oneTask, geometry, badExtrusion and
    /// empty.
    /// </summary>
    public const string Model = $"""
        <quadri version="2.1">
          <category name="TASKCATEGORY_GENERAL_DESIGN">
            <task id="A" name="A">
              <task id="a2" name="a2"/>
              <task id="a1" name="a1"><property key="Revit" value="Export"/>
                <feature id="1"><attribute key="OBJ_NAME" value="Wall:1"/><attribute key="OBJ_TYPE_NAME" value="Wall"/>
                  <attribute key="1900005|1900006|1900003" value="Fire"/><attribute key="1900005|1900006|1900004" value="EI60"/><multi><point x="0" y="0" z="0"/></multi></feature>
              </task>
            </task>
            <task id="B" name="B"><task id="b1" name="b1"/></task>
            <task id="c" name="c"><property key="Revit" value="Export"/>
              <feature id="2"><attribute key="OBJ_NAME" value=" "/><attribute key="OBJ_GUID" value="g2"/><multi/></feature>
            </task>
            <task id="byTask" name="byTask"><basis><select task="a1"/><select task="c"/></basis></task>
            <task id="oneTask" name="oneTask"><basis bySelectedTask="false"><select task="a1"/></basis></task>
            <task id="geometry" name="geometry"><basis><feature id="3"><multi>{Geometries}</multi></feature></basis></task>
            <task id="badExtrusion" name="badExtrusion"><basis><feature id="4"><multi>
              <extrusion dx="0" dy="0" dz="1"><boundedSurface><polyline><v x="0" y="0" z="0"/><v x="1" y="0" z="0"/><v x="0" y="1" z="0"/></polyline></boundedSurface></extrusion>
            </multi></feature></basis></task>
            <task id="empty" name="empty"/>
          </category>
        </quadri>
        """;

    public QuadriModelFolder()
    {
        Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quadri-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path);
        File.WriteAllText(ModelFile, Model);
        // Disconnecting before setting the variable stops a connection opened on an earlier folder
        // from carrying over into this model.
        TaskConnectionManager.Disconnect();
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", Path);
    }

    public string Path { get; }
    public string ModelFile => System.IO.Path.Combine(Path, "model.xml");
    /// <summary>
    /// The file is reloaded on every access, so it shows what the code under test has saved since.
    /// </summary>
    public XElement Saved => XDocument.Load(ModelFile).Root!;

    /// <summary>
    /// Searches the whole general-design tree. Single throws if the name is missing or occurs more
    /// than once.
    /// </summary>
    public static Task Find(string name) => Flatten(TaskConnectionManager.GetTasks(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN, false)).Single(t => t.Name == name);

    /// <summary>
    /// Pre-order, so each task comes before its descendants.
    /// </summary>
    private static IEnumerable<Task> Flatten(Task task) => new[] { task }.Concat(task.ChildTasks.SelectMany(Flatten));

    public void Dispose()
    {
        TaskConnectionManager.Disconnect();
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", null);
        // The folder is deleted last, after the connection and variable no longer point to it.
        Directory.Delete(Path, true);
    }
}
