/*
 * Checks geometry extension methods against results that can be worked out by hand: line and plane
 * intersections, point-in-loop tests and corner counts. It also covers cutting loops into pieces,
 * bounding box overlap, merging boxes into a turned frame and moving element geometry. Square,
 * shared by several tests, builds a closed loop in the XY plane starting at the origin; the other
 * tests build their inputs inline.
 */
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Xunit;

namespace Ixsato.Revit.Tests;

public class GeometryTests
{
    /// <summary>
    /// The four lines run (0,0) to (size,0) to (size,size) to (0,size) and back, so size 2 gives a
    /// 2 by 2 loop.
    /// </summary>
    private static CurveLoop Square(double size) => CurveLoop.Create(new List<Curve>
    {
        Line.CreateBound(XYZ.Zero, new XYZ(size, 0, 0)), Line.CreateBound(new XYZ(size, 0, 0), new XYZ(size, size, 0)),
        Line.CreateBound(new XYZ(size, size, 0), new XYZ(0, size, 0)), Line.CreateBound(new XYZ(0, size, 0), XYZ.Zero),
    });

    [Fact]
    public void LinesPlanesAndLoopsMeetWhereGeometrySaysTheyDo()
    {
        // A segment on the Y axis and one on the X axis cross at the origin.
        var cross = Line.CreateBound(new XYZ(0, -1, 0), new XYZ(0, 1, 0)).IntersectPoint(Line.CreateBound(new XYZ(-1, 0, 0), new XYZ(1, 0, 0)));
        Assert.True(cross.IsEqualTo(XYZ.Zero));

        var floor = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero);
        // The planes z = 0 and x = 2 meet in a line along Y.
        Assert.Equal(PlaneIntersectionResultType.Line, floor.Intersect(Plane.CreateByNormalAndOrigin(XYZ.BasisX, new XYZ(2, 0, 0)), out var planes));
        Assert.True(planes.IntersectionLine.Direction.IsParallel(XYZ.BasisY));
        // A segment lying in the plane is reported with the enum's Coincicent member rather than
        // as a point.
        Assert.Equal(PlaneIntersectionResultType.Coincicent, floor.Intersect(Line.CreateBound(XYZ.Zero, XYZ.BasisX), out _));
        // A vertical segment from z = -1 to z = 1 at (1,1) crosses z = 0 at (1,1,0).
        Assert.Equal(PlaneIntersectionResultType.Point, floor.Intersect(Line.CreateBound(new XYZ(1, 1, -1), new XYZ(1, 1, 1)), out var point));
        Assert.True(point.IntersectionPoint.IsEqualTo(new XYZ(1, 1, 0)));

        var square = Square(2);
        Assert.True(square.IsInside(new XYZ(1, 1, 0)));
        Assert.False(square.IsInside(new XYZ(3, 1, 0)));
        Assert.Equal(4, square.NumberOfCorner());

        // Aligning the X vector to Y turns the frame a quarter turn about Z, and the inverse turns
        // it back.
        var turned = Transform.Identity.Align_XVec(XYZ.BasisY);
        Assert.True(turned.OfVector(XYZ.BasisX).IsEqualTo(XYZ.BasisY));
        Assert.True(turned.Inverse.OfVector(XYZ.BasisY).IsEqualTo(XYZ.BasisX));
    }

    [Fact]
    public void CountCurveBetweenCountsOneCurveWhenStartIsEnd()
    {
        // Start and end are both included, so the same index is one curve on a closed or an open loop.
        Assert.Equal(1, Square(2).CountCurveBetween(2, 2));
        // A loop of a single open line also counts one curve for index 0 to 0.
        Assert.Equal(1, CurveLoop.Create(new List<Curve> { Line.CreateBound(XYZ.Zero, XYZ.BasisX) }).CountCurveBetween(0, 0));
    }

    [Fact]
    public void BoundingBoxesIntersectOnlyWhenTheyOverlap()
    {
        var a = new BoundingBoxXYZ { Min = XYZ.Zero, Max = new XYZ(2, 2, 2) };
        // The boxes share the region from 1 to 2 on each axis.
        Assert.True(a.Intersect(new BoundingBoxXYZ { Min = new XYZ(1, 1, 1), Max = new XYZ(3, 3, 3) }));
        Assert.False(a.Intersect(new BoundingBoxXYZ { Min = new XYZ(5, 5, 5), Max = new XYZ(6, 6, 6) }));
        // The 2 by 2 by 2 box becomes a solid of volume 8, compared to 6 decimals.
        Assert.Equal(8, a.ToSolid().Volume, 6);
    }

    [Fact]
    public void LoopsAndSegmentsKeepEveryPieceAndMeetOnlyWhereTheyReach()
    {
        // Cutting curves 1 and 4 out of a closed loop of six leaves two pieces: 5-0 and 2-3.
        var corners = new[] { XYZ.Zero, new XYZ(1, 0, 0), new XYZ(2, 0, 0), new XYZ(2, 1, 0), new XYZ(1, 1, 0), new XYZ(0, 1, 0) };
        var loop = CurveLoop.Create(corners.Select((c, i) => (Curve)Line.CreateBound(c, corners[(i + 1) % 6])).ToList());
        // Curve 1 runs from (1,0) to (2,0) and curve 4 from (1,1) to (0,1).
        var pieces = loop.Cut(new[] { 1, 4 }).ToList();
        Assert.Equal(new[] { 2, 2 }, pieces.Select(p => p.NumberOfCurves()));
        // The second piece starts at corner 2, which is (2,0,0).
        Assert.True(pieces[1].GetCorner(0).IsEqualTo(corners[2]));
        // The open piece turns at its only joint, after its first curve.
        Assert.Equal(3 * Math.PI / 2, pieces[1].GetAngleAtIndex(XYZ.BasisZ, 0), 9);

        // The first and third edges cross at (1,1), so the loop has four sides but is not a
        // quadrilateral.
        var bowTie = CurveLoop.Create(new List<Curve>
        {
            Line.CreateBound(XYZ.Zero, new XYZ(2, 2, 0)), Line.CreateBound(new XYZ(2, 2, 0), new XYZ(2, 0, 0)),
            Line.CreateBound(new XYZ(2, 0, 0), new XYZ(0, 2, 0)), Line.CreateBound(new XYZ(0, 2, 0), XYZ.Zero),
        });
        Assert.True(Square(2).IsSimple2dShape());
        Assert.True(Square(2).IsQuadrilateral());
        Assert.False(bowTie.IsQuadrilateral());

        // A segment along the normal that stops short of the plane does not meet it.
        var floor = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero);
        // The infinite line would reach z = 0, but the segment from z = 1 to z = 2 stops above it.
        Assert.Equal(PlaneIntersectionResultType.None, floor.Intersect(Line.CreateBound(new XYZ(1, 1, 1), new XYZ(1, 1, 2)), out _));
    }

    [Fact]
    public void BoxesAndElementsLandInTheTargetFrame()
    {
        // A unit box moved 10 along X, merged into a frame turned a quarter about Z.
        var box = new BoundingBoxXYZ { Min = XYZ.Zero, Max = new XYZ(1, 1, 1), Transform = Transform.CreateTranslation(new XYZ(10, 0, 0)) };
        // Merge maps each box into the given frame through the frame's inverse. The world box x
        // 10..11, y 0..1 goes by (x, y) to (y, -x), giving x 0..1 and y -11..-10.
        var merged = new[] { box }.Merge(Transform.CreateRotation(XYZ.BasisZ, Math.PI / 2));
        Assert.True(merged.Min.IsEqualTo(new XYZ(0, -11, 0)), merged.Min.ToString());
        Assert.True(merged.Max.IsEqualTo(new XYZ(1, -10, 1)), merged.Max.ToString());

        // A target whose X and Y both differ from the element's: X goes to Z, Y to X, origin at (5, 0, 0).
        var target = Transform.CreateTranslation(new XYZ(5, 0, 0));
        // The bases are set after the translation, so the origin stays at (5,0,0).
        target.BasisX = XYZ.BasisZ;
        target.BasisY = XYZ.BasisX;
        target.BasisZ = XYZ.BasisY;
        var document = RevitHost.NewDocument();
        var element = document.Add(new Element());
        element.Geometry.Add(Line.CreateBound(XYZ.Zero, XYZ.BasisX));
        element.Geometry.Add(Line.CreateBound(XYZ.Zero, XYZ.BasisY));
        // Transforming an element must run inside a modification.
        document.Modify(() => element.Transform(target));
        var lines = element.Geometry.Cast<Line>().ToList();
        // Each end point lands where the target maps it: X goes to (5,0,0) + (0,0,1) = (5,0,1),
        // and Y goes to (6,0,0).
        Assert.True(lines[0].GetEndPoint(1).IsEqualTo(target.OfPoint(XYZ.BasisX)), lines[0].GetEndPoint(1).ToString());
        Assert.True(lines[1].GetEndPoint(1).IsEqualTo(target.OfPoint(XYZ.BasisY)), lines[1].GetEndPoint(1).ToString());
    }

    [Fact]
    public void GeometryRejectsWhatItCannotBuild()
    {
        // An unbound line has no length for the cylinder's axis, so the call throws.
        Assert.Throws<ArgumentException>(() => GeometryHelper.CreateCylinder(Line.CreateUnbound(XYZ.Zero, XYZ.BasisZ), 1));
        // A Point result given a line is rejected when it is constructed.
        Assert.Throws<ArgumentException>(() => new PlaneIntersectionResult(PlaneIntersectionResultType.Point, Line.CreateBound(XYZ.Zero, XYZ.BasisX)));
    }
}
