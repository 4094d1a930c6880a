/*
 * Reads tasks from the XML model that QuadriModelFolder writes and checks how TaskBuilder turns a
 * task's calculation basis into task results. It also checks how GeometryConvertionBuilder turns a
 * feature's multi geometry into points, polylines, triangle sets and multi-surfaces. Each test
 * opens its own model folder in a using, so the model variable and the connection are reset
 * afterwards. Converted geometries are indexed in the order of the elements in the Geometries
 * constant, so reordering that constant shifts every index used here.
 */
using Ixsato.Quadri.TaskConnector.DB;
using Ixsato.Quadri.TaskConnector.Extensions;
using Ixsato.Quadri.TaskConnector.Geometry;
using Ixsato.Quadri.TaskConnector.Geometry.Base;
using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Quadri.TaskConnector.GeometryExtractor;
using Xunit;

namespace Ixsato.Quadri.TaskConnector.Tests;

public class CalculationBasisTests
{
    [Fact]
    public void BasisBySelectedTaskGivesOneTaskResultPerSelectedTask()
    {
        using var quadri = new QuadriModelFolder();

        // The byTask basis selects a1 and then c, and the results are expected in that selection
        // order.
        var result = new TaskBuilder().Build(QuadriModelFolder.Find("byTask"));

        Assert.Equal(new[] { "a1", "c" }, result.Children.Select(t => t.Parent.Name));
        var wall = Assert.Single(result.Children.First().Children);
        // OBJ_NAME "Wall:1" is expected back as "Wall_1", with the category taken from
        // OBJ_TYPE_NAME.
        Assert.Equal(("Wall_1", "Wall"), (wall.Name, wall.CategoryName));
        // The two numbered-key attributes of feature 1 are expected to give the single generic
        // pair Fire = EI60.
        var generic = Assert.Single(wall.GenericProperties);
        Assert.Equal(("Fire", "EI60"), (generic.Key, generic.Value));
        // Feature 2's OBJ_NAME is a single space, so the name expected is its OBJ_GUID, g2.
        Assert.Equal("g2", Assert.Single(result.Children.Last().Children).Name);
    }

    [Fact]
    public void SelectedTaskWithoutPerTaskResultIsReadAsOneTask()
    {
        using var quadri = new QuadriModelFolder();
        var task = QuadriModelFolder.Find("oneTask");

        // bySelectedTask="false" makes the basis read as one task, even though it selects a task.
        Assert.Equal(CalculationBasisType.OneTask, task.GetCalculationBasisType());
        var only = Assert.Single(new TaskBuilder().Build(task).Children);
        Assert.Equal("a1", only.Parent.Name);
        Assert.Equal("Wall_1", Assert.Single(only.Children).Name);
    }

    [Fact]
    public void BasisWithoutTasksOrWithoutFeatures()
    {
        using var quadri = new QuadriModelFolder();

        // The geometry task's basis holds a feature directly and selects no task, so its single
        // result has a null Parent.
        Assert.Null(Assert.Single(new TaskBuilder().Build(QuadriModelFolder.Find("geometry")).Children).Parent);
        Assert.Equal(CalculationBasisType.Invalid, QuadriModelFolder.Find("empty").GetCalculationBasisType());
        // The empty task has no basis at all: its type is Invalid and Build returns null rather
        // than an empty result.
        Assert.Null(new TaskBuilder().Build(QuadriModelFolder.Find("empty")));
    }

    [Fact]
    public void AFeatureWhoseGeometryIsNoMultiGeometryGivesThatGeometry()
    {
        var point = new Cyvovo.Novapoint.Service.Geometry.NDAPI_Point(1, 2, 3);

        // A plain geometry, with no multi around it, comes back as the very same instance.
        Assert.Same(point, Assert.Single(new Novapoint.Service.TaskConnector.Feature { Geometry = point }.GetGeometries()));
    }

    /// <summary>
    /// The model must hold exactly one task result with one feature, or Single throws. The default
    /// level of detail, .01, is the fine one.
    /// </summary>
    private static List<IxsatoGeometryBase> Convert(string taskName, double lod = .01)
    {
        var result = new GeometryConvertionBuilder().Build(new TaskBuilder().Build(QuadriModelFolder.Find(taskName)), lod).Single();
        return result.Geometries.Values.Single().Select(g => g.Geometry).ToList();
    }

    [Fact]
    public void PointAndPolylineConversion()
    {
        using var quadri = new QuadriModelFolder();
        var converted = Convert("geometry");

        var point = Assert.IsType<IxsatoPoint>(converted[0]);
        // The point's z is 3, but undefinedZ="true" gives HasZ false.
        Assert.Equal((1d, 2d, false), (point.X, point.Y, point.HasZ));
        var polyline = Assert.IsType<IxsatoPolyline>(converted[1]);
        Assert.Equal(new[] { 0d, 1d, 1d }, polyline.Select(p => p.X));
        Assert.True(polyline[2].HasZ && polyline[2].Z == 1 && !polyline.IsClosed);
        // The designCurve is converted through its inner polyline, whose second vertex has x = 5.
        Assert.Equal(5, Assert.IsType<IxsatoPolyline>(converted[2])[1].X);
    }

    [Fact]
    public void GridConversionSkipsCellsWithAnUndefinedCorner()
    {
        using var quadri = new QuadriModelFolder();

        // The 3×3 grid nodes with size 1 form 2×2 cells of two triangles each, 8 in all. Only the
        // cell at (0,0) touches the first node, whose corner is expected to be absent, leaving 3
        // cells, or 6 triangles. Values run row by row in y, so node (2,1) has z 3 and node (2,2)
        // has z 7.
        var grid = Assert.IsType<IxsatoTriangleSet>(Convert("geometry")[3]);

        Assert.Equal(6, grid.Count);
        var corners = grid.SelectMany(t => t).ToList();
        Assert.DoesNotContain(corners, p => p.X == 0 && p.Y == 0);
        Assert.Contains(corners, p => p.X == 2 && p.Y == 1 && p.Z == 3);
        Assert.Contains(corners, p => p.X == 2 && p.Y == 2 && p.Z == 7);
    }

    [Fact]
    public void TinAndTriangulatedSurfaceConversion()
    {
        using var quadri = new QuadriModelFolder();
        var converted = Convert("geometry");

        var tin = Assert.IsType<IxsatoTriangleSet>(converted[4]);
        Assert.Equal(2, tin.Count);
        // Indexes "0 1 2 2 3 0" give two triangles. The second one starts at vertex 2, which is
        // (1,1,2).
        Assert.Equal((1d, 1d, 2d), (tin[1].Point1.X, tin[1].Point1.Y, tin[1].Point1.Z));
        Assert.Equal(2, Assert.IsType<IxsatoTriangleSet>(converted[5]).Count);
        var solid = Assert.IsType<IxsatoMultiSurface>(converted[6]);
        // The bounded solid gives one surface for the unit circle (30 triangles at .01) and one
        // for its one-triangle tin.
        Assert.Equal(new[] { 30, 1 }, solid.Select(s => s.Count));
        // The bare circle, the last geometry, converts to null.
        Assert.Null(converted[8]);
    }

    [Fact]
    public void ExtrusionIsTessellatedFinerAtALowerLevelOfDetail()
    {
        using var quadri = new QuadriModelFolder();

        var fine = Assert.IsType<IxsatoTriangleSet>(Convert("geometry", .01)[7]);
        var coarse = Assert.IsType<IxsatoTriangleSet>(Convert("geometry", .5)[7]);

        Assert.True(fine.Count > coarse.Count && coarse.Count >= 12);
        // Every vertex, cap vertices included, lies on the unit circle to six decimals.
        Assert.All(coarse.SelectMany(t => t), p => Assert.Equal(1, Math.Sqrt(p.X * p.X + p.Y * p.Y), 6));
        // The extrusion over a triangular polyline is expected to be rejected.
        Assert.Throws<InvalidOperationException>(() => Convert("badExtrusion"));
    }
}
