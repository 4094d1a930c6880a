/*
 * Exercises the connector's helpers against a model folder: connecting to Quadri, building a task
 * tree filtered by task properties, registering template folders in the model, and writing
 * features through sessions and batches. Tests that need an unreachable model point
 * QUADRI_MODEL_DIR at a folder that does not exist, or leave it cleared after disposing the model
 * folder.
 */
using Cyvovo.Novapoint.NDAPI;
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Exceptions;
using Ixsato.Quadri.TaskConnector.Helpers;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Novapoint.Service.TaskConnector;
using Xunit;

namespace Ixsato.Quadri.TaskConnector.Tests;

public class TaskConnectorTests
{
    [Fact]
    public void ConnectionCheckSucceedsOnlyWhileAQuadriModelIsReachable()
    {
        using (new QuadriModelFolder())
            Assert.True(QuadriConnectionHelper.TryConnectToQuadri());

        // After the using, the variable is cleared; it is then set to a folder that is never
        // created.
        Environment.SetEnvironmentVariable("QUADRI_MODEL_DIR", Path.Combine(Path.GetTempPath(), "no-quadri-here"));
        Assert.False(QuadriConnectionHelper.TryConnectToQuadri());
        var error = Assert.Throws<CantConnectToQuadriException>(QuadriConnectionHelper.ConnectToQuadri);
        Assert.StartsWith("Can't connect to Novapoint", error.Message);
    }

    [Fact]
    public void TaskTreeKeepsOnlyBranchesLeadingToTasksWithTheProperties()
    {
        using var quadri = new QuadriModelFolder();

        var root = TaskWrapper.CreateFromTaskCategoryAndProperties(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN,
            new[] { new PropertyBase("Revit", "Export") });

        // Branches with no task carrying Revit=Export, B and a2, are dropped, while A stays
        // because of its child a1.
        Assert.Equal(new[] { "A", "c" }, root.ChildTaskWrapper.Select(w => w.Parent.Name));
        Assert.Equal("a1", Assert.Single(root.ChildTaskWrapper.First().ChildTaskWrapper).Parent.Name);
        // Without a property filter, all eight first-level tasks of the model are kept.
        Assert.Equal(8, TaskWrapper.CreateFromTaskCategory(DCM_NDAPI.TaskCategories.TASKCATEGORY_GENERAL_DESIGN).ChildTaskWrapper.Count);
    }

    [Fact]
    public void TemplateRegistrationRecordsTheFolderUnderItsName()
    {
        using var quadri = new QuadriModelFolder();
        var template = Directory.CreateDirectory(Path.Combine(quadri.Path, "RevitTemplate"));

        QuadriTemplateHelper.RegisterConnectorTemplate(template.FullName);

        var saved = Assert.Single(quadri.Saved.Elements("template"));
        // The template is recorded under its folder's name, with the full path beside it.
        Assert.Equal("RevitTemplate", (string)saved.Attribute("name"));
        Assert.Equal(template.FullName, (string)saved.Attribute("path"));
    }

    [Fact]
    public void TemplateRegistrationFailsForAMissingFolderOrWithoutQuadri()
    {
        using (var quadri = new QuadriModelFolder())
        {
            Assert.False(QuadriTemplateHelper.TryRegisterConnectorTemplate(Path.Combine(quadri.Path, "missing")));
            Assert.Empty(quadri.Saved.Elements("template"));
        }
        // Even an existing folder fails once the model folder is disposed and the variable
        // cleared.
        Assert.False(QuadriTemplateHelper.TryRegisterConnectorTemplate(Path.GetTempPath()));
    }

    [Fact]
    public void SessionAsBatchWritesCreatedFeaturesWhenItEnds()
    {
        using var quadri = new QuadriModelFolder();
        var task = QuadriModelFolder.Find("empty");
        var feature = new Feature { Attributes = { new("OBJ_NAME", "New") } };

        // With batch: true, created features are held back and written to model.xml only when the
        // session is disposed.
        var session = new QuadriSession(task, batch: true);
        session.Start();
        task.CreateFeature(session, feature);
        Assert.DoesNotContain("New", File.ReadAllText(quadri.ModelFile));
        session.Dispose();

        Assert.Contains("New", File.ReadAllText(quadri.ModelFile));
        // A disposed session can no longer create features.
        Assert.Throws<Novapoint.Service.TaskConnector.Exception>(() => task.CreateFeature(session, feature));
    }

    [Fact]
    public void BatchRunsOnceAndOnlyInItsOwnMode()
    {
        using var quadri = new QuadriModelFolder();

        var manual = new QuadriBatch();
        // A batch created without auto-start must be started before EndBatch; a second StartBatch
        // is also rejected.
        Assert.Throws<InvalidOperationException>(manual.EndBatch);
        manual.StartBatch();
        Assert.Throws<InvalidOperationException>(manual.StartBatch);
        manual.Dispose();
        Assert.True(manual.HasEnded);
        // Dispose ends the batch once; a second Dispose throws.
        Assert.Throws<ObjectDisposedException>(manual.Dispose);

        // A batch created with true is already started, so StartBatch throws.
        var auto = new QuadriBatch(true);
        Assert.Throws<InvalidOperationException>(auto.StartBatch);
        auto.Dispose();
        // Disposing the auto batch ended its transaction, so no transaction is left to end.
        Assert.Throws<Novapoint.Service.TaskConnector.Exception>(TaskConnectionManager.EndTransaction);
    }
}
