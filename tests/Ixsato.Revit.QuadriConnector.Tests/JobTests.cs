/*
 * Runs the Quadri export and import jobs against the sample model and a temporary Quadri model
 * folder seeded with the Model XML. An export test builds an ExportStateStep from a new
 * configuration, a target task and the first 3D view. It then runs the chain from
 * QuadriExportStepGenerator and reads the task's features back from the folder. Import follows the
 * same path with ImportStateStep, producing DirectShapes. Every step shares the one state object:
 * a failing step records IsFaulted and Exception there, later steps must leave the task unchanged,
 * and IsConnected must end false.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.QuadriConnector.Core;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.Exceptions;
using Ixsato.Revit.QuadriConnector.Core.Export;
using Ixsato.Revit.QuadriConnector.Core.Import;
using Ixsato.Revit.QuadriConnector.Core.Services;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.ImportWindow;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.TaskFilterControl;
using Novapoint.Service.TaskConnector;
using Xunit;

namespace Ixsato.Revit.QuadriConnector.Tests;

/// <summary>
/// The export and import jobs, through their steps as the step generators chain them.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// Target starts with a single feature named Old, which the failure test expects to find
    /// untouched. Terrain's basis holds one feature of each geometry kind: a two-triangle TIN over
    /// four vertices, a three-point polyline and a circle extruded 2 upward. Each is expected to
    /// become one DirectShape named after its OBJ_NAME.
    /// </summary>
    private const string Model = """
        <quadri version="2.1">
          <category name="TASKCATEGORY_GENERAL_DESIGN">
            <task id="target" name="Target">
              <feature id="99"><attribute key="OBJ_NAME" value="Old"/><multi/></feature>
            </task>
            <task id="terrain" name="Terrain">
              <basis bySelectedTask="false">
                <feature id="7"><attribute key="OBJ_NAME" value="Ground"/><multi><tin indexes="0 1 2 2 3 0"><v x="0" y="0" z="0"/><v x="10" y="0" z="0"/><v x="10" y="10" z="1"/><v x="0" y="10" z="0"/></tin></multi></feature>
                <feature id="8"><attribute key="OBJ_NAME" value="Axis"/><multi><polyline><v x="0" y="0" z="0"/><v x="5" y="0" z="0"/><v x="5" y="5" z="0"/></polyline></multi></feature>
                <feature id="9"><attribute key="OBJ_NAME" value="Pile"/><multi><extrusion dx="0" dy="0" dz="2"><boundedSurface><circle x="2" y="2" z="0" radius="0.5"/></boundedSurface></extrusion></multi></feature>
              </basis>
            </task>
          </category>
        </quadri>
        """;

    private readonly SampleModel _model = new();
    /// <summary>
    /// Each test gets a new instance, so every test starts from this XML.
    /// </summary>
    private readonly QuadriModelFolder _quadri = new(Model);
    private Document _document => _model.Document;

    public void Dispose()
    {
        // The Quadri folder is disposed before the model folder.
        _quadri.Dispose();
        _model.Dispose();
    }

    private ExportStateStep _exportState(Novapoint.Service.TaskConnector.Task task, bool onlyWalls = true)
    {
        var configuration = (ModelsConfigurationDataFile)_document.ModelsConfigurationService()
            .GetDefaultModelsConfigurationDataFactory(_document).CreateModelsConfigurationData(_document, "Walls");
        // Without this entry the configuration exports every category; with it, only the category
        // id the other tests use for walls.
        if (onlyWalls)
            configuration.ModelsConfiguration.Add(new ModelConfiguration
        {
            DocumentGuid = configuration.MainDocumentGuid,
            Categories = { new SerializableCategoryLod { Id = -2000011, LodValue = 1 } }
        });
        // The export collects its elements through this view's id.
        var view = new FilteredElementCollector(_document).OfClass(typeof(View3D)).First();
        return new ExportStateStep(null, configuration, task, new[] { view.Id });
    }

    [Fact]
    public void TheConfiguredElementsAreExportedIntoTheTask()
    {
        // A configuration just added exports every category, as its element filter page shows them ticked; once its
        // model configuration holds the walls, only the walls.
        foreach (var (onlyWalls, expected) in new[] { (false, new[] { "Floor 1", "Wall 1", "Wall 2" }), (true, new[] { "Wall 1", "Wall 2" }) })
        {
            var state = _exportState(QuadriModelFolder.Find("Target"), onlyWalls);

            QuadriExportStepGenerator.Generate().RunStepAsync(state).Wait();

            Assert.False(state.IsFaulted, state.Exception?.ToString());
            // The job leaves the connection closed once it finishes.
            Assert.False(state.IsConnected);
            var features = QuadriModelFolder.Find("Target").Features;
            // Sorting the names keeps the assertion independent of export order.
            Assert.Equal(expected, features.Select(f => f.Attributes.Single(a => a.Key == "OBJ_NAME").Value).OrderBy(n => n));
            // Each feature carries a multi-geometry with at least one piece, so no element was
            // exported without geometry.
            Assert.All(features, f => Assert.NotEmpty(((Cyvovo.Novapoint.Service.Geometry.NDAPI_MultiGeometry)f.Geometry).Geometries));
        }
    }

    [Fact]
    public void AFamilyInstanceIsExportedWithItsSymbolsGeometry()
    {
        var wall = new FilteredElementCollector(_document).WhereElementIsNotElementType().ToElements().Single(e => e.Name == "Wall 1");
        // The door shares the wall's category, so the walls-only configuration picks it up; its
        // only geometry is an instance of the wall's geometry shifted 20 along Y.
        var door = new Element { Name = "Door 1", Category = wall.Category };
        door.Geometry.Add(new GeometryInstance(new GeometryElement(wall.Geometry), Transform.CreateTranslation(new XYZ(0, 20, 0))));
        _document.AddElement(door);
        var state = _exportState(QuadriModelFolder.Find("Target"));

        QuadriExportStepGenerator.Generate().RunStepAsync(state).Wait();

        Assert.False(state.IsFaulted, state.Exception?.ToString());
        var feature = QuadriModelFolder.Find("Target").Features.Single(f => f.Attributes.Single(a => a.Key == "OBJ_NAME").Value == "Door 1");
        // Non-empty geometry shows the exporter resolved the instance into its symbol's geometry.
        Assert.NotEmpty(((Cyvovo.Novapoint.Service.Geometry.NDAPI_MultiGeometry)feature.Geometry).Geometries);
    }

    [Fact]
    public void TheHostAndALinkedDocumentAreExportedEachWithItsOwnElements()
    {
        var path = Path.Combine(_model.Folder, "link.rvtx");
        // The linked file is the sample model with a "Link " prefix on every element name, so
        // features from the two documents can be told apart.
        File.WriteAllText(path, File.ReadAllText(_document.PathName).Replace("<Element name=\"", "<Element name=\"Link "));
        // The link type carries the opened linked document, and the instance placed from that type
        // is what the export follows.
        var type = _document.AddElement(new RevitLinkType { LinkPath = path, LinkedDocument = _document.Application.OpenDocumentFile(path) });
        _document.AddElement(new RevitLinkInstance { TypeId = type.Id });
        var state = _exportState(QuadriModelFolder.Find("Target"));

        QuadriExportStepGenerator.Generate().RunStepAsync(state).Wait();

        Assert.False(state.IsFaulted, state.Exception?.ToString());
        // The OBJ_NAME values of each feature are joined, so a feature carrying two names would
        // not match any expected entry.
        Assert.Equal(new[] { "Link Wall 1", "Link Wall 2", "Wall 1", "Wall 2" },
            QuadriModelFolder.Find("Target").Features.Select(f => string.Join("|", f.Attributes.Where(a => a.Key == "OBJ_NAME").Select(a => a.Value))).OrderBy(n => n));
    }

    [Fact]
    public void TheFeaturesOfATaskAreImportedAsDirectShapes()
    {
        // The task as the import window's task filter lists it, at the level of detail the window passes.
        var context = new ImportContext(_document);
        // Result blocks until the task listing is ready.
        var terrain = context.GetTasks().Result.Single(t => t.Header == "Terrain");
        // The import is given the parent of the listed Terrain task, along with the window's LOD
        // value.
        var state = new ImportStateStep(null, _document, new[] { terrain.Task.Parent }, context.LodValue);

        QuadriImportStepGenerator.Generate().RunStepAsync(state).Wait();

        Assert.False(state.IsFaulted, state.Exception?.ToString());
        Assert.False(state.IsConnected);
        var shapes = new FilteredElementCollector(_document).OfClass(typeof(DirectShape)).Cast<DirectShape>().ToList();
        // Three features in the basis give three shapes, each named after its OBJ_NAME.
        Assert.Equal(new[] { "Axis", "Ground", "Pile" }, shapes.Select(s => s.Name).OrderBy(n => n));
    }

    [Fact]
    public void WithoutQuadriBothJobsStopAtTheConnectionAndReportIt()
    {
        var task = QuadriModelFolder.Find("Target");
        // Disconnecting and pointing QUADRI_MODEL_DIR at a folder that does not exist make both
        // connection steps fail.
        TaskConnectionManager.Disconnect();
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", Path.Combine(_model.Folder, "no-quadri"));
        var exportState = _exportState(task);
        var importState = new ImportStateStep(null, _document, new[] { task }, 1);

        // The connection steps run on their own, outside the generated chains.
        new ConnectQuadriStep().Execute(exportState, new Ixsato.Core.Progress.Progression(), default);
        new ConnectNovapointStep().Execute(importState, new Ixsato.Core.Progress.Progression(), default);

        Assert.True(exportState.IsFaulted);
        // The import's connection step reports its failure as an AbortException.
        Assert.IsType<AbortException>(importState.Exception);
        Assert.False(exportState.IsConnected || importState.IsConnected);
    }

    [Fact]
    public void AFailedExportStepStopsTheLaterOnesBeforeTheTaskChanges()
    {
        // A null task makes the chain fail before the task could be written.
        var state = _exportState(null);

        new ConnectQuadriStep().Execute(state, new Ixsato.Core.Progress.Progression(), default);
        // The steps are called in chain order on one state, so each later step sees the failure
        // already recorded.
        new InitializeQuadriStep("Initialize").Execute(state, new Ixsato.Core.Progress.Progression(), default);
        new Core.Export.GenerateGeometryFeatureStep("Geometry").Execute(state, new Ixsato.Core.Progress.CompositeProgression(), default);
        new FinalizeQuadriStep().Execute(state, new Ixsato.Core.Progress.CompositeProgression(), default);

        Assert.True(state.IsFaulted);
        // The state holds an InvalidOperationException as the recorded failure.
        Assert.IsType<InvalidOperationException>(state.Exception);
        // Target still holds only Old, so no step changed the task after the failure.
        Assert.Equal(new[] { "Old" }, QuadriModelFolder.Find("Target").Features.Select(f => f.Attributes.Single(a => a.Key == "OBJ_NAME").Value));
    }
}
