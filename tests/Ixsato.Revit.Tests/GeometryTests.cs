using Autodesk.Revit.DB;
using Ixsato.Revit.DB;
using Ixsato.Revit.Extensions;
using Ixsato.Revit.Helpers;
using Xunit;

namespace Ixsato.Revit.Tests;

public class GeometryTests
{
    private static CurveLoop Square(double size) => CurveLoop.Create(new List<Curve>
    {
        Line.CreateBound(XYZ.Zero, new XYZ(size, 0, 0)), Line.CreateBound(new XYZ(size, 0, 0), new XYZ(size, size, 0)),
        Line.CreateBound(new XYZ(size, size, 0), new XYZ(0, size, 0)), Line.CreateBound(new XYZ(0, size, 0), XYZ.Zero),
    });

    [Fact]
    public void LinesPlanesAndLoopsMeetWhereGeometrySaysTheyDo()
    {
        var cross = Line.CreateBound(new XYZ(0, -1, 0), new XYZ(0, 1, 0)).IntersectPoint(Line.CreateBound(new XYZ(-1, 0, 0), new XYZ(1, 0, 0)));
        Assert.True(cross.IsEqualTo(XYZ.Zero));

        var floor = Plane.CreateByNormalAndOrigin(XYZ.BasisZ, XYZ.Zero);
        Assert.Equal(PlaneIntersectionResultType.Line, floor.Intersect(Plane.CreateByNormalAndOrigin(XYZ.BasisX, new XYZ(2, 0, 0)), out var planes));
        Assert.True(planes.IntersectionLine.Direction.IsParallel(XYZ.BasisY));
        Assert.Equal(PlaneIntersectionResultType.Coincicent, floor.Intersect(Line.CreateBound(XYZ.Zero, XYZ.BasisX), out _));
        Assert.Equal(PlaneIntersectionResultType.Point, floor.Intersect(Line.CreateBound(new XYZ(1, 1, -1), new XYZ(1, 1, 1)), out var point));
        Assert.True(point.IntersectionPoint.IsEqualTo(new XYZ(1, 1, 0)));

        var square = Square(2);
        Assert.True(square.IsInside(new XYZ(1, 1, 0)));
        Assert.False(square.IsInside(new XYZ(3, 1, 0)));
        Assert.Equal(4, square.NumberOfCorner());

        var turned = Transform.Identity.Align_XVec(XYZ.BasisY);
        Assert.True(turned.OfVector(XYZ.BasisX).IsEqualTo(XYZ.BasisY));
        Assert.True(turned.Inverse.OfVector(XYZ.BasisY).IsEqualTo(XYZ.BasisX));
    }

    [Fact]
    public void BoundingBoxesIntersectOnlyWhenTheyOverlap()
    {
        var a = new BoundingBoxXYZ { Min = XYZ.Zero, Max = new XYZ(2, 2, 2) };
        Assert.True(a.Intersect(new BoundingBoxXYZ { Min = new XYZ(1, 1, 1), Max = new XYZ(3, 3, 3) }));
        Assert.False(a.Intersect(new BoundingBoxXYZ { Min = new XYZ(5, 5, 5), Max = new XYZ(6, 6, 6) }));
        Assert.Equal(8, a.ToSolid().Volume, 6);
    }

    [Fact]
    public void GeometryRejectsWhatItCannotBuild()
    {
        Assert.Throws<ArgumentException>(() => GeometryHelper.CreateCylinder(Line.CreateUnbound(XYZ.Zero, XYZ.BasisZ), 1));
        Assert.Throws<ArgumentException>(() => new PlaneIntersectionResult(PlaneIntersectionResultType.Point, Line.CreateBound(XYZ.Zero, XYZ.BasisX)));
    }
}
